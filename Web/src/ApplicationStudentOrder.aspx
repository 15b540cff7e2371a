<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplicationStudentOrder.aspx.cs" Inherits="Web.ApplicationStudentOrder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>申请订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>申请订单 <asp:Literal ID="ltOrderID" runat="server" /></h3>
    <p>教员编号：<asp:Literal ID="ltTSNo" runat="server" />，用户名：<asp:Literal ID="ltUserName" runat="server" /></p>
    <table>
        <tr><td>标题：</td><td><input type="text" name="inTitle" size="50" maxlength="100" /></td></tr>
        <tr><td>申请内容：</td><td><textarea name="inContent" rows="6" cols="50"></textarea></td></tr>
        <tr><td></td><td><label><input type="checkbox" name="cbIsAgree" checked="checked" />我同意申请条款</label></td></tr>
        <tr><td></td><td><input type="image" id="button" runat="server" alt="提交申请" onserverclick="button_ServerClick" /> <a href="javascript:window.close();">关闭</a></td></tr>
    </table>
    </form>
</body>
</html>
