<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EducationDegree_Add.aspx.cs" Inherits="Lanletia_EducationDegree_Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加学历</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>学历名称：</td><td><asp:TextBox ID="txtEducationDegreeName" runat="server" /></td></tr>
            <tr><td>级别：</td><td><asp:TextBox ID="txtColumns" runat="server" Text="0" /></td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txtOrders" runat="server" Text="0" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="EducationDegree_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
