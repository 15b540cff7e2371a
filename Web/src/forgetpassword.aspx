<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="forgetpassword.aspx.cs" Inherits="Web.forgetpassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>找回密码</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>找回密码</h3>
    <asp:Panel ID="Panel1" runat="server">
        <p>请设置新密码（6-25位）：</p>
        <p>新密码：<input type="password" id="pwd1" runat="server" maxlength="25" /></p>
        <p>确认密码：<input type="password" id="pwd2" runat="server" maxlength="25" /></p>
        <p><input type="submit" id="Submit1" runat="server" value="修改密码" onserverclick="Submit1_ServerClick" /></p>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <p>请输入您的用户名，我们会把找回密码的链接发到您注册时填写的邮箱。</p>
        <p>用户名：<input type="text" id="userName" runat="server" /></p>
        <p><input type="submit" id="Submit2" runat="server" value="发送邮件" onserverclick="Submit2_ServerClick" /></p>
    </asp:Panel>
    <asp:Panel ID="Panel3" runat="server">
        <p>找回密码的邮件已发送，请查收邮件并点击其中的链接设置新密码（24小时内有效）。</p>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server">
        <p style="color:red;"><asp:Literal ID="lterror" runat="server" /></p>
        <p><a href="/forgetpassword.aspx">重新找回</a></p>
    </asp:Panel>
    <p><a href="/Login.aspx">登录</a> | <a href="/Default.aspx">首页</a></p>
    </form>
</body>
</html>
