/*
 * Admin page that edits a teacher's résumé details. The first load requires a power check and
 * takes the id from the query string through SqlIn. It keeps the id in ViewState, lets BindList
 * fill every selection control from lookup entities and enums, and then has Bind select the
 * teacher's stored values. Save reloads the same Teacher by the ViewState id, copies the form back
 * onto it, joins the checked teaching types into a comma list, and calls SaveOrUpdate. BindList
 * must run before any SelectedValue is set, because a value can only be selected once its item
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Utility;
using DomainModel.Entities;
using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using MIROVIA.Services;
using System.Web.SessionState; 

public partial class Lanletia_UserTeacherInfo_Edit : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lbID;
    protected System.Web.UI.WebControls.Label lbSarialNumber;
    protected System.Web.UI.WebControls.TextBox txtProfession;
    protected System.Web.UI.WebControls.DropDownList ddlEducationDegree;
    protected System.Web.UI.WebControls.DropDownList ddlStanding;
    protected System.Web.UI.WebControls.TextBox txtStanding;
    protected System.Web.UI.WebControls.DropDownList ddlSchool;
    protected System.Web.UI.WebControls.TextBox txtProfessionalTitle;
    protected System.Web.UI.WebControls.TextBox txtTeachingAge;
    protected System.Web.UI.WebControls.TextBox txtLastServiceSchool;
    protected System.Web.UI.WebControls.DropDownList ddlTeachScience;
    protected System.Web.UI.WebControls.TextBox txtTeachSchoolType;
    protected System.Web.UI.WebControls.DropDownList ddlLiveAddress;
    protected System.Web.UI.WebControls.TextBox txtWorkAddress;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.DropDownList ddlCanTeachScience;
    protected System.Web.UI.WebControls.TextBox txtOthersTeachScience;
    protected System.Web.UI.WebControls.TextBox txtCertification;
    protected System.Web.UI.WebControls.TextBox txtOnselfDescription;
    protected System.Web.UI.WebControls.DropDownList ddlCanTeachAddress;
    protected System.Web.UI.WebControls.TextBox txtCanTeachDetailsAddress;
    protected System.Web.UI.WebControls.TextBox txtTeachResume;
    protected System.Web.UI.WebControls.CheckBoxList cblCanTeachType;
    protected System.Web.UI.WebControls.TextBox txtAskForMoney;
    protected System.Web.UI.WebControls.RadioButtonList rblResumeStatus;
    protected System.Web.UI.WebControls.DropDownList ddlWhereFrom;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员管理)) { Response.Redirect("err.htm"); }
        if (!this.Page.IsPostBack)
        {
            // Without an id in the query string, nothing is bound and ViewState holds no id.
            if (Request.QueryString["id"]!=null)
            {
                // The filtered id is kept so that the save and cancel handlers can reload the same
                // teacher on later postbacks.
                this.ViewState["id"] = Utility.Utility.SqlIn(Request.QueryString["id"].ToString());                
                Bind(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
            }
        }
    }

    private void Bind(string id)
    {
        // The Teacher is looked up by its key; when none is found, the id is JavaScript-encoded
        // before it is placed in the alert, and the parent window is refreshed.
        Teacher _modelUserInfo = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), id);
        if (_modelUserInfo == null)
        {
            Jscript.Alert("数据异常-不存在[" + HttpUtility.JavaScriptStringEncode(id) + "]这个序列号，或已经被删除！", this.Page);
            Jscript.RefreshParent("UserInfo_Index.aspx");
            return;
        }
        // Lists are filled first so that the SelectedValue assignments below find their items.
        BindList(_modelUserInfo);
        lbID.Text = _modelUserInfo.ID.ToString();
        txtProfession.Text = _modelUserInfo.Profession.ToString();
        // Each drop-down uses names as values, so the stored string must match a bound name
        // exactly.
        ddlEducationDegree.SelectedValue = _modelUserInfo.EducationDegree;
        // A null or empty Standing selects the "" placeholder that BindList inserts at position 0.
        ddlStanding.SelectedValue = String.IsNullOrEmpty(_modelUserInfo.Standing) == true ? "" : _modelUserInfo.Standing;
        txtStanding.Text = _modelUserInfo.OtherStanding.ToString();
        ddlSchool.SelectedValue = _modelUserInfo.School;
        txtProfessionalTitle.Text = _modelUserInfo.ProfessionalTitle.ToString();
        txtTeachingAge.Text = _modelUserInfo.TeachingAge.ToString();
        txtLastServiceSchool.Text = _modelUserInfo.LastServiceSchool.ToString();
        ddlTeachScience.SelectedValue = _modelUserInfo.TeachScience.ToString();
        txtTeachSchoolType.Text = _modelUserInfo.TeachSchoolType.ToString();
        // Both the live address and the teaching-area lists contain only the areas of the
        // teacher's own province.
        ddlLiveAddress.SelectedValue = _modelUserInfo.LiveAddress.ToString();
        txtWorkAddress.Text = _modelUserInfo.WorkAddress;
        txtAddress.Text = _modelUserInfo.Address.ToString();
        ddlCanTeachScience.SelectedValue = _modelUserInfo.CanTeachScience.ToString();
        txtOthersTeachScience.Text = _modelUserInfo.OthersTeachScience.ToString();
        txtCertification.Text = _modelUserInfo.Certification.ToString();
        txtOnselfDescription.Text = _modelUserInfo.OnselfDescription.ToString();
        ddlCanTeachAddress.SelectedValue = _modelUserInfo.CanTeachAddress.ToString();
        txtCanTeachDetailsAddress.Text = _modelUserInfo.CanTeachDetailsAddress.ToString();
        txtTeachResume.Text = _modelUserInfo.TeachResume.ToString();

        // CanTeachType is a comma list of enum names; for example, "A,B" checks items A and B.
        // Empty entries are dropped, and names that have no matching item are ignored.
        if (!string.IsNullOrEmpty(_modelUserInfo.CanTeachType))
        {
            string[] canTeachTypes = _modelUserInfo.CanTeachType.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in canTeachTypes)
            {
                for (int x = 0; x < cblCanTeachType.Items.Count; x++)
                {
                    if (cblCanTeachType.Items[x].Value == str)
                    {
                        cblCanTeachType.Items[x].Selected = true;
                    }
                }
            }
        }
        txtAskForMoney.Text = _modelUserInfo.AskForMoney.ToString();
        // An enum's ToString gives its member name, which matches the item values that BindList
        // adds from Enum.GetNames.
        rblResumeStatus.SelectedValue = _modelUserInfo.ResumeStatus.ToString();
        ddlWhereFrom.SelectedValue = _modelUserInfo.WhereFrom.ToString();
    }
    /// <summary>
    /// Fills every selection control; the lookup lists use the display name as both text and value,
    /// so the teacher record stores names rather than ids. It also sets lbSarialNumber, whose text
    /// btnAdd_Click checks on postback.
    /// </summary>
    private void BindList(Teacher UserInfoModel)
    {
        lbSarialNumber.Text = UserInfoModel.SarialNumber;
        IList<object> modelEducationDegree = PersistenceService.Instance().GetDataByHQL("from EducationDegree e");
        if (modelEducationDegree != null)
        {
            ddlEducationDegree.DataSource = modelEducationDegree;
            ddlEducationDegree.DataTextField = "EducationDegreeName";
            ddlEducationDegree.DataValueField = "EducationDegreeName";
            ddlEducationDegree.DataBind();
        }
        // The placeholder with value "" is inserted after binding so that it always sits first,
        // even when the query returned null and nothing was bound.
        ddlEducationDegree.Items.Insert(0, new ListItem("请选择目前学历", ""));

        IList<object> modelStanding = PersistenceService.Instance().GetDataByHQL("from Standing i");
        if (modelStanding != null)
        {
            ddlStanding.DataSource = modelStanding;
            ddlStanding.DataTextField = "StandingName";
            ddlStanding.DataValueField = "StandingName";
            ddlStanding.DataBind();
        }
        ddlStanding.Items.Insert(0, new ListItem("请选择目前身份", ""));

        IList<object> modelSchool = PersistenceService.Instance().GetDataByHQL("from School s");
        if (modelSchool != null)
        {
            ddlSchool.DataSource = modelSchool;
            ddlSchool.DataTextField = "SchoolName";
            ddlSchool.DataValueField = "SchoolName";
            ddlSchool.DataBind();
        }
        ddlSchool.Items.Insert(0, new ListItem("请选择毕业/就读学校", ""));

        IList<object> modelTeachScience = PersistenceService.Instance().GetDataByHQL("from CanTeachScience c");
        if (modelTeachScience != null)
        {
            ddlTeachScience.DataSource = modelTeachScience;
            ddlTeachScience.DataTextField = "CanTeachScienceName";
            ddlTeachScience.DataValueField = "CanTeachScienceName";
            ddlTeachScience.DataBind();
        }
        ddlTeachScience.Items.Insert(0, new ListItem("请选择任教学科", ""));

        // Teaching areas are filtered by the teacher's ProvinceID, and this one result feeds both
        // ddlLiveAddress and ddlCanTeachAddress further down.
        IList<object> modelCanTeachAddress = PersistenceService.Instance().GetDataByHQL("from CanTeachAddress c Where c.ProvinceID='" + UserInfoModel.ProvinceID.ToString() + "'");
        if (modelCanTeachAddress != null)
        {
            ddlLiveAddress.DataSource = modelCanTeachAddress;
            ddlLiveAddress.DataTextField = "CanTeachAddressName";
            ddlLiveAddress.DataValueField = "CanTeachAddressName";
            ddlLiveAddress.DataBind();
        }
        ddlLiveAddress.Items.Insert(0, new ListItem("请选择生活住所", ""));

        // The same CanTeachScience entities are queried a second time, here for the "can teach"
        // subject list.
        IList<object> modelCanTeachScience = PersistenceService.Instance().GetDataByHQL("from CanTeachScience c");
        if (modelCanTeachScience != null)
        {
            ddlCanTeachScience.DataSource = modelCanTeachScience;
            ddlCanTeachScience.DataTextField = "CanTeachScienceName";
            ddlCanTeachScience.DataValueField = "CanTeachScienceName";
            ddlCanTeachScience.DataBind();
        }
        ddlCanTeachScience.Items.Insert(0, new ListItem("请选择可教授科目", ""));
        if (modelCanTeachAddress != null)
        {
            ddlCanTeachAddress.DataSource = modelCanTeachAddress;
            ddlCanTeachAddress.DataTextField = "CanTeachAddressName";
            ddlCanTeachAddress.DataValueField = "CanTeachAddressName";
            ddlCanTeachAddress.DataBind();
        }
        ddlCanTeachAddress.Items.Insert(0, new ListItem("请选择可授课区域", ""));

        // Enum names serve as both text and value. Because BindList runs only on the first load,
        // these appended items are not duplicated across postbacks.
        foreach (string item in Enum.GetNames(typeof(CanTeachType)))
        {
            cblCanTeachType.Items.Add(new ListItem(item, item));
        }
        foreach (string item in Enum.GetNames(typeof(ResumeStatus)))
        {
            rblResumeStatus.Items.Add(new ListItem(item, item));
        }
        foreach (string item in Enum.GetNames(typeof(WhereFromState)))
        {
            ddlWhereFrom.Items.Add(new ListItem(item, item));
        }
 
    }


    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The serial number label is filled by BindList; it is empty when the page was first
        // loaded without a valid teacher.
        if (string.IsNullOrEmpty(lbSarialNumber.Text))
        {
            Jscript.Alert("用户序列号 不能为空", this.Page);
            return;
        }
        // A blank teaching age is allowed and is stored as 0; a filled-in value must pass IsNum
        // before the int.Parse below.
        if (!string.IsNullOrEmpty(txtTeachingAge.Text) && !Utility.Utility.IsNum(txtTeachingAge.Text))
        {
            Jscript.Alert("教龄必须数字", this.Page);
            return;
        }
        // The teacher is reloaded, not rebuilt, so properties that are not on this form keep their
        // stored values.
        Teacher _modelUserInfo = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), this.ViewState["id"].ToString());
        if (_modelUserInfo == null)
        {
            Jscript.Alert("数据异常-不存在[" + HttpUtility.JavaScriptStringEncode(this.ViewState["id"].ToString()) + "]这个序列号，或已经被删除！", this.Page);
            Jscript.RefreshParent("UserInfo_Index.aspx");
            return;
        }
        _modelUserInfo.Profession = txtProfession.Text;
        _modelUserInfo.EducationDegree = ddlEducationDegree.SelectedValue;
        _modelUserInfo.Standing = ddlStanding.SelectedValue;
        _modelUserInfo.OtherStanding = txtStanding.Text;
        _modelUserInfo.School = ddlSchool.SelectedValue;
        _modelUserInfo.ProfessionalTitle = txtProfessionalTitle.Text;
        _modelUserInfo.TeachingAge = string.IsNullOrEmpty(txtTeachingAge.Text) ? 0 : int.Parse(txtTeachingAge.Text);
        _modelUserInfo.LastServiceSchool = txtLastServiceSchool.Text;
        _modelUserInfo.TeachScience = ddlTeachScience.SelectedValue;
        _modelUserInfo.TeachSchoolType = txtTeachSchoolType.Text;
        _modelUserInfo.LiveAddress = ddlLiveAddress.SelectedValue;
        _modelUserInfo.WorkAddress = txtWorkAddress.Text;
        _modelUserInfo.Address = txtAddress.Text;
        _modelUserInfo.CanTeachScience = ddlCanTeachScience.SelectedValue;
        _modelUserInfo.OthersTeachScience = txtOthersTeachScience.Text.Trim();
        _modelUserInfo.Certification = txtCertification.Text.Trim();
        _modelUserInfo.OnselfDescription = txtOnselfDescription.Text.Trim();
        _modelUserInfo.CanTeachAddress = ddlCanTeachAddress.SelectedValue;
        _modelUserInfo.CanTeachDetailsAddress = txtCanTeachDetailsAddress.Text.Trim();
        _modelUserInfo.TeachResume = txtTeachResume.Text;

        // The checked items are joined in list order with commas, and the trailing comma is then
        // removed; for example, A and C checked gives "A,C", and nothing checked gives "". This is
        // the format that Bind splits.
        string canTeachType = string.Empty;
        foreach (ListItem item in cblCanTeachType.Items)
        {
            if (item.Selected == true)
            {
                canTeachType += item.Value + ",";
            }
        }
        if (canTeachType.Length > 0)
        {
            canTeachType = canTeachType.Substring(0, canTeachType.Length - 1);
        }
        _modelUserInfo.CanTeachType = canTeachType;
        _modelUserInfo.AskForMoney = txtAskForMoney.Text;
        // Both enums are parsed from the selected member name, which BindList put in as the item
        // value.
        _modelUserInfo.ResumeStatus = (ResumeStatus)Enum.Parse(typeof(ResumeStatus), rblResumeStatus.SelectedValue);
        _modelUserInfo.WhereFrom = (WhereFromState)Enum.Parse(typeof(WhereFromState), ddlWhereFrom.SelectedValue);
        
        try
        {
            // On success, the page alerts and reloads itself with the same id, so the saved values
            // are bound again from storage.
            PersistenceService.Instance().SaveOrUpdate(_modelUserInfo);
            Jscript.AlertAndRedirect("修改成功！", "UserTeacherInfo_Edit.aspx?id=" + this.ViewState["id"].ToString());
            Response.End();

        }
        catch (Exception)
        {
            Jscript.Alert("系统异常-UserTeacher-edit！", this.Page);
            Response.End();
        }

    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads the teacher from storage, which discards unsaved edits.
        Response.Redirect("UserTeacherInfo_Edit.aspx?id=" + this.ViewState["id"].ToString());
    }
}
