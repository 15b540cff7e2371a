<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Attestation_Set.aspx.cs" Inherits="Lanletia.Attestation_Set" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>认证审核</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>用户名：</td><td><asp:Label ID="lbUserName" runat="server" /></td></tr>
            <tr><td>所在地：</td><td><asp:Label ID="lbProvince_city" runat="server" /></td></tr>
            <tr><td>籍贯：</td><td><asp:Label ID="lbNativePlace" runat="server" /></td></tr>
            <tr><td>身份：</td><td><asp:Label ID="lbTeacherStanding" runat="server" /></td></tr>
            <tr><td>性别：</td><td><asp:Label ID="ltGender" runat="server" /></td></tr>
            <tr><td>出生年份：</td><td><asp:Label ID="ltbirthday" runat="server" /></td></tr>
            <tr><td>真实姓名：</td><td><asp:Label ID="lbRealName" runat="server" /></td></tr>
            <tr><td>证件类型：</td><td><asp:Label ID="lbIDCardType" runat="server" /></td></tr>
            <tr><td>证件号码：</td><td><asp:Label ID="lbIDCardNumber" runat="server" /></td></tr>
            <tr><td>证件照片：</td><td><asp:Label ID="lbIDCardPhoto" runat="server" /></td></tr>
            <tr><td>认证状态：</td><td><asp:Label ID="lbAttestationState" runat="server" /></td></tr>
            <tr><td>提交时间：</td><td><asp:Label ID="lbAttestationStateCommitDateTime" runat="server" /></td></tr>
            <tr><td>不通过理由：</td><td><asp:TextBox ID="txtUnCheckMessage" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="Button1" runat="server" Text="通过" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="不通过" OnClick="Button2_Click" />
                <input type="button" value="关闭" onclick="window.close();" /></td></tr>
        </table>
    </form>
</body>
</html>
