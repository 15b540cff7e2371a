<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Web.SMember.index" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>欢迎您，<asp:Literal ID="ltUserName" runat="server"></asp:Literal></h3>
    <table>
        <tr><td>学员编号：</td><td><asp:Literal ID="ltSNo" runat="server"></asp:Literal></td></tr>
        <tr><td>上次登录时间：</td><td><asp:Literal ID="ltLastLoginTime" runat="server"></asp:Literal></td></tr>
        <tr><td>登录次数：</td><td><asp:Literal ID="ltLoginCount" runat="server"></asp:Literal></td></tr>
        <tr><td>站内信：</td><td><asp:Literal ID="ltNewsMessagesCount" runat="server"></asp:Literal></td></tr>
    </table>
    <div><asp:Literal ID="ltResumeIsOK" runat="server"></asp:Literal></div>
    <div><a href="/SMember/CommitOrders.aspx">发布家教需求</a> | <a href="/TeacherList.aspx">查找教员</a></div>
</asp:Content>
