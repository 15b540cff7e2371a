<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="MyOrderApplication.aspx.cs" Inherits="Web.SMember.MyOrderApplication" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript" src="/js/member.js"></script>
    <h3>订单 <asp:Literal ID="ltOrderID" runat="server" /> 的教员申请</h3>
    <p><a href="MyOrders.aspx">返回我的订单</a></p>
    <a name="rhis"></a>
    <asp:Literal ID="ltContent" runat="server" />
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" Enabled="false" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" Enabled="false" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" Enabled="false" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" Enabled="false" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
</asp:Content>
