<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo_Add.aspx.cs" Inherits="Lanletia_UserInfo_Add" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加教员</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><th colspan="2" align="left">基本信息</th></tr>
            <tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtLoginPassword1" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><asp:TextBox ID="txtLoginPassword2" runat="server" TextMode="Password" /></td></tr>
            <tr><td>真实姓名：</td><td><asp:TextBox ID="txtRealName" runat="server" /></td></tr>
            <tr><td>性别：</td><td><asp:RadioButtonList ID="RbnGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">男</asp:ListItem>
                <asp:ListItem Value="0">女</asp:ListItem>
            </asp:RadioButtonList></td></tr>
            <tr><td>身份：</td><td><asp:RadioButtonList ID="rbnUserStanding" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="不限" Selected="True">不限</asp:ListItem>
                <asp:ListItem Value="名校大学生">名校大学生</asp:ListItem>
                <asp:ListItem Value="专业教师">专业教师</asp:ListItem>
                <asp:ListItem Value="海归外籍人士">海归外籍人士</asp:ListItem>
                <asp:ListItem Value="专业人士其它">专业人士其它</asp:ListItem>
                <asp:ListItem Value="No1教员">No1教员</asp:ListItem>
            </asp:RadioButtonList></td></tr>
            <tr><td>出生日期：</td><td><input type="text" id="inputBirthday" runat="server" /></td></tr>
            <tr><td>邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>固定电话：</td><td><asp:TextBox ID="txtTelePhoneNumber" runat="server" /></td></tr>
            <tr><td>手机：</td><td><asp:TextBox ID="txtPhoneNumber" runat="server" /></td></tr>
            <tr><td>邮编：</td><td><asp:TextBox ID="txtPostcode" runat="server" /></td></tr>
            <tr><td>QQ：</td><td><asp:TextBox ID="txtQQNumber" runat="server" /></td></tr>
            <tr><td>注册日期：</td><td><input type="text" id="inputRegisterDate" runat="server" /></td></tr>
            <tr><td>证件类型：</td><td><asp:DropDownList ID="ddlIDCardType" runat="server" /></td></tr>
            <tr><td>证件号码：</td><td><asp:TextBox ID="txtIDCardNumber" runat="server" /></td></tr>
            <tr><td>会员等级：</td><td><asp:DropDownList ID="ddlUserLevel" runat="server" /></td></tr>
            <tr><th colspan="2" align="left">银行信息</th></tr>
            <tr><td>支付密码：</td><td><asp:TextBox ID="txtPayPassword" runat="server" /></td></tr>
            <tr><td>开户银行：</td><td><asp:TextBox ID="txtBankName" runat="server" /></td></tr>
            <tr><td>开户支行：</td><td><asp:TextBox ID="txtBankBranchName" runat="server" /></td></tr>
            <tr><td>开户地区：</td><td>
                <asp:DropDownList ID="ddlProvince" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">请选择省份</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">请选择城市</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="ddlCounty" runat="server"><asp:ListItem Value="0">请选择区县</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>银行卡号：</td><td><asp:TextBox ID="txtBankCardNumber" runat="server" /></td></tr>
            <tr><td>支付信息日期：</td><td><input type="text" id="inputPayInfoDate" runat="server" /></td></tr>
            <tr><td>支付信息IP：</td><td><asp:TextBox ID="txtPayInfoIP" runat="server" /></td></tr>
            <tr><th colspan="2" align="left">账户</th></tr>
            <tr><td>账户余额：</td><td><asp:TextBox ID="txtAccountBalance" runat="server" /></td></tr>
            <tr><td>冻结金额：</td><td><asp:TextBox ID="txtFreezeBalance" runat="server" /></td></tr>
            <tr><td>充值金额：</td><td><asp:TextBox ID="txtChargeAmount" runat="server" /></td></tr>
            <tr><td>提现金额：</td><td><asp:TextBox ID="txtWithdrawalamount" runat="server" /></td></tr>
            <tr><td>佣金：</td><td><asp:TextBox ID="txtCommissionAmount" runat="server" /></td></tr>
            <tr><td>暂停：</td><td>
                <asp:CheckBox ID="cbxIsPausedWithdrawal" runat="server" Text="暂停提现" />
                <asp:CheckBox ID="cbxIsPausedLogin" runat="server" Text="禁止登录" />
                <asp:CheckBox ID="cbxIsPausedPay" runat="server" Text="暂停支付" /></td></tr>
            <tr><th colspan="2" align="left">其它</th></tr>
            <tr><td>最后修改管理员：</td><td><asp:TextBox ID="txtLastEditAdminName" runat="server" /></td></tr>
            <tr><td>最后修改日期：</td><td><input type="text" id="inputLastEditDate" runat="server" /></td></tr>
            <tr><td>业务编号：</td><td><asp:TextBox ID="txtBusinessId" runat="server" /></td></tr>
            <tr><td>推广人ID：</td><td><asp:TextBox ID="txtPromotionUserID" runat="server" /></td></tr>
            <tr><td>推广人：</td><td><asp:TextBox ID="txtPromotionUserName" runat="server" /></td></tr>
            <tr><td>最后邀请日期：</td><td><asp:TextBox ID="txtLastInvitatingDate" runat="server" /></td></tr>
            <tr><td>邀请人ID：</td><td><asp:TextBox ID="txtInvitatedUserId" runat="server" /></td></tr>
            <tr><td>邀请状态：</td><td><asp:CheckBox ID="cbxInvitatingState" runat="server" Text="邀请中" /></td></tr>
            <tr><td>邀请人数：</td><td><asp:TextBox ID="txtInvitatingNumber" runat="server" /></td></tr>
            <tr><td>活跃度：</td><td><asp:TextBox ID="txtActivityMark" runat="server" /></td></tr>
            <tr><td>资料修改次数：</td><td><asp:TextBox ID="txtInfoEditNum" runat="server" /></td></tr>
            <tr><td>登录IP：</td><td><asp:TextBox ID="txtLoginIP" runat="server" /></td></tr>
            <tr><td>登录MAC：</td><td><asp:TextBox ID="txtLoginMac" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="UserInfo_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
