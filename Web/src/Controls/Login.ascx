<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Login.ascx.cs" Inherits="Web.Controls.Login" %>
<div>
    <h3>会员登录</h3>
    <div id="LoginBox_Form">
        用户名：<input type="text" id="LoginBox_UserName" /><br />
        密　码：<input type="password" id="LoginBox_Password" /><br />
        <input type="button" id="loginButton" runat="server" value="登录" onclick="return LoginBox_Login();" />
        <a href="/forgetpassword.aspx">忘记密码</a><br />
        <a href="/Register1.aspx">教员注册</a> | <a href="/StudentRegister.aspx">学员注册</a>
    </div>
    <div id="LoginBox_Info" style="display:none"></div>
</div>
<script type="text/javascript">
function LoginBox_Get(query, done, body) {
    var x = new XMLHttpRequest();
    x.open(body ? 'POST' : 'GET', '/Ajax/Login.aspx?' + query + '&t=' + new Date().getTime(), true);
    if (body) x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.status == 200) {
            done(x.responseText.replace(/^\s+|\s+$/g, ''));
        }
    };
    x.send(body || null);
}
function LoginBox_Html(s) {
    return s.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
}
function LoginBox_Show(text) {
    var p = text.split('|');
    if (p.length < 4 || p[1] != '登录成功') {
        return false;
    }
    var url = p[2] == 'Teacher' ? '/Member/default.aspx' : '/SMember/default.aspx';
    document.getElementById('LoginBox_Form').style.display = 'none';
    var info = document.getElementById('LoginBox_Info');
    info.innerHTML = '欢迎您，' + LoginBox_Html(p[0]) + '（' + (p[2] == 'Teacher' ? '教员' : '学员') + '）<br />'
        + '<a href="' + url + '">进入会员中心</a>（未读站内信 ' + LoginBox_Html(p[3]) + '）<br />'
        + '<a href="/LoginOut.aspx">退出</a>';
    info.style.display = 'block';
    return true;
}
function LoginBox_Login() {
    var name = document.getElementById('LoginBox_UserName').value;
    var pwd = document.getElementById('LoginBox_Password').value;
    LoginBox_Get('', function (text) {
        if (!LoginBox_Show(text)) {
            alert(text);
        }
    }, 'UserName=' + encodeURIComponent(name) + '&LoginPassword=' + encodeURIComponent(pwd) + '&MemberType=');
    return false;
}
LoginBox_Get('CheckLogin=1', LoginBox_Show);
</script>
