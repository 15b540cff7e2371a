<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StudentRegister.aspx.cs" Inherits="Web.StudentRegister" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>学员注册</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <h3>学员注册</h3>
        <a href="/Default.aspx">返回首页</a> | 已有帐号？<a href="<%= Server.HtmlEncode(LoginUrl) %>">登录</a>
        <table>
            <tr><td>用户名：</td><td><input type="text" id="UserName" name="UserName" maxlength="20" onblur="StudentRegister_Exists(this, 'IsExistsUserName', 'UserName', 'UserNameTip', '用户名已存在');" /> * <span id="UserNameTip"></span></td></tr>
            <tr><td>密码：</td><td><input type="password" id="Password" name="Password" maxlength="25" /> *</td></tr>
            <tr><td>确认密码：</td><td><input type="password" id="Password2" name="Password2" maxlength="25" /> *</td></tr>
            <tr><td>真实姓名：</td><td><input type="text" id="RealName" name="RealName" maxlength="20" /> *</td></tr>
            <tr><td>Email：</td><td><input type="text" id="Email" name="Email" maxlength="50" onblur="StudentRegister_Exists(this, 'IsExistsEmail', 'Email', 'EmailTip', '该Email已被注册');" /> * <span id="EmailTip"></span></td></tr>
            <tr><td>性别：</td><td><input type="radio" id="Gender1" name="Gender" value="true" checked="checked" /><label for="Gender1">男</label> <input type="radio" id="Gender2" name="Gender" value="false" /><label for="Gender2">女</label></td></tr>
            <tr><td>身份：</td><td><asp:RadioButtonList ID="rbStudentType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList></td></tr>
            <tr><td>地址：</td><td><input type="text" id="Address" name="Address" maxlength="200" /></td></tr>
            <tr><td>手机：</td><td><input type="text" id="PhoneNumber" name="PhoneNumber" maxlength="20" /></td></tr>
            <tr><td>电话：</td><td><input type="text" id="TelePhoneNumber" name="TelePhoneNumber" maxlength="20" /></td></tr>
            <tr><td>邮编：</td><td><input type="text" id="Postcode" name="Postcode" maxlength="10" /></td></tr>
            <tr><td>QQ：</td><td><input type="text" id="QQNumber" name="QQNumber" maxlength="20" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="cbIsPublic" runat="server" Text="公开我的联系方式" /></td></tr>
            <tr><td></td><td><input type="button" id="Button1" runat="server" value="注册" onclick="if (!StudentRegister_Check()) return false;" onserverclick="Button1_ServerClick" /></td></tr>
        </table>
    </div>
    <script type="text/javascript">
    function StudentRegister_Check() {
        var f = function (id) { return document.getElementById(id).value.replace(/^\s+|\s+$/g, ''); };
        if (f('UserName') == '') { alert('请填写用户名'); return false; }
        if (f('Password') == '') { alert('请填写密码'); return false; }
        if (f('Password') != f('Password2')) { alert('两次输入的密码不一致'); return false; }
        if (f('RealName') == '') { alert('请填写真实姓名'); return false; }
        if (f('Email') == '') { alert('请填写Email'); return false; }
        return true;
    }
    function StudentRegister_Exists(input, page, field, tipId, message) {
        var tip = document.getElementById(tipId);
        tip.innerHTML = '';
        if (input.value == '') {
            return;
        }
        var x = new XMLHttpRequest();
        x.open('GET', '/Ajax/' + page + '.aspx?' + field + '=' + encodeURIComponent(input.value) + '&t=' + new Date().getTime(), true);
        x.onreadystatechange = function () {
            if (x.readyState == 4 && x.status == 200) {
                tip.innerHTML = x.responseText.replace(/^\s+|\s+$/g, '') == 'OK' ? '' : message;
            }
        };
        x.send(null);
    }
    </script>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
