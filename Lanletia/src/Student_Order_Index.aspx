<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student_Order_Index.aspx.cs" Inherits="Lanletia_Student_Order_Index" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>学员订单列表</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            省份：<asp:DropDownList ID="ddlProvince" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">全部省份</asp:ListItem></asp:DropDownList>
            城市：<asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">全部城市</asp:ListItem></asp:DropDownList>
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <a href="Student_Order_Add.aspx">添加订单</a>
            <a href="Lanletia/StudentAndOrder_Add.aspx">添加学员和订单</a>
        </div>
        <asp:DataList ID="DL_Student_Order_List" runat="server" Width="100%">
            <HeaderTemplate>订单号 | 学员 | 年级 | 科目 | 电话 | 报酬 | 状态 | 创建时间 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# GetUrl(Eval("OrderID"), Eval("OrderID")) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("UserName"))) %> |
                <%# Eval("Grade") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Science"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Tel"))) %> |
                <%# Eval("Price") %> |
                <%# GetOrderStateName(Eval("OrderState")) %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <%# Eval("CreateDate") %> |
                <a href="Student_Order_Edit.aspx?id=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ID"))) %>">修改</a>
                <a href="Lanletia/StudentAndOrder_Add.aspx?id=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ID"))) %>">修改学员和订单</a>
                <a href="Student_Order_Del.aspx?id=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ID"))) %>" onclick="return confirm('确定删除吗？');">删除</a>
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
