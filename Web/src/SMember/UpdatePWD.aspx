<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="UpdatePWD.aspx.cs" Inherits="Web.SMember.UpdatePWD" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改密码</h3>
    <table>
        <tr><td>原密码：</td><td><asp:TextBox ID="tbOldPwd" runat="server" TextMode="Password" /></td></tr>
        <tr><td>新密码：</td><td><asp:TextBox ID="tbNewPwd" runat="server" TextMode="Password" /></td></tr>
        <tr><td>确认新密码：</td><td><asp:TextBox ID="tbNewPwd2" runat="server" TextMode="Password" /></td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="修改" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
</asp:Content>
