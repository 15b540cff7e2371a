<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="MyOrders.aspx.cs" Inherits="Web.SMember.MyOrders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="/js/member.js"></script>
    <h3>我的订单</h3>
    <p><a href="CommitOrders.aspx">发布家教订单</a></p>
    <ul>
        <li id="li_1" runat="server"><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">全部订单</asp:LinkButton></li>
        <li id="li_2" runat="server"><asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click">进行中</asp:LinkButton></li>
        <li id="li_3" runat="server"><asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click">已成功</asp:LinkButton></li>
        <li id="li_4" runat="server"><asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click">已关闭</asp:LinkButton></li>
    </ul>
    <asp:Literal ID="LtOrderCount" runat="server" />
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" Enabled="false" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" Enabled="false" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" Enabled="false" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" Enabled="false" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
</asp:Content>
