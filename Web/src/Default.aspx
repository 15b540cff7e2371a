<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Web._Default" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Login.ascx" TagName="Login" TagPrefix="uc" %>
<%@ Register Src="~/Controls/TeacherInfo.ascx" TagName="TeacherInfo" TagPrefix="uc" %>
<%@ Register Src="~/Controls/ScrollImg.ascx" TagName="ScrollImg" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Main.ascx" TagName="Main" TagPrefix="uc" %>
<%@ Register Src="~/Controls/FriendlinkControls.ascx" TagName="FriendlinkControls" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>首页</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <uc:Login ID="login" runat="server" />
    <uc:TeacherInfo ID="TeacherInfo" runat="server" />
    <uc:ScrollImg ID="ScrollImg" runat="server" />
    <uc:Main ID="Main" runat="server" />
    <uc:FriendlinkControls ID="FL" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
