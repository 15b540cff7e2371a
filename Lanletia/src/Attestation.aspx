<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Attestation.aspx.cs" Inherits="Lanletia_Attestation" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>认证审核</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            认证状态：<asp:DropDownList ID="DropDownList1" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        </div>
        <asp:DataList ID="DL_Attestation_List" runat="server" Width="100%">
            <HeaderTemplate>用户名 | 真实姓名 | 证件号码 | 证件照片 | 认证状态 | 提交时间 | 操作</HeaderTemplate>
            <ItemTemplate>
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("UserName"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RealName"))) %> |
                <%# HttpUtility.HtmlEncode(Convert.ToString(Eval("IDCardNumber"))) %> |
                <a href="<%# HttpUtility.HtmlAttributeEncode(GetUrl(Eval("IDCardPhoto"))) %>" target="_blank">查看</a> |
                <%# GetAttestationStateName(Eval("AttestationState")) %> |
                <%# Eval("AttestationStateCommitDateTime") %> |
                <a href="Lanletia/Attestation_Set.aspx?ID=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("ID"))) %>" target="_blank" onclick="window.open(this.href,'Attestation_Set','width=700,height=600,scrollbars=yes');return false;">审核</a>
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
