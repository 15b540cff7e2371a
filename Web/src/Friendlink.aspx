<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Friendlink.aspx.cs" Inherits="Web.Friendlink" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>申请友情链接</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>申请友情链接</h3>
    <table>
        <tr><td>网站名称：</td><td><input type="text" name="WebName" maxlength="50" /> *</td></tr>
        <tr><td>网站网址：</td><td><input type="text" name="Url" maxlength="200" value="http://" /> *</td></tr>
        <tr><td>联系人：</td><td><input type="text" name="userName" maxlength="50" /> *</td></tr>
        <tr><td>E-mail：</td><td><input type="text" name="email" maxlength="100" /> *</td></tr>
        <tr><td>电话：</td><td><input type="text" name="tel" maxlength="50" /> *</td></tr>
        <tr><td>网站说明：</td><td><input type="text" name="title" maxlength="100" /></td></tr>
        <tr><td>QQ/MSN：</td><td><input type="text" name="qqmsn" maxlength="50" /></td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="提交申请" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
