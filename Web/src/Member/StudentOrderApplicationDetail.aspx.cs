/*
 * Writes a small HTML fragment showing an application's title and content for the ID in the
 * request. The fragment is written only when the application exists and the cookie user ID equals
 * either the application's UserID or the UserID of its order. In every other case, including a
 * missing ID, nothing is written.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
namespace Web.Member
{
    public class StudentOrderApplicatonDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["ID"] != null && !string.IsNullOrEmpty(Request["ID"]))
            {
                string id = Request["ID"];
                StudentOrderApplication model = StudentOrderApplicationService.Instance().Get(id);
                // The order lookup is skipped when no application is found, so OrderID is never
                // read from null.
                StudentOrder order = model == null ? null : StudentOrderService.Instance().GetStudentOrderByOrderID(model.OrderID);
                if (model != null && (model.UserID == UserService.Instance().GetUserIDCookies() || (order != null && order.UserID == UserService.Instance().GetUserIDCookies())))
                {
                    // Title and content are HTML-encoded before being placed in the markup.
                    Response.Write("<div class=\"tilte_1\"><span class=\"queding\"><a href=\"javascript:closeWin()\" class=\"coloff\">[关闭]</a></span><h3>我的申请</h3></div><div class=\"select_1\"><table width=\"420\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"nrlineg\"><tr><td width=\"106\" height=\"34\" align=\"right\" valign=\"top\" class=\"fenbor\"><strong>申请标题：</strong></td><td valign=\"top\" class=\"fenbor\">" + HttpUtility.HtmlEncode(model.Title) + "</td></tr><tr><td height=\"30\" align=\"right\" valign=\"top\" class=\"orange\"><strong>申请补充内容</strong>：</td><td valign=\"top\" class=\"orange\">" + HttpUtility.HtmlEncode(model.Content) + "</td></tr></table><div style=\"clear:both;\"></div></div>");
                }
            }
        }
    }
}
