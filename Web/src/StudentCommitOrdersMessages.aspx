<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StudentCommitOrdersMessages.aspx.cs" Inherits="Web.StudentCommitOrdersMessages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>发布家教订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>发布家教订单</h3>
    <p>发布订单前请先登录学员账号；还没有账号的请先注册。</p>
    <p>
        <a href="/login.aspx?UrlReferrer=<%= Server.UrlEncode(urlReferrer) %>">学员登录</a> |
        <a href="/StudentRegister.aspx?UrlReferrer=<%= Server.UrlEncode(urlReferrer) %>">学员注册</a> |
        <a href="/Default.aspx">返回首页</a>
    </p>
    </form>
</body>
</html>
