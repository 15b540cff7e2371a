<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SiteMap.aspx.cs" Inherits="Web.SiteMap" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站地图</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>网站地图</h3>
    <ul>
        <li><a href="/Default.aspx">首页</a> | <a href="/index.aspx">选择城市</a></li>
        <li><a href="/TeacherList.aspx">教员库</a> | <a href="/StudentList.aspx">学员订单</a></li>
        <li><a href="/Login.aspx">登录</a> | <a href="/forgetpassword.aspx">找回密码</a></li>
        <li><a href="/Register1.aspx">教员注册</a> | <a href="/StudentRegister.aspx">学员注册</a></li>
        <li><a href="/Member/Default.aspx">教员中心</a> | <a href="/SMember/Default.aspx">学员中心</a> | <a href="/SMember/CommitOrders.aspx">发布订单</a></li>
        <li><a href="/NewsList.aspx">新闻资讯</a></li>
        <li><a href="/zifei.aspx">收费标准</a> | <a href="/Friendlink.aspx">友情链接</a></li>
    </ul>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
