/*
 * Deletes the TeachSchoolType record named by the id query string, then alerts and sends the
 * browser back to TeachSchoolType_Index.aspx. The delete runs only on the first request, after the
 * admin and power checks, and only when the id is present, numeric and AdminUtility.IsFromSite()
 * passes. Any other case shows a parameter-error alert and deletes nothing.
 */
using System;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;

using Utility;

public partial class Lanletia_TeachSchoolType_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.任职学校类别管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    DomainModel.Entities.TeachSchoolType teachschooltype = new DomainModel.Entities.TeachSchoolType();
                    // Del gets a new, empty entity plus the id, which has passed through SqlIn and
                    // then int.Parse.
                    PersistenceService.Instance().Del<DomainModel.Entities.TeachSchoolType>(teachschooltype, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "TeachSchoolType_Index.aspx");
                    // Ending the response means only the alert-and-redirect script reaches the
                    // browser.
                    Response.End();
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "TeachSchoolType_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "TeachSchoolType_Index.aspx");
                Response.End();
            }
        }
    }
}
