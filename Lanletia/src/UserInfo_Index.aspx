<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo_Index.aspx.cs" Inherits="Lanletia_UserInfo_Index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>教员列表</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            用户名：<asp:TextBox ID="txtUserName" runat="server" />
            注册日期：<input type="text" id="inputStartDate" runat="server" size="10" /> 至 <input type="text" id="inputEndDate" runat="server" size="10" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <a href="UserInfo_Add.aspx">添加教员</a>
        </div>
        <asp:DataList ID="dlUserInfoList" runat="server" Width="100%">
            <HeaderTemplate>序列号 | 用户名 | 真实姓名 | 邮箱 | 注册时间 | 状态 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("SarialNumber") %> |
                <%# GetUrl(Eval("UserName"), Eval("ID")) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RealName"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Email"))) %> |
                <%# Eval("RegisterDate") %> |
                <%# GetIsPausedLoginName(Eval("IsPausedLogin")) %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <a href="UserInfo_Edit.aspx?id=<%# Eval("ID") %>">修改</a>
                <a href="UserTeacherInfo_Edit.aspx?id=<%# Eval("ID") %>">简历</a>
                <a href="UserInfo_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
                <%# AddTecharURL(Convert.ToString(Eval("ID"))) %>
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
