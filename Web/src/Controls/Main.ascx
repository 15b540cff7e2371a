<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Main.ascx.cs" Inherits="Web.Controls.Main" %>
<div>
    <h3>推荐教员（共<asp:Literal ID="ltTeacherCount" runat="server"></asp:Literal>名） <a href="/TeacherList.aspx">更多</a></h3>
    <ul><asp:Literal ID="ltTeachList" runat="server"></asp:Literal></ul>
    <h3>最新教员（共<asp:Literal ID="ltTeacherCount3" runat="server"></asp:Literal>名） <a href="/TeacherList.aspx">更多</a></h3>
    <ul><asp:Literal ID="ltTeachList3" runat="server"></asp:Literal></ul>
    <h3>最新学员订单（共<asp:Literal ID="ltTeacherCount2" runat="server"></asp:Literal>条） <a href="/StudentList.aspx">更多</a></h3>
    <ul><asp:Literal ID="ltTeachList2" runat="server"></asp:Literal></ul>
    <h3>明星教员</h3>
    <ul><asp:Literal ID="ltStarTeacherList" runat="server"></asp:Literal></ul>
    <h3>艺术教员</h3>
    <ul><asp:Literal ID="ltTeacherMusic" runat="server"></asp:Literal></ul>
    <h3>家教资讯 <a href="/NewsList.aspx">更多</a></h3>
    <ul><asp:Literal ID="ltNews" runat="server"></asp:Literal></ul>
    <h3>常见问题</h3>
    <ul><asp:Literal ID="ltNewsZhuYi" runat="server"></asp:Literal></ul>
</div>
