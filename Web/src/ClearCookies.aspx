<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClearCookies.aspx.cs" Inherits="Web.ClearCookies" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>清除Cookies</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
