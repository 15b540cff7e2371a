<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Send_Mail_Edit.aspx.cs" Inherits="Lanletia_Send_Mail_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改预约</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>创建时间：</td><td><asp:TextBox ID="txtCreateTime" runat="server" /></td></tr>
            <tr><td>接收教员编号：</td><td><asp:TextBox ID="txtReciveTeacherSarialNumber" runat="server" /></td></tr>
            <tr><td>姓名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>性别：</td><td><asp:RadioButtonList ID="rbtGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="男">男</asp:ListItem>
                <asp:ListItem Value="女">女</asp:ListItem>
            </asp:RadioButtonList></td></tr>
            <tr><td>邮箱：</td><td><asp:TextBox ID="txtUserEmail" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="txtTel" runat="server" /></td></tr>
            <tr><td>手机：</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" Width="400" /></td></tr>
            <tr><td>留言：</td><td><asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
            <tr><td>已读：</td><td><asp:CheckBox ID="cbxIsRead" runat="server" /></td></tr>
            <tr><td>阅读时间：</td><td><asp:TextBox ID="txtReadDate" runat="server" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="Send_Mail_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
