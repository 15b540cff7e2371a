<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="zifei.aspx.cs" Inherits="Web.zifei" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>收费标准</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>收费标准</h3>
    <p>家教报酬由学员与教员商定，订单中报酬为 0 的表示面议。</p>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
