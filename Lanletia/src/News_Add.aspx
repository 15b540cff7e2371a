<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="News_Add.aspx.cs" Inherits="Lanletia_News_Add" ValidateRequest="false" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加新闻</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" Width="400" /></td></tr>
            <tr><td>类型：</td><td><asp:DropDownList ID="ddlNewsType" runat="server" /></td></tr>
            <tr><td>内容：</td><td><FCKeditorV2:FCKeditor ID="txtNewsContent" runat="server" /></td></tr>
            <tr><td>作者：</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
            <tr><td>编辑：</td><td><asp:TextBox ID="txtEditor" runat="server" /></td></tr>
            <tr><td>点击数：</td><td><asp:TextBox ID="txtHits" runat="server" Text="0" /></td></tr>
            <tr><td>推荐：</td><td><asp:CheckBox ID="cbxBestFlag" runat="server" Text="推荐" />
                推荐时间：<input type="text" id="InputBestFlagTime" runat="server" /></td></tr>
            <tr><td>添加时间：</td><td><input type="text" id="inputAddtime" runat="server" /></td></tr>
            <tr><td>状态：</td><td><asp:CheckBox ID="cbxIsChecked" runat="server" Text="已审核" />
                <asp:CheckBox ID="chxIsDel" runat="server" Text="已删除" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="News_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
