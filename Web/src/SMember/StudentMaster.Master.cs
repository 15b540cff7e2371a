/*
 * Master page for the student member area, exposing the configured title and meta tags. On every
 * request, postbacks included, a user whose member type isn't S is alerted and redirected to
 * /Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MIROVIA.Services;

namespace Web.SMember
{
    public partial class StudentMember : System.Web.UI.MasterPage
    {
        protected string _Title = ConfigData.Title;
        protected string keywords = ConfigData.Keywords;
        protected string description = ConfigData.Description;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserService.Instance().GetCurrentUserMemberType() != MIROVIA.Enums.MemberType.S)
            {
                Utility.Jscript.AlertAndRedirect("对不起您不是学员不可以使用学员后台！", "/Default.aspx");
            }
        }
    }
}
