<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="T_MySuccessOrders.aspx.cs" Inherits="Web.Member.MySuccesOrders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>成功订单</h3>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>订单编号</th><th>学员</th><th>年级</th><th>科目</th><th>报酬</th><th>地址</th><th>发布时间</th><th>状态</th></tr>
        <asp:Repeater ID="rptStudentOrders" runat="server">
            <ItemTemplate>
                <tr>
                    <td><a href="/StudentOrderDetail.aspx?OrderID=<%# Eval("OrderID") %>" target="_blank"><%# Eval("OrderID") %></a></td>
                    <td><%# Eval("UserName") %></td>
                    <td><%# Eval("Grade") %></td>
                    <td><%# Eval("Science") %></td>
                    <td><%# Eval("Price") %></td>
                    <td><%# Eval("Address") %></td>
                    <td><%# Eval("CreateDate") %></td>
                    <td><%# GetOrderState(Eval("OrderState")) %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 条，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" Enabled="false" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" Enabled="false" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" Enabled="false" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" Enabled="false" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
</asp:Content>
