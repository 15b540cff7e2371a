<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginOut.aspx.cs" Inherits="Web.LoginOut" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>退出</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
