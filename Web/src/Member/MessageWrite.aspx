<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="MessageWrite.aspx.cs" Inherits="Web.Member.MessageWrite" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>写站内信</h3>
    <table>
        <tr><td>收件人：</td><td><input type="text" id="Receiver" runat="server" /></td></tr>
        <tr><td>主题：</td><td><input type="text" id="subject" runat="server" maxlength="200" size="60" /></td></tr>
        <tr><td>内容：</td><td><textarea id="body" runat="server" rows="12" cols="60"></textarea></td></tr>
        <tr><td></td><td><label><input type="checkbox" name="iscopy" value="1" /> 保存到发件箱</label></td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="发送" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
</asp:Content>
