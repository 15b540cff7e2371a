<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="StudentInfo.aspx.cs" Inherits="Web.SMember.StudentInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>我的资料</h3>
    <p><a href="EditStudentInfo.aspx">修改资料</a></p>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><td>学员编号</td><td><asp:Literal ID="ltSarialNumber" runat="server" /></td></tr>
        <tr><td>用户名</td><td><asp:Literal ID="ltUserName" runat="server" /></td></tr>
        <tr><td>真实姓名</td><td><asp:Literal ID="ltRealName" runat="server" /></td></tr>
        <tr><td>性别</td><td><asp:Literal ID="ltGender" runat="server" /></td></tr>
        <tr><td>E-mail</td><td><asp:Literal ID="ltEmail" runat="server" /></td></tr>
        <tr><td>地址</td><td><asp:Literal ID="ltAddress" runat="server" /></td></tr>
        <tr><td>电话</td><td><asp:Literal ID="ltTelePhoneNumber" runat="server" /></td></tr>
        <tr><td>手机</td><td><asp:Literal ID="ltPhoneNumber" runat="server" /></td></tr>
        <tr><td>邮编</td><td><asp:Literal ID="ltPostcode" runat="server" /></td></tr>
        <tr><td>QQ</td><td><asp:Literal ID="ltQQNumber" runat="server" /></td></tr>
        <tr><td>学员类型</td><td><asp:Literal ID="ltStudentType" runat="server" /></td></tr>
        <tr><td>是否公开</td><td><asp:Literal ID="ltIsPublic" runat="server" /></td></tr>
        <tr><td>注册时间</td><td><asp:Literal ID="ltCreateDate" runat="server" /></td></tr>
    </table>
</asp:Content>
