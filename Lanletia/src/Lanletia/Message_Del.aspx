<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Del.aspx.cs" Inherits="Lanletia.Message_Del" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
