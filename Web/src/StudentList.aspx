<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StudentList.aspx.cs" Inherits="Web.StudentList" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>学员订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <a href="/SMember/CommitOrders.aspx">发布家教订单</a>
    </div>
    <div>
        每页：
        <asp:ImageButton ID="ImageButton_20" runat="server" AlternateText="20" OnClick="ImageButton_20_Click" />
        <asp:ImageButton ID="ImageButton_40" runat="server" AlternateText="40" OnClick="ImageButton_40_Click" />
        <asp:ImageButton ID="ImageButton_80" runat="server" AlternateText="80" OnClick="ImageButton_80_Click" />
        排序：
        <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
            <asp:ListItem Value="order by S.RefreshTime desc, S.CreateDate desc">按刷新时间</asp:ListItem>
            <asp:ListItem Value="order by S.CreateDate desc">按发布时间</asp:ListItem>
            <asp:ListItem Value="order by S.Price desc">按报酬</asp:ListItem>
        </asp:DropDownList>
        第 <asp:Label ID="lblCurrentPage1" runat="server" />/<asp:Label ID="lblPageInfo1" runat="server" /> 页
        <asp:ImageButton ID="FontPage" runat="server" AlternateText="上一页" OnClick="FontPage_Click" />
        <asp:ImageButton ID="NextPage" runat="server" AlternateText="下一页" OnClick="NextPage_Click" />
    </div>
    <div>
        <asp:Literal ID="ltTeacherListTitle" runat="server" />
        <asp:Literal ID="RepeaterTeacherList" runat="server" />
    </div>
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 个订单，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
