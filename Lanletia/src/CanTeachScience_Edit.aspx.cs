/*
 * Edit form for one teachable subject. On the first request a numeric id in the query string is
 * loaded into the form and saved in ViewState. Save reloads the record by that ViewState id,
 * copies the form into it and updates it. Cancel reopens the edit page for the same id. Only Bind
 * sets the ViewState id, so both button handlers depend on the page having first been opened
 * through a valid id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;

public partial class Lanletia_CanTeachScience_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.可教授科目管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            // Only the first request reads the query string; postbacks keep the id in ViewState
            // instead.
            if (Request.QueryString["id"] != null)
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()))
                {
                    Bind(int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    return;
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScience_Index.aspx");
                    Response.End();
                    return;
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScience_Index.aspx");
                Response.End();
                return;

            }
        }
    }

    #region 科目类别绑定
    /// <summary>
    /// 科目类别绑定
    /// </summary>
    protected void BindDDLCanTeachScienceTypeIDList()
    {
        CanTeachScienceService.Instance().BindDDLCanTeachScienceTypeIDList(ddlCanTeachScienceTypeID);
    }
    #endregion

    #region 绑定
    /// <summary>
    /// 绑定
    /// </summary>
    /// <param name="id"></param>
    private void Bind(int id)
    {
        // The category list is bound before the record's category is selected, so that
        // SelectedValue can match an item already in the list.
        BindDDLCanTeachScienceTypeIDList();
        if (string.IsNullOrEmpty(id.ToString()))
        {
            Utility.Jscript.AlertAndRedirect("参数出错!", "CanTeachScience_Index.aspx");
            Response.End();
        }
        // The button handlers read the id from ViewState, not from the query string, so it must be
        // stored here.
        this.ViewState["id"] = id.ToString();
        DomainModel.Entities.CanTeachScience cts = new DomainModel.Entities.CanTeachScience();
        cts = PersistenceService.Instance().GetObject<DomainModel.Entities.CanTeachScience>(id);
        // When no record matches, the form stays blank but the id is still stored.
        if (cts != null)
        {
            txtCanTeachScienceName.Text = cts.CanTeachScienceName;
            ddlCanTeachScienceTypeID.SelectedValue = cts.CanTeachScienceTypeID.ToString();
            txtOrders.Text = cts.Orders.ToString();
            chxIsDel.Checked = cts.IsDel;
        }
    }
    #endregion
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        #region 判断为空的值是否为空
        // Each failed check writes an alert that redirects to the index; Response.End then stops
        // the handler, so the parses below only run on values that passed.
        if (string.IsNullOrEmpty(txtCanTeachScienceName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("目前身份不能为空！", "CanTeachScience_Index.aspx");
            Response.End();
        }
        // The category must be numeric and not "0"; "0" counts as no category chosen.
        if (!Utility.Utility.IsNum(ddlCanTeachScienceTypeID.SelectedValue) || ddlCanTeachScienceTypeID.SelectedValue == "0")
        {
            Utility.Jscript.AlertAndRedirect("请选择科目类别！", "CanTeachScience_Index.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("排序必须是数字！", "CanTeachScience_Index.aspx");
            Response.End();
        }
        #endregion


        // The record is read fresh from persistence, so fields not on the form keep their stored
        // values when Update runs.
        DomainModel.Entities.CanTeachScience cts = PersistenceService.Instance().GetObject<DomainModel.Entities.CanTeachScience>(int.Parse(this.ViewState["id"].ToString()));
        cts.CanTeachScienceName = txtCanTeachScienceName.Text.Trim();
        cts.CanTeachScienceTypeID = int.Parse(ddlCanTeachScienceTypeID.SelectedValue);
        cts.Orders = int.Parse(txtOrders.Text.Trim());
        cts.IsDel = chxIsDel.Checked;
        PersistenceService.Instance().Update(cts);
        // After saving, the browser returns to this edit page for the same id and shows the stored
        // values.
        Utility.Jscript.AlertAndRedirect("修改成功！", "CanTeachScience_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
      
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("CanTeachScience_Edit.aspx?id=" + this.ViewState["id"].ToString());
        Response.End();
    }
}
