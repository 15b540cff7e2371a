/*
 * Adds a friend-link record for admins who hold the friend-link management power. Page_Load only
 * checks access and leaves the form empty. The add handler checks its inputs, copies every field
 * into a new entity, saves it through FriendlinkService and sends the browser to the friend-link
 * index. Cancel reloads a blank add form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;

namespace Lanletia
{
    public partial class Friendlink_Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(AdminPowerType.友情连接管理))
            {
                Response.Redirect("err.htm");
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Only the site name and address are required and the rank must be a number; the other
            // text fields are saved exactly as typed.
            if (string.IsNullOrEmpty(txtWebName.Text))
            {
                // A failed check only adds an alert script to this page and returns, so the
                // postback re-renders the form with the values already typed.
                Utility.Jscript.Alert("网站名称 不能为空！", this.Page);
                return;
            }
            if (string.IsNullOrEmpty(txtURL.Text))
            {
                Utility.Jscript.Alert("网站地址 不能为空！", this.Page);
                return;
            }
            if (!Utility.Utility.IsNum(txtRank.Text.Trim()))
            {
                Utility.Jscript.Alert("排序必须是数字！", this.Page);
                return;
            }

            DomainModel.Entities.Friendlink fl = new DomainModel.Entities.Friendlink();
            fl.IsDel = chxIsDel.Checked;
            // The "is new" flag comes from the checkbox cbxIsNes.
            fl.IsNew = cbxIsNes.Checked;
            fl.QQMsn = txtQQMsn.Text;
            // The rank box holds digits, checked above.
            fl.Rank = int.Parse(txtRank.Text);
            fl.Tel = txtTel.Text;
            fl.Title = txtTitle.Text;
            fl.URL = txtURL.Text;
            fl.UserName = txtUserName.Text;
            fl.WebName = txtWebName.Text;
            // The new entity is saved once; the alert then sends the browser to the list and the
            // response ends.
            FriendlinkService.Instance().Save(fl);
            Utility.Jscript.AlertAndRedirect("添加成功！", "Friendlink_Index.aspx");
            Response.End();
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting to this page drops the posted values, so the form comes back blank.
            Response.Redirect("Friendlink_Add.aspx");
            Response.End();
        }
    }
}
