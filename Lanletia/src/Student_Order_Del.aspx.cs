/*
 * Deletes one student order through StudentOrderService.Del, using the query-string id after
 * SqlIn, on the first GET only. It first requires an admin, the 学员管理 power and IsFromSite. A
 * missing or empty id gives an error alert, success gives a success alert, and both redirect to
 * Student_Order_Index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Services;

public partial class Lanletia_Student_Order_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.学员管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                // An id that is present but empty is rejected here, before reaching the service.
                if (!string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                {
                    StudentOrderService s_Order = StudentOrderService.Instance();
                    try
                    {
                        s_Order.Del(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                    }
                    catch (Exception ex)
                    {

                        // The exception is rethrown, so a failed Del never reaches the success
                        // alert.
                        throw ex;
                    }
                    Jscript.AlertAndRedirect("删除成功!", "Student_Order_Index.aspx");
                    // Response.End stops the page once the alert script and redirect are written.
                    Response.End();
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "Student_Order_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Jscript.AlertAndRedirect("参数出错!", "Student_Order_Index.aspx");
                Response.End();
            }


        }

    }
}
