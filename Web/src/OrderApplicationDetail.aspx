<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderApplicationDetail.aspx.cs" Inherits="Web.OrderApplicationDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>申请详情</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>申请详情</h3>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><td>申请编号</td><td><asp:Literal ID="ltSerialNo" runat="server" /></td></tr>
        <tr><td>申请时间</td><td><asp:Literal ID="ltCreateDate" runat="server" /></td></tr>
        <tr><td>订单编号</td><td><asp:Literal ID="ltOrderID" runat="server" /></td></tr>
        <tr><td>教员编号</td><td><asp:Literal ID="ltTeacherSerialNo" runat="server" /></td></tr>
        <tr><td>申请标题</td><td><asp:Literal ID="ltTitle" runat="server" /></td></tr>
        <tr><td>申请内容</td><td><asp:Literal ID="ltContent" runat="server" /></td></tr>
        <tr><td>同意条款</td><td><asp:Literal ID="ltIsAgree" runat="server" /></td></tr>
        <tr id="IMG1" runat="server">
            <td runat="server"></td>
            <td runat="server">
                <input type="submit" id="Submit1" runat="server" value="同意" onserverclick="Submit1_ServerClick" />
                <input type="submit" id="Submit2" runat="server" value="拒绝" onserverclick="Submit2_ServerClick" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
