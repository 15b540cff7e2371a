<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Promotion_Edit.aspx.cs" Inherits="Lanletia_Promotion_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>推广链接</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>推广链接：</td><td><asp:TextBox ID="txtPromotionUrl" runat="server" Width="400" /></td></tr>
            <tr><td>访问量：</td><td><asp:TextBox ID="txtPV" runat="server" Text="0" /></td></tr>
            <tr><td>备注：</td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="Promotion_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
