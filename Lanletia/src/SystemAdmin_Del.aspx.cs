/*
 * Deletes the system administrator whose id is in the query string, then alerts and returns to the
 * administrator list. It requires a logged-in admin holding the admin-edit power, and it acts only
 * when an id is present and AdminUtility.IsFromSite() passes.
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
using Utility;
using MIROVIA.Enums;

using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;


using System.Data.SqlClient;

public class Lanletia_SystemAdmin_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证
        AdminUtility.CheckAdmin();
       

        //验证权限
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.管理员管理信息修改))
        {
            Response.Redirect("err.htm");
        }
        
      
        if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
        {
            SystemAdmin mdl = new SystemAdmin();
            int sr = 0;

            sr = int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString().Trim()));

            // Del loads the row by id and deletes it in one transaction, and only if the row is
            // found, so an unknown id still shows the success alert.
            PersistenceService.Instance().Del<SystemAdmin>(mdl, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
            Jscript.AlertAndRedirect("删除成功！", "SystemAdmin_Index.aspx");
        }
        else
        {
            Jscript.AlertAndRedirect("参数异常，请重新删除！", "SystemAdmin_Index.aspx");
        }
    }
}
