<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="T_index.aspx.cs" Inherits="Web.Member.T_index" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>欢迎您，<asp:Literal ID="ltUserName" runat="server"></asp:Literal></h3>
    <img src="<%= photoStr %>" width="98" height="112" alt="照片" />
    <table>
        <tr><td>教员编号：</td><td><asp:Literal ID="ltSNo" runat="server"></asp:Literal></td></tr>
        <tr><td>上次登录时间：</td><td><asp:Literal ID="ltLastLoginTime" runat="server"></asp:Literal></td></tr>
        <tr><td>登录次数：</td><td><asp:Literal ID="ltLoginCount" runat="server"></asp:Literal></td></tr>
        <tr><td>申请订单数：</td><td><asp:Literal ID="ltApplicationCount" runat="server"></asp:Literal></td></tr>
        <tr><td>成功订单数：</td><td><asp:Literal ID="ltSeccessApplicationCount" runat="server"></asp:Literal></td></tr>
        <tr><td>简历被查看次数：</td><td><asp:Literal ID="ltResumeSeeCount" runat="server"></asp:Literal></td></tr>
        <tr><td>站内信：</td><td><asp:Literal ID="ltNewsMessagesCount" runat="server"></asp:Literal></td></tr>
    </table>
    <div id="AttestationDiv2" runat="server">身份认证状态：<asp:Literal ID="ltAttestationState" runat="server"></asp:Literal></div>
    <div id="AttestationDiv1" runat="server">您还没有通过身份认证，<a href="/Member/Attestation.aspx">立即认证</a></div>
    <div>我的简历地址：<asp:HyperLink ID="HyperLink1" runat="server"></asp:HyperLink></div>
</asp:Content>
