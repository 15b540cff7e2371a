/*
 * Lets an administrator edit one Teacher record chosen by the id in the query string. Without an
 * id, every request is sent back to UserInfo_Index.aspx. On the first request the cleaned id is
 * kept in ViewState, and Bind copies every field of the loaded Teacher into a control.
 * btnAdd_Click loads the record again with that same ViewState id and copies each control back,
 * parsing numbers, dates and enum names. It then calls Update and returns to this page with a
 * message. The ViewState id is the state that links loading, saving and cancelling, so Bind must
 * have run on the first request before either button is used.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
public partial class Lanletia_UserInfo_Edit : System.Web.UI.Page
{
   /// <summary>
   /// One TeacherService instance per page object, used by both Bind and btnAdd_Click.
   /// </summary>
   private TeacherService UserInfoDAL = TeacherService.Instance();
   
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.教员管理))
        {
            Response.Redirect("err.htm");
        }
        // The id check runs on postbacks too, so a button click without an id in the URL also ends
        // in the redirect.
        if (Request.QueryString["id"] != null)
        {

            if (!this.Page.IsPostBack)
            {
                // The query value goes through Utility.SqlIn and Trim before it is stored. Every
                // later lookup uses this stored value, not the query string.
                ViewState["id"] = Utility.Utility.SqlIn(Request.QueryString["id"].ToString()).Trim();
                Bind();
            }
        }
        else
        {
            Jscript.AlertAndRedirect("参数异常！", "UserInfo_Index.aspx");
            Response.End();
        }
    }
    /// <summary>
    /// 绑定
    /// </summary>
    protected void Bind()
    {
        Teacher model =new Teacher();
        string _id = this.ViewState["id"].ToString();
        // The new Teacher created above is replaced by the loaded record. If no record is found,
        // the controls stay empty.
        model = UserInfoDAL.GetModelByID(_id);
        if (model == null)
        {
            Jscript.Alert("数据异常！", this.Page);
            return;
        }

        lbID.Text = model.ID.ToString();
        this.txtSarialNumber.Text = model.SarialNumber;
        this.txtUserName.Text = model.UserName;
        this.txtLoginPassword.Text = model.LoginPassword;
        this.txtEmail.Text = model.Email;
        this.txtAddress.Text = model.Address;
        this.txtTelePhoneNumber.Text = model.TelePhoneNumber;
        this.txtPhoneNumber.Text = model.PhoneNumber;
        this.txtPostcode.Text = model.Postcode;
        this.txtQQNumber.Text = model.QQNumber;
        this.inputRegisterDate.Value = model.RegisterDate.ToString();
        this.txtRegisterIP.Text = model.RegisterIP;
        // The bool Gender becomes "1" for true and "0" for false. btnAdd_Click converts it back
        // the other way.
        this.RbnGender.SelectedValue = (model.Gender.ToString().ToLower() == "true" ? "1" : "0");
        // Birthday is shown with ToString, and btnAdd_Click reads it back with int.Parse.
        this.txtBirthday.Text = model.Birthday.ToString();
        // The card-type items are added only here, on the first request. On postbacks they come
        // from view state.
        foreach (string item in Enum.GetNames(typeof(IDCardType)))
        {
            ddlIDCardType.Items.Add(new ListItem(item,item));
        }
        // The item is selected by the enum name of the stored value, which matches the name-valued
        // items added above.
        ddlIDCardType.SelectedValue = Enum.GetName(typeof(IDCardType), model.IDCardType).ToString();
        this.txtIDCardNumber.Text = model.IDCardNumber;
        this.txtPayPassword.Text = model.PayPassword;
        this.txtBankName.Text = model.BankName;
        this.txtBankBranchName.Text = model.BankBranchName;
        this.txtBankProvince.Text = model.BankProvince;
        this.txtBankCity.Text = model.BankCity;
        this.txtBankCardNumber.Text = model.BankCardNumber;
        this.txtPayInfoDate.Text = model.PayInfoDate.ToString();
        this.txtPayInfoIP.Text = model.PayInfoIP;
        this.txtAccountBalance.Text = model.AccountBalance.ToString();
        this.txtFreezeBalance.Text = model.FreezeBalance.ToString();
        this.txtChargeAmount.Text = model.ChargeAmount.ToString();
        this.txtWithdrawalamount.Text = model.Withdrawalamount.ToString();
        this.txtCommissionAmount.Text = model.CommissionAmount.ToString();
        this.chxIsPausedWithdrawal.Checked = model.IsPausedWithdrawal;
        this.chxIsPausedLogin.Checked = model.IsPausedLogin;
        this.chxIsPausedPay.Checked = model.IsPausedPay;
        this.txtLastEditAdminName.Text = model.LastEditAdminName;
        this.txtLastEditDate.Text = model.LastEditDate.ToString();
        this.txtBusinessId.Text = model.BusinessId;
        this.txtPromotionUserID.Text = model.PromotionUserID.ToString();
        this.txtPromotionUserName.Text = model.PromotionUserName;
        this.txtLastInvitatingDate.Text = model.LastInvitatingDate.ToString();
        this.txtInvitatedUserId.Text = model.InvitatedUserId.ToString();
        this.chxInvitatingState.Checked = model.InvitatingState;
        this.txtInvitatingNumber.Text = model.InvitatingNumber.ToString();
        // The enum is shown by its name, and Enum.Parse on UserLevelState reads it back when the
        // form is saved.
        this.txtUserLevel.Text = model.UserLevel.ToString();
        this.txtPower.Text = model.Power;
        this.txtActivityMark.Text = model.ActivityMark.ToString();
        this.txtInfoEditNum.Text = model.InfoEditNum.ToString();
        this.chxIsDel.Checked = model.IsDel;
    }
    #region 事件
    /// <summary>
    /// 修改事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        DomainModel.Entities.Teacher model =new DomainModel.Entities.Teacher();
        // If ViewState has no id, nothing is loaded or changed.
        if (this.ViewState["id"] == null || string.IsNullOrEmpty(this.ViewState["id"].ToString()))
        {
            Jscript.Alert("数据异常！", this.Page);
            return;
        }
        string _id = this.ViewState["id"].ToString();
        // The record is loaded again so that fields not on the form keep their stored values.
        model = UserInfoDAL.GetModelByID(_id);
        if (model == null)
        {
            Jscript.Alert("数据异常！", this.Page);
            return;
        }

        model.SarialNumber = this.txtSarialNumber.Text;
        model.UserName = this.txtUserName.Text;
        // LoginPassword changes only when chxChangePWD is ticked, and then it is set to the MD5 of
        // the text. Otherwise the stored value is kept.
        if (this.chxChangePWD.Checked)
        {
            model.LoginPassword = Utility.Utility.MD5(this.txtLoginPassword.Text);
        }
        model.Email = this.txtEmail.Text;
        model.Address = this.txtAddress.Text;
        model.TelePhoneNumber = this.txtTelePhoneNumber.Text;
        model.PhoneNumber = this.txtPhoneNumber.Text;
        model.Postcode = this.txtPostcode.Text;
        model.QQNumber = this.txtQQNumber.Text;
        // The date, decimal, int and enum parses below have no check before them. Text that does
        // not parse throws, and nothing is updated.
        model.RegisterDate = DateTime.Parse(inputRegisterDate.Value);
        model.RegisterIP = this.txtRegisterIP.Text;
        bool Gender= (this.RbnGender.SelectedValue == "1" ? true : false);
        model.Gender = Gender;
        model.Birthday = int.Parse(this.txtBirthday.Text);
        model.IDCardType = (IDCardType)Enum.Parse(typeof(IDCardType),ddlIDCardType.SelectedValue); 
        model.IDCardNumber = this.txtIDCardNumber.Text;
        model.PayPassword = this.txtPayPassword.Text;
        model.BankName = this.txtBankName.Text;
        model.BankBranchName = this.txtBankBranchName.Text;
        model.BankProvince = this.txtBankProvince.Text;
        model.BankCity = this.txtBankCity.Text;
        model.BankCardNumber = this.txtBankCardNumber.Text;
        model.PayInfoDate = DateTime.Parse(txtPayInfoDate.Text.Trim());
        model.PayInfoIP = this.txtPayInfoIP.Text;
        model.AccountBalance = decimal.Parse(txtAccountBalance.Text.Trim());
        model.FreezeBalance = decimal.Parse(txtFreezeBalance.Text.Trim());
        model.ChargeAmount = decimal.Parse(txtChargeAmount.Text.Trim());
        model.Withdrawalamount = decimal.Parse(txtWithdrawalamount.Text.Trim());
        model.CommissionAmount = decimal.Parse(txtCommissionAmount.Text.Trim());
        // Each pause flag simply follows its check box.
        if (chxIsPausedWithdrawal.Checked)
        {
            model.IsPausedWithdrawal = true;
        }
        else
        {
            model.IsPausedWithdrawal = false;
        }
        if (chxIsPausedLogin.Checked)
        {
            model.IsPausedLogin = true;
        }
        else
        {
            model.IsPausedLogin = false;
        }
        if (chxIsPausedPay.Checked)
        {
            model.IsPausedPay = true;
        }
        else
        {
            model.IsPausedPay = false;
        }
        model.LastEditAdminName = this.txtLastEditAdminName.Text;
        model.LastEditDate =    DateTime.Parse(txtLastEditDate.Text.Trim());
        model.BusinessId = this.txtBusinessId.Text;
        model.PromotionUserID = int.Parse(txtPromotionUserID.Text.Trim());
        model.PromotionUserName = this.txtPromotionUserName.Text;
        model.LastInvitatingDate = DateTime.Parse(txtLastInvitatingDate.Text.Trim());
        model.InvitatedUserId = int.Parse(txtInvitatedUserId.Text.Trim());
        if (chxInvitatingState.Checked)
        {
            model.InvitatingState = true;
        }
        else
        {
            model.InvitatingState = false;
        }
        model.InvitatingNumber = int.Parse(this.txtInvitatingNumber.Text);
        model.UserLevel =(UserLevelState)Enum.Parse(typeof(UserLevelState), txtUserLevel.Text.Trim());            
        model.Power = this.txtPower.Text;
        model.ActivityMark = int.Parse(txtActivityMark.Text.Trim());
        model.InfoEditNum = int.Parse(txtInfoEditNum.Text.Trim());
        model.IsDel = this.chxIsDel.Checked;
        // Update's bool result decides which message is shown. Both paths reload this page with
        // the same id, so Bind shows what is now stored.
        if (UserInfoDAL.Update(model))
        {
            Jscript.AlertAndRedirect("修改成功！", "UserInfo_Edit.aspx?id=" + this.ViewState["id"].ToString());
        }
        else
        {
            Jscript.AlertAndRedirect("系统异常-userEdit，请重新修改!", "UserInfo_Edit.aspx?id=" + this.ViewState["id"].ToString());
        }
    }
    /// <summary>
    /// 取消事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Any unsaved edits are discarded by reloading the record with the id kept in ViewState.
        Response.Redirect("UserInfo_Edit.aspx?id=" + this.ViewState["id"].ToString());
    }
    #endregion
}
