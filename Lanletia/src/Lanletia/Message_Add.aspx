<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Add.aspx.cs" Inherits="Lanletia.Message_Add" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>站内信</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="Message_Index.aspx">站内信列表</a></p>
    </form>
</body>
</html>
