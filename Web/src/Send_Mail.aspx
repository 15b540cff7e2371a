<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Send_Mail.aspx.cs" Inherits="Web.Send_Mail" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>给教员留言</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>给教员 <asp:Literal ID="ltTeacherNo" runat="server" /> 留言</h3>
    <table>
        <tr><td>您的称呼：</td><td><input type="text" name="UserName" maxlength="50" /> *</td></tr>
        <tr><td>性别：</td><td><label><input type="radio" name="Gender" value="男" checked="checked" />男</label> <label><input type="radio" name="Gender" value="女" />女</label></td></tr>
        <tr><td>Email：</td><td><input type="text" name="Email" maxlength="100" /></td></tr>
        <tr><td>电话：</td><td><input type="text" name="Tel" maxlength="50" /> *</td></tr>
        <tr><td>手机：</td><td><input type="text" name="Phone" maxlength="50" /></td></tr>
        <tr><td>授课地址：</td><td><input type="text" name="Address" maxlength="200" /> *</td></tr>
        <tr><td>留言（400字以内）：</td><td><textarea name="Message" rows="6" cols="50"></textarea></td></tr>
        <tr><td></td><td><input type="image" id="Image1" runat="server" alt="发送" onserverclick="Image1_ServerClick" /></td></tr>
    </table>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
