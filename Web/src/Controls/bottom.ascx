<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="bottom.ascx.cs" Inherits="Web.Controls.bottom" %>
<div>
    <a href="/Default.aspx">首页</a> | <a href="/NewsList.aspx">家教资讯</a> | <a href="/zifei.aspx">收费标准</a> | <a href="/Friendlink.aspx">友情链接</a> | <a href="/SiteMap.aspx">网站地图</a>
    <br />Copyright &copy; 家教网
</div>
