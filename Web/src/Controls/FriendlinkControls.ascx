<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FriendlinkControls.ascx.cs" Inherits="Web.Controls.FriendlinkControls" %>
<div>
    友情链接：<asp:Literal ID="ltFriendlink" runat="server"></asp:Literal>
    <a href="/Friendlink.aspx">[申请链接]</a>
</div>
