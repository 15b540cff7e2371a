<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanTeachScience_Del.aspx.cs" Inherits="Lanletia_CanTeachScience_Del" %>
<html>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
