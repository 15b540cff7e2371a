<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tab.aspx.cs" Inherits="Lanletia_tab" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>管理后台默认页面</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1" cellpadding="4" cellspacing="0">
            <tr><th></th><th>今日</th><th>总数</th></tr>
            <tr><td>教员</td><td id="tdTeacherToday"><asp:Literal ID="ltRegisterTeacherNumber" runat="server" /></td><td id="tdTeacherCount"><asp:Literal ID="ltTeacherCount" runat="server" /></td></tr>
            <tr><td>学员</td><td id="tdStudentToday"><asp:Literal ID="ltRegisterStudentNumber" runat="server" /></td><td id="tdStudentCount"><asp:Literal ID="ltStudentCount" runat="server" /></td></tr>
            <tr><td>订单</td><td id="tdOrderToday"><asp:Literal ID="ltStudentOrderNumber" runat="server" /></td><td id="tdOrderCount"><asp:Literal ID="ltStudentOrderCount" runat="server" /></td></tr>
            <tr><td>新闻</td><td id="tdNewsToday"><asp:Literal ID="lbDayNewsCountNum" runat="server" /></td><td id="tdNewsCount"><asp:Literal ID="lbCountNewsNum" runat="server" /></td></tr>
        </table>
        <asp:Literal ID="SystemAdminLoginLog" runat="server" />
    </form>
</body>
</html>
