<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student_Order.aspx.cs" Inherits="Web.Student_Order" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>发布家教订单</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>发布家教订单</h3>
    <table>
        <tr><td>联系人：</td><td><input type="text" name="UserName" /></td></tr>
        <tr><td>电话：</td><td><input type="text" name="Tel" /></td></tr>
        <tr><td>年级：</td><td><input type="text" name="Grade" /></td></tr>
        <tr><td>科目：</td><td><input type="text" name="Science" /></td></tr>
        <tr><td>报酬：</td><td><input type="text" name="Price" /></td></tr>
        <tr><td>地址：</td><td><input type="text" name="Address" /></td></tr>
        <tr><td>其它要求：</td><td><textarea name="Others" rows="4" cols="40"></textarea></td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="提交" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
