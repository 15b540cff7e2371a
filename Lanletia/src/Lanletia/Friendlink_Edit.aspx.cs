/*
 * Edits a friend link for an admin with the 友情连接管理 power. On the first GET a numeric id query
 * parameter goes to Bind, which stores it in ViewState and fills the form from
 * FriendlinkService.GetDetailByID. Saving requires a non-empty site name and URL and a numeric
 * rank. It then writes every form field onto a freshly fetched record, saves it through
 * FriendlinkService and returns to the index page. Cancel reloads the page with the same id.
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
    public partial class Friendlink_Edit : System.Web.UI.Page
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
                if (Request.QueryString["id"] != null)
                {
                    // Only numeric ids are bound. A bad or missing id gets an alert and
                    // Response.End with no redirect, so the user stays on an empty form.
                    if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                    {
                        Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    }
                    else
                    {
                        Jscript.Alert("参数出错", Page);
                        Response.End();
                    }
                }
                else
                {
                    Jscript.Alert("参数出错", Page);
                    Response.End();

                }
            }
        }


        private void Bind(int id)
        {
            // The id is stored before the lookup, so a save after a failed lookup still uses this
            // id and gets null back.
            ViewState["id"] = id.ToString();
            // The new instance is replaced straight away by the lookup result. If that result is
            // null, the form stays blank.
            Friendlink friendlink = new Friendlink();
            friendlink = FriendlinkService.Instance().GetDetailByID(id);
            if (friendlink != null)
            {
                txtEmail.Text = friendlink.Email;
                txtQQMsn.Text = friendlink.QQMsn;
                txtRank.Text = friendlink.Rank.ToString();
                txtTel.Text = friendlink.Tel;
                txtTitle.Text = friendlink.Title;
                txtURL.Text = friendlink.URL;
                txtUserName.Text = friendlink.UserName;
                txtWebName.Text = friendlink.WebName;
                // cbxIsNes carries IsNew and chxIsDel carries IsDel, and btnAdd_Click writes them
                // back in the same pairing.
                cbxIsNes.Checked = friendlink.IsNew;
                chxIsDel.Checked = friendlink.IsDel;
                friendlink = null;

            }
        }


        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // These checks use Alert and return without redirecting, so the postback re-renders
            // the form with the user's input still in it, unlike the redirect-based checks in
            // EducationDegree_Edit.
            if (string.IsNullOrEmpty(txtWebName.Text))
            {
                Jscript.Alert("网站名称 不能为空！", Page);
                return;
            }
            if (string.IsNullOrEmpty(txtURL.Text))
            {
                Jscript.Alert("网站地址 不能为空！", Page);
                return;
            }
            if (!Utility.Utility.IsNum(txtRank.Text.Trim()))
            {
                Jscript.Alert("排序必须是数字！", Page);
                return;
            }

            // The record is re-read by the stored id and updated in place.
            Friendlink friendlink = FriendlinkService.Instance().GetDetailByID(int.Parse(ViewState["id"].ToString()));


            friendlink.IsDel = this.chxIsDel.Checked;
            friendlink.IsNew = this.cbxIsNes.Checked;
            friendlink.Email = txtEmail.Text;
            friendlink.QQMsn = txtQQMsn.Text;
            // txtRank holds digits, checked above.
            friendlink.Rank = int.Parse(txtRank.Text);
            friendlink.Tel = txtTel.Text;
            friendlink.Title = txtTitle.Text;
            friendlink.URL = txtURL.Text;
            friendlink.UserName = txtUserName.Text;
            friendlink.WebName = txtWebName.Text;
            FriendlinkService.Instance().Save(friendlink);


            Jscript.AlertAndRedirect("修改成功！", "Friendlink_Index.aspx");
            Response.End();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Returning through a GET with the stored id makes Page_Load rebind the saved values,
            // which discards edits.
            Response.Redirect("Friendlink_Edit.aspx?id=" + ViewState["id"].ToString());
            Response.End();
        }
    }

}
