<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>会员登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <h3>会员登录</h3>
        身份：<input type="radio" id="UserType_1" name="UserType" value="Teacher" runat="server" /><label for="UserType_1">教员</label>
        <input type="radio" id="UserType_2" name="UserType" value="Student" runat="server" /><label for="UserType_2">学员</label><br />
        用户名：<input type="text" id="UserName" runat="server" /><br />
        密　码：<input type="password" id="UserPassword" runat="server" /><br />
        <input type="submit" id="Button1" runat="server" value="登录" onserverclick="Button1_ServerClick" />
        <input type="button" id="Button2" runat="server" value="注册" onserverclick="Button2_ServerClick" />
        <a href="/forgetpassword.aspx">忘记密码</a> | <a href="/Default.aspx">返回首页</a>
    </div>
    <script type="text/javascript">
        var mt = '<%= mtstring %>';
        var r1 = document.getElementById('UserType_1'), r2 = document.getElementById('UserType_2');
        if (!r1.checked && !r2.checked) {
            (mt == 's' ? r2 : r1).checked = true;
        }
    </script>
    </form>
</body>
</html>
