/*
 * Marks a Teacher record as deleted by setting IsDel and saving it through TeacherService.Update;
 * the record is not removed. It requires an admin, the 教员管理 power and IsFromSite. Every branch
 * alerts and redirects to UserInfo_Index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;
public partial class Lanletia_UserInfo_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.教员管理))
        {
            Response.Redirect("err.htm");
        }
        
        // The id and IsFromSite test runs on every request, but only a first GET does the work; a
        // postback that carries the id does nothing.
        if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
        { 
            if (!Page.IsPostBack)
            {
                if (string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                {
                    Jscript.AlertAndRedirect("参数异常！", "UserInfo_Index.aspx");
                    // These branches return instead of calling Response.End, so the rest of the
                    // page lifecycle still runs after the alert.
                    return;
                }
                Teacher UserInfo = new Teacher();
                
                UserInfo = UserInfoDAL.GetModelByID(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                
                if (UserInfo == null)
                {
                    Jscript.AlertAndRedirect("数据不存在或已经被删除！", "UserInfo_Index.aspx");
                    return;
                }
                else
                {
                    // The record stays in storage; only its IsDel flag changes.
                    UserInfo.IsDel = true;
                    // Update reports success as a bool, and false leads to the error alert instead
                    // of the success alert.
                    if (UserInfoDAL.Update(UserInfo))
                    {
                        Jscript.AlertAndRedirect("删除成功！", "UserInfo_Index.aspx");
                        return;
                    }
                    else
                    {
                        Jscript.AlertAndRedirect("系统异常-userinfo-del-51，请重新删除!", "UserInfo_Index.aspx");
                        return;
                    }
                }
            }
        }
        else
        {
            Jscript.AlertAndRedirect("参数异常！-userinfo-del-51", "UserInfo_Index.aspx");
        }
    }

    /// <summary>
    /// Created whenever the page object is built, so it exists before Page_Load uses it.
    /// </summary>
    private TeacherService UserInfoDAL = TeacherService.Instance();
}
