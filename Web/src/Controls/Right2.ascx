<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Right2.ascx.cs" Inherits="Web.Controls.Right2" %>
<div>
    <h3>家教资讯</h3>
    <ul><asp:Literal ID="ltNewsZhuYi" runat="server"></asp:Literal></ul>
    <h3>常见问题</h3>
    <ul><asp:Literal ID="ltAnWenTi" runat="server"></asp:Literal></ul>
</div>
