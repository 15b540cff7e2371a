/*
 * Deletes one site message by its id query value after checking admin rights, then alerts and
 * redirects to Message_Index.aspx. A missing id, a failed AdminUtility.IsFromSite check or an
 * unknown id each give the same error alert and redirect.
 */
using System;


using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Services;

namespace Lanletia
{
    public partial class Message_Del : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.站内信管理))
            {
                Response.Redirect("err.htm");
            }
            if (!Page.IsPostBack)
            {
                // The delete runs on the initial request itself; this page has no confirmation
                // step.
                if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
                {
                    Message ui = (Message)PersistenceService.Instance().Get(typeof(Message), Request.QueryString["id"].ToString());
                    if (ui == null)
                    {
                        Jscript.AlertAndRedirect("参数出错!", "Message_Index.aspx");
                        // Ending the response here keeps Delete below from being reached with a
                        // null message.
                        Response.End();
                    }
                    PersistenceService.Instance().Delete(ui);
                    Jscript.AlertAndRedirect("删除成功!", "Message_Index.aspx");
                    Response.End();
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "Message_Index.aspx");
                    Response.End();
                }
            }
        }
    }
}
