<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Promotion_Index.aspx.cs" Inherits="Lanletia_Promotion_Index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>推广链接列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div><a href="Promotion_Edit.aspx">添加推广链接</a></div>
        <asp:DataList ID="DL_Promotion_List" runat="server" Width="100%">
            <HeaderTemplate>ID | 推广链接 | 访问量 | 备注 | 创建时间 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("ID") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("PromotionUrl"))) %> |
                <%# Eval("PV") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Notes"))) %> |
                <%# Eval("CreateDate") %> |
                <a href="Promotion_Edit.aspx?id=<%# Eval("ID") %>&amp;flag=edit">修改</a>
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
