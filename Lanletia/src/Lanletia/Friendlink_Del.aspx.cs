/*
 * Deletes one friend link, named by the id query parameter, on the first GET. It needs an admin
 * with the 友情连接管理 power and a request that AdminUtility.IsFromSite accepts. The link is loaded
 * through PersistenceService, removed with Delete, and the user is sent back to
 * Friendlink_Index.aspx with a success alert. A missing id or a failed IsFromSite check gets the
 * parameter error instead.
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
namespace Lanletia
{
    public partial class Friendlink_Del : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.友情连接管理))
            {
                Response.Redirect("err.htm");
            }
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
                {

                    // This throws if the id is not numeric. A valid id with no matching row gets
                    // the parameter error, and a found link is deleted for good.
                    Friendlink fLink = (Friendlink)PersistenceService.Instance().Get(typeof(Friendlink), Convert.ToInt32(Request.QueryString["id"].ToString()));

                    if (fLink == null)
                    {
                        Jscript.AlertAndRedirect("参数出错!", "Friendlink_Index.aspx");
                        // Response.End stops the page here, so Delete is never reached with a null
                        // link.
                        Response.End();
                    }
                    PersistenceService.Instance().Delete(fLink);
                    Jscript.AlertAndRedirect("删除成功!", "Friendlink_Index.aspx");
                    Response.End();
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "Friendlink_Index.aspx");
                    Response.End();
                }
            }
        }
    }

}
