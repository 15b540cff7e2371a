<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="ResumeControl.aspx.cs" Inherits="Web.Member.ResumeControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>简历公开设置</h3>
    <asp:RadioButtonList ID="rblResumeStatus" runat="server" RepeatDirection="Horizontal" />
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</asp:Content>
