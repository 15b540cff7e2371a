<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TeachSchoolType_Edit.aspx.cs" Inherits="Lanletia_TeachSchoolType_Edit" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改学段类型</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>类型名称：</td><td><asp:TextBox ID="txtTeachSchoolTypeName" runat="server" /></td></tr>
            <tr><td>省份：</td><td><asp:DropDownList ID="ddlProvince" runat="server"><asp:ListItem Value="0">请选择省份</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>城市：</td><td><asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">请选择城市</asp:ListItem></asp:DropDownList> （不选为全省）</td></tr>
            <tr><td>排序：</td><td><asp:TextBox ID="txtOrders" runat="server" Text="0" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="TeachSchoolType_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
