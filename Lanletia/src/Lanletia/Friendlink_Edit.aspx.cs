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
            Friendlink s_Fkink = new Friendlink();
            s_Fkink = FriendlinkService.Instance().GetDetailByID(id);
            if (s_Fkink != null)
            {
                txtEmail.Text = s_Fkink.Email;
                txtQQMsn.Text = s_Fkink.QQMsn;
                txtRank.Text = s_Fkink.Rank.ToString();
                txtTel.Text = s_Fkink.Tel;
                txtTitle.Text = s_Fkink.Title;
                txtURL.Text = s_Fkink.URL;
                txtUserName.Text = s_Fkink.UserName;
                txtWebName.Text = s_Fkink.WebName;
                cbxIsNes.Checked = s_Fkink.IsNew;
                chxIsDel.Checked = s_Fkink.IsDel;
                s_Fkink = null;

            }
        }


        protected void btnAdd_Click(object sender, EventArgs e)
        {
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
            Friendlink s_Fklink = FriendlinkService.Instance().GetDetailByID(int.Parse(ViewState["id"].ToString()));


            s_Fklink.IsDel = this.chxIsDel.Checked;
            s_Fklink.IsNew = this.cbxIsNes.Checked;
            s_Fklink.Email = txtEmail.Text;
            s_Fklink.QQMsn = txtQQMsn.Text;
            // txtRank holds digits, checked above.
            s_Fklink.Rank = int.Parse(txtRank.Text.ToString());
            s_Fklink.Tel = txtTel.Text;
            s_Fklink.Title = txtTitle.Text;
            s_Fklink.URL = txtURL.Text;
            s_Fklink.UserName = txtUserName.Text;
            s_Fklink.WebName = txtWebName.Text;
            FriendlinkService.Instance().Save(s_Fklink);


            Jscript.AlertAndRedirect("修改成功！", "Friendlink_Index.aspx");
            Response.End();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("Friendlink_Edit.aspx?id=" + ViewState["id"].ToString());
            Response.End();
        }
    }

}
