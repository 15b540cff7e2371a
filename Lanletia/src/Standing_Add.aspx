<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Standing_Add.aspx.cs" Inherits="Lanletia_Standing_Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加身份</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>目前身份：</td><td><asp:TextBox ID="txtStandingName" runat="server" /></td></tr>
            <tr><td>所属身份：</td><td><asp:DropDownList ID="ddlUserStanding" runat="server" /></td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txtOrders" runat="server" Text="0" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="Standing_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
