/*
 * Deletes one CanTeachScience record chosen by the id query value, for admins holding the 可教授科目管理
 * power, then returns the browser to CanTeachScience_Index.aspx with an alert. It acts only on the
 * first request, never on postback. A missing id, a request rejected by AdminUtility.IsFromSite or
 * a non-numeric id all get the same 参数出错 alert and redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DomainModel.Entities;
using MIROVIA.Services;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;
using Utility;

public partial class Lanletia_CanTeachScience_Del : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可教授科目管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()) == true)
                {
                    var objCanTeachScience = new CanTeachScience();
                    // A fresh, empty entity is passed along with the id, and int.Parse is reached
                    // only after IsNum has accepted the text.
                    PersistenceService.Instance().Del<CanTeachScience>(objCanTeachScience, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Jscript.AlertAndRedirect("删除成功!", "CanTeachScience_Index.aspx");
                    Response.End();
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "CanTeachScience_Index.aspx");
                    Response.End();
                }

            }
            else
            {
                Jscript.AlertAndRedirect("参数出错!", "CanTeachScience_Index.aspx");
                Response.End();
            }

        }
    }
}
