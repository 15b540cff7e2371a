<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Friendlink_Add.aspx.cs" Inherits="Lanletia.Friendlink_Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加友情链接</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>网站名称：</td><td><asp:TextBox ID="txtWebName" runat="server" /></td></tr>
            <tr><td>网址：</td><td><asp:TextBox ID="txtURL" runat="server" Width="400" /></td></tr>
            <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Width="400" /></td></tr>
            <tr><td>联系人：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>QQ/MSN：</td><td><asp:TextBox ID="txtQQMsn" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>新链接：</td><td><asp:CheckBox ID="cbxIsNes" runat="server" /></td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txtRank" runat="server" Text="0" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="Friendlink_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
