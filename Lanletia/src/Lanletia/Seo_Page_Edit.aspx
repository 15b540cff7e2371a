<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Seo_Page_Edit.aspx.cs" Inherits="Lanletia.Seo_Page_Edit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>SEO设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>页面地址：</td><td><asp:TextBox ID="txtPageUrl" runat="server" Width="400" /> （前台页面路径，小写，不带开头的 /，如 news.aspx）</td></tr>
            <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Width="400" /></td></tr>
            <tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" Width="400" /></td></tr>
            <tr><td>描述：</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <a href="Seo_Page_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
