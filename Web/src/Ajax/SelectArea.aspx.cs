/*
 * Handles an AJAX request that switches the visitor's current area. When Flag is "1" and an Area
 * value is present, the decoded area name is resolved to a province ID and a city ID, both are
 * stored as the current selection, and the body "OK" is written. Every other request gets "No".
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using DomainModel.Entities;

namespace Web.Ajax
{
    public partial class SelectArea : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Request["Flag"].ToString().Trim() == "1")
            {
                if (!string.IsNullOrEmpty(this.Request["Area"]))
                {
                    string outPid;
                    string outCid;
                    string areaName = Server.UrlDecode(Utility.Utility.SqlIn(this.Request.QueryString["Area"]));
                    // GetPidAid fills both out values from the area name. The city ID is then set
                    // before the province ID.
                    AreaService.Instance().GetPidAid(areaName, out outPid, out outCid);
                    CityService.Instance().SetCurrentCityID(outCid);
                    ProvinceService.Instance().SetCurrentProvinceID(outPid);
                    Response.Write("OK");
                }
                else
                {
                    Response.Write("No");
                }
            }
            else
            {
                Response.Write("No");
            }
        }
    }
}
