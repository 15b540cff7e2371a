<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="EditStudentInfo.aspx.cs" Inherits="Web.SMember.EditStudentInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改资料</h3>
    <table>
        <tr><td>真实姓名：</td><td><input type="text" id="RealName" runat="server" /></td></tr>
        <tr><td>性别：</td><td><asp:RadioButton ID="Gender1" runat="server" GroupName="Gender" Text="男" /> <asp:RadioButton ID="Gender2" runat="server" GroupName="Gender" Text="女" /></td></tr>
        <tr><td>E-mail：</td><td><input type="text" id="Email" runat="server" /></td></tr>
        <tr><td>地址：</td><td><input type="text" id="Address" runat="server" /></td></tr>
        <tr><td>电话：</td><td><input type="text" id="TelePhoneNumber" runat="server" /></td></tr>
        <tr><td>手机：</td><td><input type="text" id="PhoneNumber" runat="server" /></td></tr>
        <tr><td>邮编：</td><td><input type="text" id="Postcode" runat="server" /></td></tr>
        <tr><td>QQ：</td><td><input type="text" id="QQNumber" runat="server" /></td></tr>
        <tr><td>学员类型：</td><td><asp:RadioButtonList ID="rbStudentType" runat="server" RepeatDirection="Horizontal" /></td></tr>
        <tr><td>公开资料：</td><td><asp:CheckBox ID="cbIsPublic" runat="server" /></td></tr>
        <tr><td></td><td><input type="button" id="Button1" runat="server" value="保存" onserverclick="Button1_ServerClick" /></td></tr>
    </table>
</asp:Content>
