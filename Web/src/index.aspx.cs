/*
 * Builds the site home page, where a visitor picks a province and city. On first load, the
 * province drop-down is filled from the Area_province table. BindAllArea then renders one HTML
 * table row of city links for each province that is not in AreaService.ZhiXiaShi. On the button's
 * server click, the chosen province and city are stored through ProvinceService and CityService,
 * and the visitor is redirected to Default.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;

using MIROVIA.Services;
using Utility;

namespace Web
{
    /// <summary>
    /// 网站首页：校园家教网
    /// </summary>
    public partial class index : MIROVIA.PageBase.PageBase
    {
        protected string _Title = ConfigData.Title;
        protected string keywords = ConfigData.Keywords;
        protected string description = ConfigData.Description;
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // Binding runs only on the first request, because with AppendDataBoundItems set to
            // true, rebinding on a postback would add the province list a second time.
            if (!IsPostBack)
            {
                province_bind();//省份绑定
                ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");//省份绑定新方法
                ltAllArea.Text = BindAllArea();//绑定全部省份的主要城市链接

            }
        }

        private void province_bind()
        {
            AreaService asc = AreaService.Instance();
            string sqlString = "select provinceID,province from Area_province";
            System.Data.DataSet ds = asc.GetDataSet(sqlString);
            // Items declared in the markup stay ahead of the database rows instead of being
            // replaced.
            ddlProvince.AppendDataBoundItems = true;
            ddlProvince.DataSource = ds;
            ddlProvince.DataValueField = "provinceID";
            ddlProvince.DataTextField = "province";
            ddlProvince.DataBind();

        }

        protected void Button1_ServerClick(object sender, EventArgs e)
        {
            // When no province value is selected, the handler returns without storing anything or
            // redirecting.
            if (string.IsNullOrEmpty(ddlProvince.SelectedValue.Trim()))
                return;
            string provinceid = ddlProvince.SelectedValue.Trim();//省份
            // The city is read from the raw posted field named ddlCity rather than from the
            // control, so a value set in the browser by XmlCityPost is used; it is null if the
            // field is not posted.
            string cityid = Request["ddlCity"];//城市
            //Cookie记录区域
            CityService.Instance().SetCurrentCityID(cityid);
            ProvinceService.Instance().SetCurrentProvinceID(provinceid);
            Response.Redirect("Default.aspx");
        }

        /// <summary>
        /// 绑定全国各省市链接
        /// </summary>
        /// <returns></returns>
        protected string BindAllArea()
        {
            StringBuilder sb = new StringBuilder();

            AreaService as_c = AreaService.Instance();

            IList<string[]> provinces = as_c.GetAllProvinceID();
            if (provinces != null && provinces.Count > 0)
            {
                for (int i = 0; i < provinces.Count; i++)
                {
                    string[] parr = provinces[i];
                    // A province is skipped when its name, at index 1, matches any ZhiXiaShi entry
                    // after trimming and lowercasing; index 0 holds the id passed on.
                    bool notZhiXiaShi = true;
                    for (int j = 0; j < as_c.ZhiXiaShi.Length; j++)
                    {
                        if (parr[1].ToString().Trim().ToLower() == as_c.ZhiXiaShi[j].ToString().Trim().ToLower())
                        {
                            notZhiXiaShi = false;
                        }
                    }

                    if (notZhiXiaShi)
                    {
                        sb.Append(BindProvincesAllCity(parr[0], parr[1]));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据省份id绑定全省所有市的超链接
        /// </summary>
        /// <param name="ProvinceID">省份id</param>
        /// <param name="ProvinceName">省份名</param>
        /// <returns></returns>
        protected string BindProvincesAllCity(string ProvinceID, string ProvinceName)
        {
            // Returning an empty string here means no table row is written for this province.
            if (string.IsNullOrEmpty(ProvinceID) || string.IsNullOrEmpty(ProvinceName))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();

            StringBuilder sbCity = new StringBuilder();

            sb.Append("<tr>");
            sb.AppendFormat("<td><strong>{0}</strong></td>", ProvinceName);

            string cityName;

            AreaService as_c = AreaService.Instance();
            string cssStyle = string.Empty;

            IList<string[]> citys = as_c.GetAllCityByProvince(ProvinceID);
            if (citys != null)
            {
                for (int i = 0; i < citys.Count; i++)
                {
                    cityName = citys[i][1].ToString();
                    // Only the first city gets the red class, so for cities A, B and C, only A is
                    // red.
                    if (i < 1)
                    {
                        cssStyle = "class=\"red\"";
                    }
                    else
                    {
                        cssStyle = "";
                    }
                    // The city name, not its id, is both the SelectArea argument and the link
                    // text.
                    sbCity.AppendFormat("<a href=\"javascript:SelectArea('{0}');\" {2}>{1}</a>", cityName, cityName, cssStyle);
                }
            }
            // If no city list comes back, the row is still written with an empty cell.
            sb.AppendFormat("<td align=\"left\">{0}</td>", sbCity.ToString());

            sb.Append("</tr>");

            return sb.ToString();
        }


    }
}
