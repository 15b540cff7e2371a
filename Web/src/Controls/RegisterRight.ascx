<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RegisterRight.ascx.cs" Inherits="Web.Controls.RegisterRight" %>
<div>
    <h3>每日更新</h3>
    <ul><asp:Literal ID="ltNews1" runat="server"></asp:Literal></ul>
    <h3>通知公告</h3>
    <ul><asp:Literal ID="ltNews3" runat="server"></asp:Literal></ul>
</div>
