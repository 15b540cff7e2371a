<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Standing_Index.aspx.cs" Inherits="Lanletia_Standing_Index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>身份列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            所属身份：<asp:DropDownList ID="ddlUserStanding" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <a href="Standing_Add.aspx">添加身份</a>
        </div>
        <asp:DataList ID="DL_Standing_List" runat="server" Width="100%">
            <HeaderTemplate>ID | 目前身份 | 所属身份 | 排序 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("ID") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("StandingName"))) %> |
                <%# Eval("TeacherStanding") %> |
                <%# Eval("Orders") %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <a href="Standing_Edit.aspx?id=<%# Eval("ID") %>">修改</a>
                <a href="Standing_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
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
