<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BuildGoogleSitemap.aspx.cs" Inherits="Web.BuildGoogleSitemap" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>生成网站地图</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
