/*
 * Edits one SystemAdmin account named by the "ID" query string, for admins with the 管理员管理信息修改
 * power. BindPage fills the power check list and admin-type list from their enums, then copies the
 * account into the form. btnAdd_Click gathers every validation error into one alert, and when
 * there are none it hashes the password, maps the type name to its number and rebuilds the Power
 * string. It then saves the account reloaded by the ViewState ID. Without an ID the page goes back
 * to SystemAdmin_Index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using DomainModel.Entities;
using MIROVIA.Services;
using System.Collections.Generic;


/// <summary>
/// SystemAdmin 修改页
/// </summary>
public partial class Lanletia_SystemAdmin_Edit : System.Web.UI.Page
{
    /// <summary>
    /// One service instance is taken when the page object is created and used for both loading and
    /// saving.
    /// </summary>
    private SystemAdminService SystemAdminDAL = SystemAdminService.Instance();
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.管理员管理信息修改))
        {
           Response.Redirect("err.htm");
        }
        if(!this.Page.IsPostBack)
        {
            if(Request.QueryString["ID"] != null)
            {
                // The ID is kept in ViewState for the postbacks that save or cancel.
                this.ViewState["ID"] = Request.QueryString["ID"];
                BindPage();
            } 
            else
            {
                Response.Redirect("SystemAdmin_Index.aspx");
            }
        }
    }
    protected void BindPage()
    {
        // One check box per AdminPowerType, added in declaration order; each item's text and value
        // are the enum name.
        foreach (string p in Enum.GetNames(typeof(MIROVIA.Enums.AdminPowerType)))
        {
            this.chklsPower.Items.Add(p);
        }
        SystemAdmin model = new SystemAdmin();
        model = SystemAdminDAL.GetModelByID2(int.Parse(this.ViewState["ID"].ToString()));
        this.txtUserName.Text = model.UserName==null ? "" : model.UserName;
        this.txtTruePwd1.Text = model.TruePwd==null ? "" : model.TruePwd;
        this.txtTruePwd.Text = model.TruePwd == null ? "" : model.TruePwd;
        
        foreach (int v in Enum.GetValues(typeof(MIROVIA.Enums.AdminPowerType)))
        {           
                // Item v - 1 is taken as the box for power value v, so this relies on the enum
                // values running 1, 2, 3 in declaration order. SystemAdminService.Power decides
                // from model.Power whether that power is granted.
                this.chklsPower.Items[v - 1].Selected = SystemAdminService.Power(model.Power, v);
        }
        
        
        foreach (string p in Enum.GetNames(typeof(MIROVIA.Enums.SystemAdminType)))
        {
            ddlTypeID.Items.Add(new ListItem(p, p));
        }
        // The placeholder has value "0", which btnAdd_Click rejects as no type chosen; the other
        // items use the enum names as values.
        ddlTypeID.Items.Insert(0, new ListItem("-请选择管理员类型-", "0"));
        this.ddlTypeID.SelectedValue = Enum.GetName(typeof(MIROVIA.Enums.SystemAdminType), model.TypeID);
        // Convert.ToInt32 of a null string is 0, so a Rank of 0 shows as "0" and any other Rank
        // shows its own value.
        this.txtRank.Text = model.Rank==Convert.ToInt32((string)null) ? "0" : model.Rank.ToString();
        // An unset add time (DateTime.MinValue) is shown as the current time.
        this.txtAddtime.Value = model.Addtime == DateTime.MinValue ? DateTime.Now.ToString() : model.Addtime.ToString();
        this.txtRegIP.Text = model.RegIP==null ? "" : model.RegIP.ToString();
        this.txtLastLoginTime.Value = model.LastLoginTime.ToString() == "" ? DateTime.Now.ToString() : model.LastLoginTime.ToString();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Errors are collected rather than returned one by one, so the alert lists every problem;
        // "\\n" yields a line break inside the alert text.
        string strErr = "";
        if(this.txtUserName.Text == "")
        {
            strErr+="管理员名称 不能为空！\\n";
        }
        if(this.txtTruePwd1.Text == "")
        {
            strErr+="密码 不能为空！\\n";
        }
        if(this.txtTruePwd.Text == "")
        {
            strErr+="确认密码 不能为空！\\n";
        }
        // The two password entries are compared trimmed and lower-cased, so entries that differ
        // only in letter case count as matching.
        if (this.txtTruePwd1.Text.Trim().ToLower() != this.txtTruePwd.Text.Trim().ToLower())
        {
            strErr += "密码和确认密码 不一样，请重新再填！\\n";
        }
        if (this.ddlTypeID.SelectedValue == "0")
        {
            strErr += "请选择管理员的类型！\\n";
        }   
        if(!Utility.Utility.IsNum(this.txtRank.Text))
        {
            strErr+="Rank不是数字！\\n";
        }
        if(!Utility.Utility.IsDateTime(this.txtAddtime.Value))
        {
            strErr+="Addtime不是时间格式！\\n";
        }
        if(this.txtRegIP.Text == "")
        {
            strErr+="RegIP不能为空！\\n";
        }
        if(!Utility.Utility.IsDateTime(this.txtLastLoginTime.Value))
        {
            strErr+="LastLoginTime不是时间格式！\\n";
        }
        if (strErr != "")
        {
            Utility.Jscript.Alert(strErr);
            // After the alert the browser is sent one step back in its history, and the handler
            // stops before anything is saved.
            Utility.Jscript.GoHistory(-1);
            return;
        }
        string PassUserName = this.txtUserName.Text.Trim();
        string PassTruePwd = this.txtTruePwd.Text.Trim();
        // UserPwd receives the MD5 hash of the trimmed password, while TruePwd below keeps the
        // trimmed text itself.
        string UserPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(PassTruePwd, "MD5");
        int PassTypeID = 0;
        // Maps the selected enum name to its number; "0" and any name not listed here both leave
        // the type as 0.
        switch (this.ddlTypeID.SelectedValue.Trim())
        {
            case "超级管理员":
                PassTypeID = (int)MIROVIA.Enums.SystemAdminType.超级管理员;
                break;
            case "普通管理员":
                PassTypeID = (int)MIROVIA.Enums.SystemAdminType.普通管理员;
                break;
            case "0":
                PassTypeID = 0;
                break;
        }
        int PassRank = int.Parse(this.txtRank.Text);
        DateTime PassAddtime = DateTime.Parse(this.txtAddtime.Value);
        string PassRegIP = this.txtRegIP.Text;
        DateTime PassLastLoginTime = DateTime.Parse(this.txtLastLoginTime.Value);


        // The account is loaded again and only the fields on the form are overwritten before
        // Update.
        SystemAdmin model = SystemAdminDAL.GetModelByID2(int.Parse(this.ViewState["ID"].ToString()));
        model.UserName = PassUserName;
        model.UserPwd = UserPwd;
        model.TruePwd = PassTruePwd;   
        model.TypeID = PassTypeID;
        model.Rank = PassRank;
        model.Addtime = PassAddtime;
        model.RegIP = PassRegIP;
        model.LastLoginTime = PassLastLoginTime;

        string CountList = "";
        // Builds a string of '0' one character longer than the number of powers, e.g. 5 powers
        // give "000000".
        CountList = CountList.PadRight(this.chklsPower.Items.Count + 1, '0');
        for (int i = 0; i <= this.chklsPower.Items.Count - 1; i++)
        {
            if (this.chklsPower.Items[i].Selected)
            {
                int index = (int)Enum.Parse(typeof(MIROVIA.Enums.AdminPowerType), this.chklsPower.Items[i].Value);
                // The character at position value - 1 is replaced with '1', so with 5 powers and
                // only the power of value 2 checked the string becomes "010000".
                CountList = CountList.Remove(index - 1, 1);
                CountList = CountList.Insert(index - 1, "1");
            }
        }
        model.Power = CountList;
        SystemAdminDAL.Update(model);



        // After saving, the page reloads itself for the same ID.
        Utility.Jscript.AlertAndRedirect("修改成功","SystemAdmin_Edit.aspx?ID=" + this.ViewState["ID"]);
        Response.End();      
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("SystemAdmin_Edit.aspx?ID=" + this.ViewState["ID"]);
    }
}
