/*
 * Answers cascading-dropdown requests with plain text: a provinceid returns the cities under it, a
 * cityid returns the areas under it, each as comma-separated "id|name" pairs. Both ids are read
 * from ViewState first and the request second, so a stored value takes precedence over the
 * incoming parameter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MIROVIA.Services;
using DomainModel.Entities;

namespace Web.Ajax
{
    public partial class Ajax : System.Web.UI.Page
    {
        public AreaService AreaDAL = AreaService.Instance();                

        protected void Page_Load(object sender, EventArgs e)
        {
            // city_bind ends the response, so county_bind below runs only when provinceid is
            // empty; a request carrying both ids gets only the city list.
            if (provinceid != "") city_bind(provinceid);
            if (cityid != "") county_bind(cityid);
        }

        /// <summary>
        /// Never returns null: it yields the non-empty ViewState value, otherwise the non-empty
        /// request value (the Request indexer searches query string, form, cookies and server
        /// variables), otherwise "".
        /// </summary>
        private string provinceid
        {
            get
            {
                if (this.ViewState["provinceid"] != null && this.ViewState["provinceid"].ToString() != "")
                {
                    return this.ViewState["provinceid"].ToString();
                }
                else if (Request["provinceid"] != null && Request["provinceid"].ToString() != "")
                {
                    return Request["provinceid"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                this.ViewState["provinceid"] = value; 
            }
        }

        private string cityid
        {
            get
            {
                if (this.ViewState["cityid"] != null && this.ViewState["cityid"].ToString() != "")
                {
                    return this.ViewState["cityid"].ToString();
                }
                else if (Request["cityid"] != null && Request["cityid"].ToString() != "")
                {
                    return Request["cityid"];
                }
                else
                {
                    return "";
                }
            }
            set
            {
                this.ViewState["provinceid"] = value;
            }
        }
        /// <summary>
        /// Selects Area_city rows whose father equals id, with single quotes doubled inside the SQL
        /// literal, and writes them as pairs; two rows (1,"A") and (2,"B") build ",1|A,2|B", which
        /// becomes "1|A,2|B". No rows writes an empty body.
        /// </summary>
        private void city_bind(string id)
        {
            string html = "";
            string sqlstr = "select cityID,city from Area_city where father = '" + id.Replace("'", "''") + "'";
            DataSet ds = AreaDAL.GetDataSet(sqlstr);
            if (ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    html += "," + ds.Tables[0].Rows[i][0].ToString() + "|" + ds.Tables[0].Rows[i][1].ToString();
                }
                // Drops the comma placed before the first pair; the row-count guard keeps this
                // from running on an empty string.
                html = html.Substring(1);
            }

            Response.Write(html);
            // Response.End stops page processing here, so nothing after this call and no page
            // markup is sent.
            Response.End();
        }

        /// <summary>
        /// Same query-and-format steps as city_bind, reading areaID and area from Area_area rows
        /// whose father equals id.
        /// </summary>
        private void county_bind(string id)
        {
            string html = "";
            string sqlstr = "select areaID,area from Area_area where father = '" + id.Replace("'", "''") + "'";
            DataSet ds = AreaDAL.GetDataSet(sqlstr);
            if (ds.Tables[0].Rows.Count != 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    html += "," + ds.Tables[0].Rows[i][0].ToString() + "|" + ds.Tables[0].Rows[i][1].ToString();
                }
                html = html.Substring(1);
            }

            Response.Write(html);
            Response.End();
        }

        private void province_bind()
        {
        }
    }
}
