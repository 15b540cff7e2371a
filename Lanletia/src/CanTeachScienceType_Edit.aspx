<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanTeachScienceType_Edit.aspx.cs" Inherits="Lanletia_CanTeachScienceType_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改科目类别</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>类别名称：</td><td><asp:TextBox ID="txtTypeName" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="CanTeachScienceType_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
