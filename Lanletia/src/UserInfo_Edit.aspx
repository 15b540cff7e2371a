<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo_Edit.aspx.cs" Inherits="Lanletia_UserInfo_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改教员</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><th colspan="2" align="left">基本信息</th></tr>
            <tr><td>ID：</td><td><asp:Label ID="lbID" runat="server" /></td></tr>
            <tr><td>序列号：</td><td><asp:TextBox ID="txtSarialNumber" runat="server" /></td></tr>
            <tr><td>用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtLoginPassword" runat="server" />
                <asp:CheckBox ID="chxChangePWD" runat="server" Text="修改密码" /></td></tr>
            <tr><td>邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>固定电话：</td><td><asp:TextBox ID="txtTelePhoneNumber" runat="server" /></td></tr>
            <tr><td>手机：</td><td><asp:TextBox ID="txtPhoneNumber" runat="server" /></td></tr>
            <tr><td>邮编：</td><td><asp:TextBox ID="txtPostcode" runat="server" /></td></tr>
            <tr><td>QQ：</td><td><asp:TextBox ID="txtQQNumber" runat="server" /></td></tr>
            <tr><td>注册日期：</td><td><input type="text" id="inputRegisterDate" runat="server" /></td></tr>
            <tr><td>注册IP：</td><td><asp:TextBox ID="txtRegisterIP" runat="server" /></td></tr>
            <tr><td>性别：</td><td><asp:RadioButtonList ID="RbnGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1">男</asp:ListItem>
                <asp:ListItem Value="0">女</asp:ListItem>
            </asp:RadioButtonList></td></tr>
            <tr><td>出生年份：</td><td><asp:TextBox ID="txtBirthday" runat="server" /></td></tr>
            <tr><td>证件类型：</td><td><asp:DropDownList ID="ddlIDCardType" runat="server" /></td></tr>
            <tr><td>证件号码：</td><td><asp:TextBox ID="txtIDCardNumber" runat="server" /></td></tr>
            <tr><td>会员等级：</td><td><asp:TextBox ID="txtUserLevel" runat="server" /></td></tr>
            <tr><td>权限：</td><td><asp:TextBox ID="txtPower" runat="server" /></td></tr>
            <tr><th colspan="2" align="left">银行信息</th></tr>
            <tr><td>支付密码：</td><td><asp:TextBox ID="txtPayPassword" runat="server" /></td></tr>
            <tr><td>开户银行：</td><td><asp:TextBox ID="txtBankName" runat="server" /></td></tr>
            <tr><td>开户支行：</td><td><asp:TextBox ID="txtBankBranchName" runat="server" /></td></tr>
            <tr><td>开户省份：</td><td><asp:TextBox ID="txtBankProvince" runat="server" /></td></tr>
            <tr><td>开户城市：</td><td><asp:TextBox ID="txtBankCity" runat="server" /></td></tr>
            <tr><td>银行卡号：</td><td><asp:TextBox ID="txtBankCardNumber" runat="server" /></td></tr>
            <tr><td>支付信息日期：</td><td><asp:TextBox ID="txtPayInfoDate" runat="server" /></td></tr>
            <tr><td>支付信息IP：</td><td><asp:TextBox ID="txtPayInfoIP" runat="server" /></td></tr>
            <tr><th colspan="2" align="left">账户</th></tr>
            <tr><td>账户余额：</td><td><asp:TextBox ID="txtAccountBalance" runat="server" /></td></tr>
            <tr><td>冻结金额：</td><td><asp:TextBox ID="txtFreezeBalance" runat="server" /></td></tr>
            <tr><td>充值金额：</td><td><asp:TextBox ID="txtChargeAmount" runat="server" /></td></tr>
            <tr><td>提现金额：</td><td><asp:TextBox ID="txtWithdrawalamount" runat="server" /></td></tr>
            <tr><td>佣金：</td><td><asp:TextBox ID="txtCommissionAmount" runat="server" /></td></tr>
            <tr><td>暂停：</td><td>
                <asp:CheckBox ID="chxIsPausedWithdrawal" runat="server" Text="暂停提现" />
                <asp:CheckBox ID="chxIsPausedLogin" runat="server" Text="禁止登录" />
                <asp:CheckBox ID="chxIsPausedPay" runat="server" Text="暂停支付" /></td></tr>
            <tr><th colspan="2" align="left">其它</th></tr>
            <tr><td>最后修改管理员：</td><td><asp:TextBox ID="txtLastEditAdminName" runat="server" /></td></tr>
            <tr><td>最后修改日期：</td><td><asp:TextBox ID="txtLastEditDate" runat="server" /></td></tr>
            <tr><td>业务编号：</td><td><asp:TextBox ID="txtBusinessId" runat="server" /></td></tr>
            <tr><td>推广人ID：</td><td><asp:TextBox ID="txtPromotionUserID" runat="server" /></td></tr>
            <tr><td>推广人：</td><td><asp:TextBox ID="txtPromotionUserName" runat="server" /></td></tr>
            <tr><td>最后邀请日期：</td><td><asp:TextBox ID="txtLastInvitatingDate" runat="server" /></td></tr>
            <tr><td>邀请人ID：</td><td><asp:TextBox ID="txtInvitatedUserId" runat="server" /></td></tr>
            <tr><td>邀请状态：</td><td><asp:CheckBox ID="chxInvitatingState" runat="server" Text="邀请中" /></td></tr>
            <tr><td>邀请人数：</td><td><asp:TextBox ID="txtInvitatingNumber" runat="server" /></td></tr>
            <tr><td>活跃度：</td><td><asp:TextBox ID="txtActivityMark" runat="server" /></td></tr>
            <tr><td>资料修改次数：</td><td><asp:TextBox ID="txtInfoEditNum" runat="server" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" Text="已删除" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="UserInfo_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
