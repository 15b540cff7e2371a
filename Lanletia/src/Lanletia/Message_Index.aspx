<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Index.aspx.cs" Inherits="Lanletia.Message_Index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>站内信列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            发件人：<asp:TextBox ID="Sender" runat="server" />
            收件人：<asp:TextBox ID="Receiver" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        </div>
        <asp:DataList ID="DL_Message_List" runat="server" Width="100%">
            <HeaderTemplate>主题 | 发件人 | 收件人 | 状态 | 发送时间 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Subject"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Sender"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Receiver"))) %> |
                <%# GetStateName(Eval("State")) %> <%# (bool)Eval("IsSystem") ? "系统" : "" %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <%# Eval("CreateDate") %> |
                <a href="Message_Edit.aspx?id=<%# Eval("ID") %>">修改</a>
                <a href="Message_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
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
