<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanTeachAddress_Index.aspx.cs" Inherits="Lanletia_CanTeachAddress_Index" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>授课区域列表</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            省份：<asp:DropDownList ID="ddlProvince" runat="server"><asp:ListItem Value="0">请选择省份</asp:ListItem></asp:DropDownList>
            城市：<asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">请选择城市</asp:ListItem></asp:DropDownList>
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
            <a href="CanTeachAddress_Add.aspx">添加授课区域</a>
        </div>
        <asp:DataList ID="DL_CanTeachAddress_List" runat="server" Width="100%">
            <HeaderTemplate>ID | 区域名称 | 省份 | 城市 | 级别 | 排序 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# Eval("ID") %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("CanTeachAddressName"))) %> |
                <%# AdminUtility.GetProvinceName(Eval("ProvinceID")) %> |
                <%# AdminUtility.GetCityName(Eval("CityID")) %> |
                <%# Eval("Columns") %> |
                <%# Eval("Orders") %> <%# AdminUtility.GetIsDelName(Eval("IsDel")) %> |
                <a href="CanTeachAddress_Edit.aspx?id=<%# Eval("ID") %>">修改</a>
                <a href="CanTeachAddress_Del.aspx?id=<%# Eval("ID") %>" onclick="return confirm('确定删除吗？');">删除</a>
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
