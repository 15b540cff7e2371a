/*
 * Lets an administrator create one Standing record. Page_Load checks the identity permission. On
 * the first request only, it fills the list with TeacherStanding enum names and puts a prompt item
 * at the top. btnAdd_Click checks the name, the choice and the order value, then saves a new
 * Standing through PersistenceService and moves to Standing_Index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

public partial class Lanletia_Standing_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员身份管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
          
            // The enum name is both the text and the value, so Enum.Parse in btnAdd_Click can read
            // it back directly.
            foreach (string item in Enum.GetNames(typeof(TeacherStanding)))
            {
                ddlUserStanding.Items.Add(new ListItem(item, item));
            }
            // The prompt has an empty value and is inserted at index 0 after the enum items. The
            // empty-value check in btnAdd_Click catches it.
            ddlUserStanding.Items.Insert(0, new ListItem("请选择所属身份", ""));
        }
    }

    /// <summary>
    /// 提交
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(this.txtStandingName.Text.Trim()))
        {
            Jscript.Alert("目前身份不能为空！");
            return;
        }
        if (string.IsNullOrEmpty(this.ddlUserStanding.SelectedValue))
        {
            Jscript.Alert("请选择所属身份！");
            return;
        }
        // int.Parse for Orders relies on this check having passed.
        if (!Utility.Utility.IsNum(this.txtOrders.Text.Trim()))
        {
            Jscript.Alert("排序必须是数字！");
            return;
        }
        Standing neModel = new Standing();
        neModel.StandingName = this.txtStandingName.Text.Trim();
        neModel.TeacherStanding = (TeacherStanding)Enum.Parse(typeof(TeacherStanding), ddlUserStanding.SelectedValue);         
        neModel.Orders = int.Parse(txtOrders.Text.Trim());
        neModel.IsDel = this.chxIsDel.Checked;
        PersistenceService.Instance().Save(neModel);
        Jscript.AlertAndRedirect("添加成功！", "Standing_Index.aspx");
        // Ends the response so nothing else is written after the redirect script.
        Response.End();
    }
    /// <summary>
    /// 取消
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Reloading this page as a GET resets the form and fills the list again.
        Response.Redirect("Standing_Add.aspx");
        Response.End();
    }
}
