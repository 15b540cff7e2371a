<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="UpdatePWd.aspx.cs" Inherits="Web.Member.UpdatePWd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改密码</h3>
    <table>
        <tr><td>原密码：</td><td><asp:TextBox ID="tbOldPwd" runat="server" TextMode="Password" /></td></tr>
        <tr><td>新密码：</td><td><asp:TextBox ID="tbNewPwd" runat="server" TextMode="Password" /></td></tr>
        <tr><td>确认新密码：</td><td><asp:TextBox ID="tbNewPwd2" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" /></td></tr>
    </table>
</asp:Content>
