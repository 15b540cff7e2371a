<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="MessagesSend.aspx.cs" Inherits="Web.Member.MessagesSend" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="/js/member.js"></script>
    <h3>站内信 - 发件箱</h3>
    <p><a href="MessagesRecevi.aspx">收件箱</a> | <a href="MessagesSend.aspx">发件箱</a></p>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>状态</th><th>主题</th><th>发件人</th><th>时间</th><th>删除</th></tr>
        <asp:Literal ID="ltMessages" runat="server" />
    </table>
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" Enabled="false" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" Enabled="false" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" Enabled="false" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" Enabled="false" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
</asp:Content>
