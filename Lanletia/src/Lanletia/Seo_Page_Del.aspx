<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Seo_Page_Del.aspx.cs" Inherits="Lanletia.Seo_Page_Del" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
