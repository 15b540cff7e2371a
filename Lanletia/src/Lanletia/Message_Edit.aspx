<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Edit.aspx.cs" Inherits="Lanletia.Message_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改站内信</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>主题：</td><td><asp:TextBox ID="txtSubject" runat="server" Width="400" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSubject" ErrorMessage="主题不能为空" /></td></tr>
            <tr><td>发件人：</td><td><asp:Literal ID="ltSender" runat="server" /></td></tr>
            <tr><td>收件人：</td><td><asp:Literal ID="ltReceiver" runat="server" /></td></tr>
            <tr><td>内容：</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="10" Columns="70" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtBody" ErrorMessage="内容不能为空" /></td></tr>
            <tr><td>状态：</td><td><asp:DropDownList ID="ddlState" runat="server" /></td></tr>
            <tr><td>发送时间：</td><td><asp:TextBox ID="txtCreateDate" runat="server" /></td></tr>
            <tr><td>修改时间：</td><td><asp:TextBox ID="txtLastModified" runat="server" /></td></tr>
            <tr><td>已删除：</td><td><asp:CheckBox ID="chxIsDel" runat="server" /></td></tr>
            <tr><td>系统信息：</td><td><asp:CheckBox ID="chxIsSystem" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" CausesValidation="false" />
                <a href="Message_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
