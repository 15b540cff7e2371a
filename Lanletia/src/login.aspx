<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="Lanletia_Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>后台登录</title>
</head>
<body>
    <form id="admininfo" runat="server">
        <input type="hidden" name="flag" value="admin_login" />
        <p>用户名：<input type="text" name="admin_user" /></p>
        <p>密　码：<input type="password" name="admin_pass" /></p>
        <p>验证码：<asp:TextBox ID="txtValidCode" runat="server" MaxLength="4" Width="60" />
            <asp:Image ID="imgValidCode" runat="server" ImageUrl="Lanletia/gif.aspx" AlternateText="验证码" ToolTip="看不清，换一张" onclick="this.src='Lanletia/gif.aspx?'+Math.random();" />
            <asp:RequiredFieldValidator ID="rfvValidCode" runat="server" ControlToValidate="txtValidCode" ErrorMessage="请输入验证码" Display="Dynamic" /></p>
        <p><input type="submit" value="登录" /></p>
    </form>
</body>
</html>
