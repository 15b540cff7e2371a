<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsKeyword_Edit.aspx.cs" Inherits="Lanletia_NewsKeyword_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>新闻关键字</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>关键字：</td><td><asp:TextBox ID="txtKeyword" runat="server" /></td></tr>
            <tr><td>链接地址：</td><td><asp:TextBox ID="txtLinkUrl" runat="server" Width="400" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="NewsKeyword_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
