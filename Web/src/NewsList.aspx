<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsList.aspx.cs" Inherits="Web.NewsList" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Right2.ascx" TagName="Right2" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>新闻资讯</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <h3>新闻资讯</h3>
        <ul>
            <asp:Literal ID="ltNewsList" runat="server" />
        </ul>
        <div>
            共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
            <asp:LinkButton ID="lnkbtnFirstPage" runat="server" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnUpPage" runat="server" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnNextPage" runat="server" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnLastPage" runat="server" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
            转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
        </div>
    </div>
    <uc:Right2 ID="Right" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
