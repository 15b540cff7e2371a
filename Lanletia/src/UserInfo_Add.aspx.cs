/*
 * Admin form that creates a Teacher account. The first request binds the province list from
 * Area_province, wires client scripts that fill the city and county lists, and fills the
 * ID-card-type and user-level lists from enum names. It also prefills the IP, MAC and register
 * date. btnAdd_Click reads every field, turns blanks into defaults and checks the username and
 * passwords. It then builds a Teacher with an MD5 login password and calls TeacherService.Add,
 * which returns "-1" when the username already exists.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;

using Utility;

public partial class Lanletia_UserInfo_Add : System.Web.UI.Page
{

    /// <summary>
    /// One TeacherService instance per page object, used by btnAdd_Click.
    /// </summary>
    private TeacherService UserInfoDAL = TeacherService.Instance();

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.IsPostBack)
        {
            province_bind();
            // The city and county lists are filled in the browser by these scripts, so
            // btnAdd_Click reads them from the raw posted form and not from server controls.
            ddlProvince.Attributes.Add("onchange","XmlCityPost(this);");
            ddlCity.Attributes.Add("onchange", "XmlCountyPost(this);");
            Bind();
        }

    }

    private void province_bind() 
    {
        MIROVIA.Services.AreaService areaservice = MIROVIA.Services.AreaService.Instance();
        string strSql= "select provinceID,province from Area_province";
        DataSet areaprovince =areaservice.GetDataSet(strSql);
        // AppendDataBoundItems keeps any items declared in the markup ahead of the bound
        // provinces.
        ddlProvince.AppendDataBoundItems = true;
        ddlProvince.DataSource = areaprovince;
        ddlProvince.DataValueField = "provinceID";
        ddlProvince.DataTextField = "province";
        // Each item shows the province name and posts the provinceID as its value.
        ddlProvince.DataBind();
    }
    /// <summary>
    /// 绑定下拉列表
    /// </summary>
    private void Bind()
    {
        //证件类型

        foreach (string s in Enum.GetNames(typeof(IDCardType)))
        {
            // The enum name is used as the value so Enum.Parse can convert it back on submit.
            this.ddlIDCardType.Items.Add(new ListItem(s, s));
        }

        // The placeholder value is "0", and Enum.Parse accepts numeric strings, so leaving it
        // selected gives the enum value 0.
        this.ddlIDCardType.Items.Insert(0, new ListItem("-请选择证件类型-", "0"));

        //会员等级

        foreach (string s in Enum.GetNames(typeof(UserLevelState))) 
        {
            // The same name-as-value rule applies to the user level list.
            this.ddlUserLevel.Items.Add(new ListItem(s, s));
        }

        // As with the ID card list, leaving the placeholder parses to UserLevelState value 0.
        this.ddlUserLevel.Items.Insert(0, new ListItem("-请选择用户角色-","0"));

        // The login IP box starts as the admin's own client address, and the admin can edit it.
        this.txtLoginIP.Text = Utility.Utility.GetClientIP();

        // Prefilled from Utility.GetMAC and saved as LoginMac.
        this.txtLoginMac.Text = Utility.Utility.GetMAC();

         // The short date string depends on the server culture, and DateTime.Parse reads it back
         // on submit.
         inputRegisterDate.Value = DateTime.Now.ToShortDateString();

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {

        // Text that is not a short date is replaced with 1900-01-01 here, so the DateTime.Parse
        // further down never gets it.
        if (!Utility.Utility.IsShortDate(this.txtLastInvitatingDate.Text.Trim()))
        {
            this.txtLastInvitatingDate.Text = "1900-01-01";
        }
        
        //基本信息
        string UserName = this.txtUserName.Text.Trim();
        string LoginPassword1 = this.txtLoginPassword1.Text.Trim();
        string LoginPassword2 = this.txtLoginPassword2.Text.Trim();
        string Email = this.txtEmail.Text.Trim();
        string Address = this.txtAddress.Text.Trim();
        string TelePhoneNumber = this.txtTelePhoneNumber.Text.Trim();
        string PhoneNumber = this.txtPhoneNumber.Text.Trim();
        string Postcode = this.txtPostcode.Text.Trim();
        string QQNumber = this.txtQQNumber.Text.Trim();
        // Blank dates become 1900-1-1; non-blank text that isn't a date makes DateTime.Parse
        // throw.
        DateTime RegisterDate = string.IsNullOrEmpty(this.inputRegisterDate.Value.Trim()) ? DateTime.Parse("1900-1-1") : DateTime.Parse(this.inputRegisterDate.Value.Trim());
        // RegisterIP is always the current request's client IP, whatever the form says.
        string RegisterIP = Utility.Utility.GetClientIP();
        // The radio value "1" means true, and any other value means false.
        bool Gender = RbnGender.SelectedValue == "1" ? true : false;
        // Only the year is kept, so 1985-06-01 is stored as 1985, and a blank date as 0.
        int Birthday = string.IsNullOrEmpty(this.inputBirthday.Value.Trim()) ? 0 : DateTime.Parse(this.inputBirthday.Value.Trim()).Year;
        IDCardType IDCardType = (IDCardType)Enum.Parse(typeof(IDCardType), this.ddlIDCardType.SelectedValue);
        string IDCardNumber = this.txtIDCardNumber.Text.Trim();
        string PayPassword = this.txtPayPassword.Text.Trim();
        string BankName = this.txtBankName.Text.Trim();
        string BankBranchName = this.txtBankBranchName.Text.Trim();

        string bankprovince = this.ddlProvince.SelectedValue.Trim(); 
        // These are read from the raw form, because the script fills them; if a field is missing,
        // Request returns null and Trim throws.
        string BankCity = Request["ddlCity"].Trim();
        string BankCounty = Request["ddlCounty"].Trim();
        string BankCardNumber = this.txtBankCardNumber.Text.Trim();
        DateTime PayInfoDate = string.IsNullOrEmpty(this.inputPayInfoDate.Value.Trim()) ? DateTime.Parse("1900-1-1") : DateTime.Parse(this.inputPayInfoDate.Value.Trim());
        string PayInfoIP = this.txtPayInfoIP.Text.Trim();
        // Blank amounts become 0, while text that isn't a number makes decimal.Parse throw.
        decimal AccountBalance = string.IsNullOrEmpty(this.txtAccountBalance.Text.Trim()) ? (decimal)0 : decimal.Parse(this.txtAccountBalance.Text.Trim());
        decimal FreezeBalance = string.IsNullOrEmpty(this.txtFreezeBalance.Text.Trim()) ? (decimal)0 : decimal.Parse(this.txtFreezeBalance.Text.Trim());
        decimal ChargeAmount = string.IsNullOrEmpty(this.txtChargeAmount.Text.Trim()) ? (decimal)0 : decimal.Parse(this.txtChargeAmount.Text.Trim());
        decimal Withdrawalamount = string.IsNullOrEmpty(this.txtWithdrawalamount.Text.Trim()) ? (decimal)0 : decimal.Parse(this.txtWithdrawalamount.Text.Trim());
        decimal CommissionAmount = string.IsNullOrEmpty(this.txtCommissionAmount.Text.Trim()) ? (decimal)0 : decimal.Parse(this.txtCommissionAmount.Text.Trim());

        bool IsPausedWithdrawal = this.cbxIsPausedWithdrawal.Checked;
        bool IsPausedLogin = this.cbxIsPausedLogin.Checked;
        bool IsPausedPay = this.cbxIsPausedPay.Checked;
        string LastEditAdminName = this.txtLastEditAdminName.Text.Trim();
        DateTime LastEditDate = string.IsNullOrEmpty(this.inputLastEditDate.Value.Trim()) ? DateTime.Parse("1900-1-1") : DateTime.Parse(this.inputLastEditDate.Value.Trim());
        string BusinessId = this.txtBusinessId.Text.Trim();
        // Blank ids and counts become 0; int.Parse throws on non-numeric text.
        int PromotionUserID = string.IsNullOrEmpty(this.txtPromotionUserID.Text.Trim()) ? 0 : int.Parse(this.txtPromotionUserID.Text.Trim());
        string PromotionUserName = this.txtPromotionUserName.Text.Trim();
        DateTime LastInvitatingDate = string.IsNullOrEmpty(this.txtLastInvitatingDate.Text.Trim()) ? DateTime.Parse("1900-1-1") : DateTime.Parse(this.txtLastInvitatingDate.Text.Trim());
        int InvitatedUserId = string.IsNullOrEmpty(this.txtInvitatedUserId.Text.Trim()) ? 0 : int.Parse(this.txtInvitatedUserId.Text.Trim());
        bool InvitatingState = this.cbxInvitatingState.Checked;
        int InvitatingNumber = string.IsNullOrEmpty(this.txtInvitatingNumber.Text.Trim()) ? 0 : int.Parse(this.txtInvitatingNumber.Text.Trim());
        UserLevelState UserLevel = (UserLevelState)Enum.Parse(typeof(UserLevelState), this.ddlUserLevel.SelectedValue.Trim());
        // New accounts always start with an empty Power string.
        string Power="";
        int ActivityMark = string.IsNullOrEmpty(this.txtActivityMark.Text.Trim()) ? 0 : int.Parse(this.txtActivityMark.Text.Trim());
        int InfoEditNum = string.IsNullOrEmpty(this.txtInfoEditNum.Text.Trim()) ? 0 : int.Parse(this.txtInfoEditNum.Text.Trim());
        string RealName = this.txtRealName.Text.Trim();
        string LoginMac = this.txtLoginMac.Text.Trim();
        string LoginIP = this.txtLoginIP.Text.Trim();

        //错误信息
        string errorMessage = string.Empty;
        // Each check overwrites errorMessage, so only the last failed check is shown; if both
        // passwords are blank, the confirm-password message wins because blank equals blank.
        if (string.IsNullOrEmpty(UserName))
        {
            errorMessage = "用户名称不能为空！";
        }
        if (string.IsNullOrEmpty(LoginPassword1))
        {
            errorMessage = "密码不能为空！";
        }
        if (string.IsNullOrEmpty(LoginPassword2))
        {
            errorMessage =  "确认密码不能为空！";
        }
        if (!LoginPassword2.Equals(LoginPassword1))
        {
            errorMessage = "两次输入的密码不一致请重新输入！";
        }

        //系统返回错误信息
        if (!string.IsNullOrEmpty(errorMessage))
        {
            // Ending the response stops the handler before any Teacher is created.
            Utility.Jscript.AlertAndRedirect(errorMessage, "UserInfo_Add.aspx");
            Response.End();
        }

        //添加数据
        TeacherStanding StandingType = (TeacherStanding)Enum.Parse(typeof(TeacherStanding), rbnUserStanding.SelectedValue);

        Teacher teacher = new Teacher();
        teacher.UserName = UserName;
        // Only the MD5 hash of the login password is stored, never the typed text.
        teacher.LoginPassword = Utility.Utility.MD5(LoginPassword1);
        teacher.TeacherStanding = StandingType;
        teacher.Email = Email;
        teacher.Address = Address;
        teacher.TelePhoneNumber = TelePhoneNumber;
        teacher.PhoneNumber = PhoneNumber;
        teacher.Postcode = Postcode;
        teacher.QQNumber = QQNumber;
        teacher.RegisterDate = RegisterDate;
        teacher.RegisterIP = RegisterIP;
        teacher.Gender = Gender;
        teacher.Birthday = Birthday;
        teacher.IDCardType = IDCardType;
        teacher.IDCardNumber = IDCardNumber;
        teacher.PayPassword = PayPassword;
        teacher.BankName = BankName;
        teacher.BankBranchName = BankBranchName;
        teacher.BankProvince = bankprovince;
        teacher.BankCity = BankCity;
        teacher.BankCounty = BankCounty;
        teacher.BankCardNumber = BankCardNumber;
        teacher.PayInfoDate = PayInfoDate;
        teacher.PayInfoIP = PayInfoIP;
        teacher.AccountBalance = AccountBalance;
        teacher.FreezeBalance = FreezeBalance;
        teacher.ChargeAmount = ChargeAmount;
        teacher.Withdrawalamount = Withdrawalamount;
        teacher.CommissionAmount = CommissionAmount;
        teacher.IsPausedWithdrawal = IsPausedWithdrawal;
        teacher.IsPausedLogin = IsPausedLogin;
        teacher.IsPausedPay = IsPausedPay;
        teacher.LastEditAdminName = LastEditAdminName;
        teacher.LastEditDate = LastEditDate;
        teacher.BusinessId = BusinessId;
        teacher.PromotionUserID = PromotionUserID;
        teacher.PromotionUserName = PromotionUserName;
        teacher.LastInvitatingDate = LastInvitatingDate;
        teacher.InvitatedUserId = InvitatedUserId;
        teacher.InvitatingNumber = InvitatingNumber;
        teacher.UserLevel = UserLevel;
        teacher.Power = Power;
        teacher.ActivityMark = ActivityMark;
        teacher.InfoEditNum = InfoEditNum;
        teacher.RealName = RealName;
        teacher.LoginMac = LoginMac;
        teacher.LoginIP = LoginIP;
        // New accounts are never marked as deleted.
        teacher.IsDel = false;

        // A "-1" return from Add means the username is already taken; any other return counts as
        // success.
        if (UserInfoDAL.Add(teacher) == "-1")
        {
            Utility.Jscript.AlertAndRedirect("用户名已经存在！", "UserInfo_Add.aspx");
        }
        else
        {
            Utility.Jscript.AlertAndRedirect("添加成功！", "UserInfo_Index.aspx");
        }
        Response.End();
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Server.Transfer runs the add page again on the server as a new request, which clears the
        // form while the browser's URL stays the same.
        Server.Transfer("UserInfo_Add.aspx");
        Response.End();
    }
}
