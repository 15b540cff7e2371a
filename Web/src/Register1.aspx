<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register1.aspx.cs" Inherits="Web.Regitser1" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/RegisterRight.ascx" TagName="RegisterRight" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员注册</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <h3>教员注册须知</h3>
        <ol>
            <li>请如实填写个人资料，资料不实的教员将被删除。</li>
            <li>注册分两步：先设置用户名、密码和身份，再完善个人简历和照片。</li>
            <li>您的联系方式只向已登录的会员显示。</li>
            <li>注册即表示您同意本站的服务条款。</li>
        </ol>
        <a href="/Register2.aspx">同意以上条款，开始注册</a>
    </div>
    <uc:RegisterRight ID="RegRight" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
