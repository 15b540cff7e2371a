<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StudentOrderDetail.aspx.cs" Inherits="Web.StudentOrderDetail" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Right2.ascx" TagName="Right2" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>学员订单详细信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <h3>订单 <asp:Literal ID="ltOrderID2" runat="server" />：<%= _title %> <span id="chengjiao" runat="server">（订单已成交）</span></h3>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><td>订单编号</td><td><asp:Literal ID="ltOrderID" runat="server" /></td><td>浏览次数</td><td><asp:Literal ID="ltSeeCount" runat="server" /></td></tr>
            <tr><td>联系人</td><td><asp:Literal ID="ltUserName" runat="server" /></td><td>性别</td><td><asp:Literal ID="ltSex" runat="server" /></td></tr>
            <tr><td>学员年级</td><td><asp:Literal ID="ltGrade" runat="server" /></td><td>求教科目</td><td><asp:Literal ID="ltScience" runat="server" /></td></tr>
            <tr><td>报酬</td><td><asp:Literal ID="ltPrice" runat="server" /></td><td>发布时间</td><td><asp:Literal ID="ltAddtime" runat="server" /></td></tr>
            <tr><td>地址</td><td colspan="3"><asp:Literal ID="ltAddress" runat="server" /></td></tr>
            <tr><td>其它要求</td><td colspan="3"><asp:Literal ID="ltOthers" runat="server" /></td></tr>
        </table>
        <h4>联系方式</h4>
        <table id="StudentInfoShowDiv" runat="server" border="1" cellspacing="0" cellpadding="4">
            <tr><td>电话</td><td><asp:Literal ID="ltTel" runat="server" /> <asp:Literal ID="ltLookTelMessages" runat="server" /></td></tr>
        </table>
        <table id="OthersInfoDiv" runat="server" border="1" cellspacing="0" cellpadding="4">
            <tr><td>登录后才能查看联系方式：<a href="/login.aspx?UrlReferrer=<%= urlReferrer %>">登录</a> | <a href="/Register1.aspx">教员注册</a></td></tr>
        </table>
        <p><asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" Text="申请此订单" /></p>
        <h4>申请记录</h4>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>教员</th><th>认证</th><th>申请时间</th><th>IP</th><th>状态</th></tr>
            <asp:Literal ID="ltApplicationRecords" runat="server" />
        </table>
    </div>
    <uc:Right2 ID="Right" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
