<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemAdmin_Add.aspx.cs" Inherits="Lanletia_SystemAdmin_Add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>添加管理员</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>管理员名称：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtTruePwd1" runat="server" TextMode="Password" /></td></tr>
            <tr><td>确认密码：</td><td><asp:TextBox ID="txtTruePwd" runat="server" TextMode="Password" /></td></tr>
            <tr><td>管理员类型：</td><td><asp:DropDownList ID="ddlTypeID" runat="server" /></td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txtRank" runat="server" /></td></tr>
            <tr><td>添加时间：</td><td><input type="text" id="txtAddtime" runat="server" /></td></tr>
            <tr><td>注册IP：</td><td><asp:TextBox ID="txtRegIP" runat="server" /></td></tr>
            <tr><td>最后登录时间：</td><td><input type="text" id="txtLastLoginTime" runat="server" /></td></tr>
            <tr><td>权限：</td><td><asp:CheckBoxList ID="chklsPower" runat="server" RepeatColumns="4" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="SystemAdmin_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
