<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsKeyword_Index.aspx.cs" Inherits="Lanletia_NewsKeyword_index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>新闻关键字</title>
</head>
<body>
    <form id="form1" runat="server">
        <div><a href="NewsKeyword_Edit.aspx">添加关键字</a></div>
        <asp:DataList ID="DL_NewsKeyword_List" runat="server" Width="100%">
            <HeaderTemplate>ID | 关键字 | 链接 | 添加时间 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("ID") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Keyword"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("LinkUrl"))) %> |
                <%# Eval("CreateDate") %> |
                <a href="NewsKeyword_Edit.aspx?id=<%# Eval("ID") %>&amp;flag=edit">修改</a>
                <a href="NewsKeyword_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
            </ItemTemplate>
        </asp:DataList>
        <div>
            共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
            <asp:LinkButton ID="lnkbtnFirstPage" runat="server" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnUpPage" runat="server" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnNextPage" runat="server" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
            <asp:LinkButton ID="lnkbtnLastPage" runat="server" OnClick="lnkbtnLastPage_Click">末页</asp:LinkButton>
            转到第 <asp:TextBox ID="txtJumpTo" runat="server" Width="40" /> 页
            <asp:Button ID="btnGo" runat="server" Text="转到" OnClick="btnGo_Click" />
        </div>
    </form>
</body>
</html>
