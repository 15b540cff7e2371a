<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top.aspx.cs" Inherits="Lanletia_top" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理后台</title>
</head>
<body>
    <form id="form1" runat="server">
        <b>管理后台</b>
        &nbsp;&nbsp;<asp:Literal ID="lbSystemTime" runat="server" />
        &nbsp;&nbsp;当前管理员：<asp:Literal ID="lbThisAdmin" runat="server" />
        &nbsp;&nbsp;<a href="tab.aspx" target="right">后台首页</a>
        &nbsp;&nbsp;<a href="loginout.aspx" target="_top">退出</a>
    </form>
</body>
</html>
