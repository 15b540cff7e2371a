/*
 * Add form for teachable subjects. Page_Load checks the admin session and permission and, on the
 * first GET, fills the category list through CanTeachScienceService. btnAdd_Click validates the
 * name, category and order, then saves either one entity or, when the name holds commas, one
 * entity per name. All saved entities share the same category, order and deleted flag.
 * btnCancel_Click reloads an empty form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Lanletia_CanTeachScience_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.可教授科目管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            //类别
            BindDDLCanTeachScienceTypeIDList(); 
        }
    }

    /// <summary>
    /// 绑定类别
    /// </summary>
    protected void BindDDLCanTeachScienceTypeIDList()
    {
        MIROVIA.Services.CanTeachScienceService.Instance().BindDDLCanTeachScienceTypeIDList(ddlCanTeachScienceTypeID);
    }

    #region 添加 + protected void btnAdd_Click(object sender, EventArgs e)
    /// <summary>
    /// 添加
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtCanTeachScienceName.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("可教授课程不能为空！", "CanTeachScience_Add.aspx");
            Response.End();
        }
        // A non-numeric value or the value "0" is refused, and "0" counts as no category chosen.
        // Because of this, int.Parse on the selected value below always receives digits.
        if (!Utility.Utility.IsNum(ddlCanTeachScienceTypeID.SelectedValue) || ddlCanTeachScienceTypeID.SelectedValue == "0")
        {
            Utility.Jscript.AlertAndRedirect("请选择类别！","CanTeachScience_Add.aspx");
            Response.End();
        }
        if (!Utility.Utility.IsNum(txtOrders.Text.Trim()))
        {
            Utility.Jscript.AlertAndRedirect("排序必须是数字！", "CanTeachScience_Add.aspx");
            Response.End();
        }

        #region 多个课程 + 拆分
        string CanTeachScienceName = txtCanTeachScienceName.Text.Trim();
        // IndexOf > 0 means there is a comma after the first character. "Math,English" takes this
        // branch, while ",Math" has its comma at index 0 and is saved whole as one name. Only the
        // ASCII comma splits; a full-width comma does not.
        if (CanTeachScienceName.IndexOf(',') > 0)
        {
            // RemoveEmptyEntries drops gaps, so "Math,,English," gives exactly two entities, Math
            // and English.
            string[] sArray = CanTeachScienceName.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string i in sArray)
            {
                DomainModel.Entities.CanTeachScience m4CanTeachScience = new DomainModel.Entities.CanTeachScience();
                m4CanTeachScience.CanTeachScienceName = i.Trim();
                m4CanTeachScience.CanTeachScienceTypeID = int.Parse(ddlCanTeachScienceTypeID.SelectedValue);
                m4CanTeachScience.Orders = int.Parse(txtOrders.Text.Trim());
                m4CanTeachScience.IsDel = chxIsDel.Checked;
                // Each name gets its own Save call, and every row repeats the category, order and
                // deleted flag taken from the form.
                MIROVIA.AF.Persistence.PersistenceService.Instance().Save(m4CanTeachScience);
            }
            Utility.Jscript.AlertAndRedirect("添加成功！", "CanTeachScience_Index.aspx");
            Response.End();

        }
        #endregion
        else
        {
            #region 单一属性添加
            DomainModel.Entities.CanTeachScience m4CanTeachScience = new DomainModel.Entities.CanTeachScience();
            m4CanTeachScience.CanTeachScienceName = txtCanTeachScienceName.Text.Trim();
            m4CanTeachScience.CanTeachScienceTypeID = int.Parse(ddlCanTeachScienceTypeID.SelectedValue);
            m4CanTeachScience.Orders = int.Parse(txtOrders.Text.Trim());
            m4CanTeachScience.IsDel = chxIsDel.Checked;
            MIROVIA.AF.Persistence.PersistenceService.Instance().Save(m4CanTeachScience);
            Utility.Jscript.AlertAndRedirect("添加成功！", "CanTeachScience_Index.aspx");
            Response.End();
            #endregion
        }

    }
    #endregion

    #region 取消 + protected void btnCancel_Click(object sender, EventArgs e)
    /// <summary>
    /// 取消
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("CanTeachScience_Add.aspx");
        Response.End();
    }
    #endregion
}
