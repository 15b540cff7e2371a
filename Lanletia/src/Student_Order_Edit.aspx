<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student_Order_Edit.aspx.cs" Inherits="Lanletia_Student_Order_Edit" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改订单</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>创建时间：</td><td><asp:TextBox ID="txtCreateTime" runat="server" /></td></tr>
            <tr><td>省市：</td><td>
                <asp:DropDownList ID="ddlProvince" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">请选择省份</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">请选择城市</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>学员用户名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>年级：</td><td><asp:DropDownList ID="ddlGrade" runat="server" /></td></tr>
            <tr><td>联系电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>求教学科：</td><td><asp:TextBox ID="txtScience" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>其它要求：</td><td><asp:TextBox ID="txtOthers" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
            <tr><td>报酬：</td><td><asp:TextBox ID="txtPrice" runat="server" /></td></tr>
            <tr><td>真实：</td><td><asp:CheckBox ID="cbxIsReal" runat="server" Text="信息真实" /></td></tr>
            <tr><td>订单状态：</td><td><asp:DropDownList ID="ddlOrderState" runat="server" /></td></tr>
            <tr><td>截止日期：</td><td><asp:TextBox ID="txtCloseDate" runat="server" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" Text="已删除" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="Student_Order_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
