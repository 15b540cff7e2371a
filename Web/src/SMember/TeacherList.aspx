<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="TeacherList.aspx.cs" Inherits="Web.SMember.TeacherList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>教员列表</h3>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>教员编号</th><th>用户名</th><th>性别</th><th>学历</th><th>专业</th><th>注册时间</th></tr>
        <asp:Repeater ID="rptTeacherList" runat="server">
            <ItemTemplate>
                <tr>
                    <td><a href="/TeacherDetail.aspx?SNo=<%# Eval("SarialNumber") %>" target="_blank"><%# Eval("SarialNumber") %></a></td>
                    <td><%# Eval("UserName") %></td>
                    <td><%# GetGenderName(Eval("Gender")) %></td>
                    <td><%# Eval("EducationDegree") %></td>
                    <td><%# Eval("Profession") %></td>
                    <td><%# Eval("RegisterDate") %></td>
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
