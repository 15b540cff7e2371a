<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Send_Mail_Index.aspx.cs" Inherits="Lanletia_Send_Mail_Index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>预约列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div><a href="Send_Mail_Add.aspx">添加预约</a></div>
        <asp:DataList ID="DL_Send_Mail_List" runat="server" Width="100%">
            <HeaderTemplate>时间 | 教员编号 | 姓名 | 性别 | 邮箱 | 电话 | 手机 | 地址 | 状态 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("CreateDate") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("ReciveTeacherSarialNumber"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("UserName"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Gender"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("UserEmail"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Tel"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Phone"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Address"))) %> |
                <%# (bool)Eval("IsRead") ? "已读" : "未读" %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <a href="Send_Mail_Edit.aspx?id=<%# Eval("ID") %>">修改</a>
                <a href="Send_Mail_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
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
