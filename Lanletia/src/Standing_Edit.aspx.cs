/*
 * Edit form for one Standing record. On the first request it checks the numeric id and calls Bind,
 * which fills the standing dropdown, stores the id in ViewState and loads the record into the
 * fields. btnAdd_Click reads the record again by that ViewState id, copies the form values onto it
 * and updates it. btnCancel_Click reloads the edit page for the same id. Both button handlers rely
 * on ViewState["id"], so Bind must have run on the first request.
 */
using System;

using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;

public partial class Lanletia_Standing_Edit : System.Web.UI.Page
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
            if (Request.QueryString["id"] != null)
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "Standing_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "Standing_Index.aspx");
                Response.End();
            }
        }
    }
    /// <summary>
    /// 绑定
    /// </summary>
    /// <param name="id"></param>
    private void Bind(int id)
    {
        // Enum names are used as both the text and the value, so btnAdd_Click can turn the
        // selected value back with Enum.Parse.
        foreach (string s in Enum.GetNames(typeof(TeacherStanding)))
        {
            this.ddlUserStanding.Items.Add(new System.Web.UI.WebControls.ListItem(s, s));
        }

        // The placeholder has an empty value, which btnAdd_Click rejects as "no standing chosen".
        this.ddlUserStanding.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择所属身份", ""));

        MIROVIA.AF.Persistence.PersistenceService pser = MIROVIA.AF.Persistence.PersistenceService.Instance();

        if (string.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错!", "Standing_Index.aspx");
            Response.End();
        }
        // The id is kept in view state so the postback handlers know which record to load and
        // save.
        this.ViewState["id"] = id.ToString();
        DomainModel.Entities.Standing standing = new Standing();
        // If no record has this id, GetObject's result is null and the fields stay blank.
        standing = pser.GetObject<Standing>(id);
        if (standing != null)
        {
            this.txtStandingName.Text = standing.StandingName;
            // This works because the dropdown values are the enum names added above.
            this.ddlUserStanding.SelectedValue = standing.TeacherStanding.ToString();
            this.txtOrders.Text = standing.Orders.ToString();
            this.chxIsDel.Checked = standing.IsDel;
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        MIROVIA.AF.Persistence.PersistenceService pser = MIROVIA.AF.Persistence.PersistenceService.Instance();
        if (string.IsNullOrEmpty(this.txtStandingName.Text.Trim()))
        {
            Utility.Jscript.Alert("目前身份不能为空！");
            return;
        }
        if (string.IsNullOrEmpty(this.ddlUserStanding.SelectedValue))
        {
            Utility.Jscript.Alert("请选择所属身份！");
            return;
        }
        if (!Utility.Utility.IsNum(this.txtOrders.Text.Trim()))
        {
            Utility.Jscript.Alert("排序必须是数字！");
            return;
        }
        // The record is fetched fresh on save and only the four edited fields are overwritten
        // before Update.
        DomainModel.Entities.Standing standing = pser.GetObject<Standing>(int.Parse(this.ViewState["id"].ToString()));
        standing.StandingName = this.txtStandingName.Text.Trim();
        standing.TeacherStanding = (TeacherStanding)Enum.Parse(typeof(TeacherStanding), this.ddlUserStanding.SelectedValue);
        standing.Orders = int.Parse(this.txtOrders.Text.Trim());
        standing.IsDel = this.chxIsDel.Checked;
        pser.Update(standing);
        // Redirecting to the same edit page reloads the saved values from storage.
        Utility.Jscript.AlertAndRedirect("修改成功！", "Standing_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // The redirect discards unsaved edits by reloading the record for the stored id.
        Response.Redirect("Standing_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
    }
}
