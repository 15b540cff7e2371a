<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="MessageDetail.aspx.cs" Inherits="Web.Member.MessageDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>站内信</h3>
    <table>
        <tr><td>主题：</td><td><asp:Literal ID="ltSubject" runat="server" /></td></tr>
        <tr><td>发件人：</td><td><asp:Literal ID="ltSender" runat="server" /></td></tr>
        <tr><td>内容：</td><td><asp:Literal ID="ltBody" runat="server" /></td></tr>
        <tr><td></td><td>
            <input type="submit" id="Submit1" runat="server" value="回复" onserverclick="Submit1_ServerClick" />
            <input type="submit" id="Submit2" runat="server" value="返回" onserverclick="Submit2_ServerClick" />
        </td></tr>
    </table>
</asp:Content>
