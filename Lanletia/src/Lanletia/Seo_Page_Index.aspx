<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Seo_Page_Index.aspx.cs" Inherits="Lanletia.Seo_Page_Index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>SEO设置列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div><a href="Seo_Page_Edit.aspx">添加SEO设置</a></div>
        <asp:DataList ID="DL_SEO_List" runat="server" Width="100%">
            <HeaderTemplate>ID | 页面 | 标题 | 关键字 | 描述 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("ID") %> |
                <%# GetUrl(Eval("PageUrl")) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Title"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("KeyWords"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Description"))) %> |
                <a href="Seo_Page_Edit.aspx?ID=<%# Eval("ID") %>">修改</a>
                <a href="Seo_Page_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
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
