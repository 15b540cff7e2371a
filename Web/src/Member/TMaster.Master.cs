/*
 * Master page for the teacher member area. It exposes the title and meta tags from ConfigData. On
 * first load, a user failing CheckTeacherUser is sent to a login URL built from the current
 * address. For other users, HyperLink1 opens /TeacherDetail.aspx for their serial number in a new
 * window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using Utility;

namespace Web.Member
{
    public partial class Member : System.Web.UI.MasterPage
    {
        protected string _Title = ConfigData.Title;
        protected string keywords = ConfigData.Keywords;
        protected string description = ConfigData.Description;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (!TeacherService.Instance().CheckTeacherUser())
                {
                    Jscript.AlertAndRedirect("您未登录，或长时间未操作，请重新登录！", UserService.Instance().GetGoToLoginUrl(this.Request.Url.ToString()));
                }
                else
                {                    
                    string No = TeacherService.Instance().GetTeacherSerialNo();
                    // With an empty serial number, the link keeps whatever its markup sets.
                    if (!string.IsNullOrEmpty(No))
                    {
                        HyperLink1.NavigateUrl = "/TeacherDetail.aspx?SNo=" + No;
                        HyperLink1.Target = "_blank";
                    }
                    No = null;
                }
            }
        }
         
    }
}
