/*
 * Creates a SystemAdmin account for admins holding the 管理员管理信息修改 power. On first load it lists
 * every AdminPowerType name in chklsPower and, through Bind, fills the type list and default
 * values. btnAdd_Click collects all validation errors into one alert and steps back in history.
 * Otherwise it hashes the password, maps the type name to its integer, encodes the ticked powers
 * as a string of '0'/'1' flags, and passes the entity to SystemAdminService.Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Lanletia_SystemAdmin_Add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.管理员管理信息修改))
        {
            Response.Redirect("err.htm");
        }
        if (!IsPostBack)
        {
            // Each item's text and value are both the enum member name, which btnAdd_Click parses
            // back to find that power's flag position.
            foreach (string psEnumName in Enum.GetNames(typeof(MIROVIA.Enums.AdminPowerType)))
            {
                chklsPower.Items.Add(psEnumName);
            }


            Bind();
        }
    }


    //取消按钮
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel reloads this page, which starts a fresh empty form.
        Response.Redirect("SystemAdmin_Add.aspx");
        Response.End();
        return;
    }

    /// <summary>
    /// 添加获取编辑管理员数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param> 
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Messages accumulate so that one alert lists every problem at once.
        string msgErr = "";
        if (this.txtUserName.Text == "")
        {
            msgErr += "管理员名称 不能为空！\\n";
        }
        if (this.txtTruePwd1.Text == "")
        {
            msgErr += "密码 不能为空！\\n";
        }
        if (this.txtTruePwd.Text == "")
        {
            msgErr += "确认密码 不能为空！\\n";
        }
        // Both values are trimmed and lower-cased, so entries differing only in letter case or
        // outer spaces count as equal.
        if (this.txtTruePwd1.Text.Trim().ToLower() != this.txtTruePwd.Text.Trim().ToLower())
        {
            msgErr += "密码和确认密码 不一样，请重新再填！\\n";
        }
        if (this.ddlTypeID.SelectedValue == "0")
        {
            msgErr += "请选择管理员的类型！\\n";
        }
        if (!Utility.Utility.IsNum(this.txtRank.Text))
        {
            msgErr += "Rank不是数字！\\n";
        }
        if (!Utility.Utility.IsDateTime(this.txtAddtime.Value))
        {
            msgErr += "Addtime不是时间格式！\\n";
        }
        if (this.txtRegIP.Text == "")
        {
            msgErr += "RegIP不能为空！\\n";
        }
        if (!Utility.Utility.IsDateTime(this.txtLastLoginTime.Value))
        {
            msgErr += "LastLoginTime不是时间格式！\\n";
        }

        if (msgErr != "")
        {
            Utility.Jscript.Alert(msgErr);
            Utility.Jscript.GoHistory(-1);
            return;
        }

        string psUserName = this.txtUserName.Text.Trim();
        string psTruePwd = this.txtTruePwd.Text.Trim();
        string psUserPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(psTruePwd, "MD5");
        int piTypeID = 0;
        // ddlTypeID values are the SystemAdminType names set in Bind, and any other value maps to
        // 0.
        switch (this.ddlTypeID.SelectedValue.Trim())
        {
            case "超级管理员":
                piTypeID = (int)MIROVIA.Enums.SystemAdminType.超级管理员;
                break;
            case "普通管理员":
                piTypeID = (int)MIROVIA.Enums.SystemAdminType.普通管理员;
                break;
            default:
                piTypeID = 0;
                break;
        }
        int piRank = int.Parse(this.txtRank.Text);
        DateTime pdAddtime = DateTime.Parse(this.txtAddtime.Value);
        string psRegIP = this.txtRegIP.Text;
        DateTime pdLastLoginTime = DateTime.Parse(this.txtLastLoginTime.Value);
        DomainModel.Entities.SystemAdmin objSystemAdmin = new DomainModel.Entities.SystemAdmin();

        objSystemAdmin.UserName = psUserName;
        objSystemAdmin.UserPwd = psUserPwd;
        objSystemAdmin.TruePwd = psTruePwd;
        objSystemAdmin.TypeID = piTypeID;
        objSystemAdmin.Rank = piRank;
        objSystemAdmin.Addtime = pdAddtime;
        objSystemAdmin.RegIP = psRegIP;
        objSystemAdmin.LastLoginTime = pdLastLoginTime;

        string psPower = "";
        // One '0' flag per power plus one extra; for example, 10 powers give "00000000000" (11
        // characters).
        psPower = psPower.PadRight(this.chklsPower.Items.Count + 1, '0');
        //psPower每一位表示模块在adminpowertype中的号码
        for (int i = 0; i <= this.chklsPower.Items.Count - 1; i++)
        {
            if (this.chklsPower.Items[i].Selected == true)
            {
                // The enum value is the 1-based flag position, so ticking a power with value 3
                // turns "00000000000" into "00100000000". Remove then Insert keeps the length
                // fixed, so enum values must stay between 1 and Items.Count + 1.
                int position = (int)Enum.Parse(typeof(MIROVIA.Enums.AdminPowerType), this.chklsPower.Items[i].Value);
                psPower = psPower.Remove(position - 1, 1);
                psPower = psPower.Insert(position - 1, "1");
            }
        }

        objSystemAdmin.Power = psPower;

        MIROVIA.Services.SystemAdminService objSystemAdminService = MIROVIA.Services.SystemAdminService.Instance();
        objSystemAdminService.Add(objSystemAdmin);
        Utility.Jscript.AlertAndRedirect("添加成功", "SystemAdmin_Index.aspx");
        Response.End();
    }
    /// <summary>
    /// Fills the type list with enum names as both text and value behind a "0" placeholder, and
    /// pre-fills today's date, the client IP and a Rank of 0.
    /// </summary>
    protected void Bind()
    {

        foreach (string psEnumName in Enum.GetNames(typeof(MIROVIA.Enums.SystemAdminType)))
        {
            this.ddlTypeID.Items.Add(new ListItem(psEnumName, psEnumName));
        }
        this.ddlTypeID.Items.Insert(0, new ListItem("-请选择管理员类型-", "0"));


        this.txtAddtime.Value = DateTime.Now.ToShortDateString();
        this.txtRegIP.Text = Utility.Utility.GetClientIP().ToString().Trim();
        this.txtLastLoginTime.Value = DateTime.Now.ToShortDateString();
        this.txtRank.Text = "0";


    }
}
