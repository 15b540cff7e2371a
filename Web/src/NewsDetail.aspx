<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsDetail.aspx.cs" Inherits="Web.NewsDetail" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Right2.ascx" TagName="Right2" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>新闻资讯</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <p><a href="/NewsList.aspx">新闻资讯</a> &gt; <asp:Literal ID="ltTitle2" runat="server" /></p>
        <h3><asp:Literal ID="ltTitle" runat="server" /></h3>
        <p>作者：<asp:Literal ID="ltAuthor" runat="server" />　时间：<asp:Literal ID="ltAddtime" runat="server" />　点击：<asp:Literal ID="ltHits" runat="server" /></p>
        <div><asp:Literal ID="ltNewsContent" runat="server" /></div>
    </div>
    <uc:Right2 ID="Right" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
