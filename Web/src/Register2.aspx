<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register2.aspx.cs" Inherits="Web.Register2" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/RegisterRight.ascx" TagName="RegisterRight" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员注册</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <h3>教员注册（第一步）</h3>
        <table>
            <tr><td>用户名：</td><td><input type="text" id="UserName" runat="server" maxlength="20" onblur="Register2_CheckUserName(this);" /> <span id="UserNameTip"></span></td></tr>
            <tr><td>密码：</td><td><input type="password" id="LoginPassword" runat="server" maxlength="25" /></td></tr>
            <tr><td>确认密码：</td><td><input type="password" id="LoginPassword2" runat="server" maxlength="25" /></td></tr>
            <tr><td>身份：</td><td>
                <asp:RadioButtonList ID="rbnUserStanding" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1" Selected="True">名校大学生</asp:ListItem>
                    <asp:ListItem Value="2">专业教师</asp:ListItem>
                    <asp:ListItem Value="3">海归外籍人士</asp:ListItem>
                    <asp:ListItem Value="4">专业人士其它</asp:ListItem>
                </asp:RadioButtonList>
            </td></tr>
            <tr><td></td><td><input type="image" id="submitbtnR2" runat="server" alt="下一步" onserverclick="Image1_ServerClick" /></td></tr>
        </table>
    </div>
    <script type="text/javascript">
    function Register2_CheckUserName(input) {
        var tip = document.getElementById('UserNameTip');
        tip.innerHTML = '';
        if (input.value == '') {
            return;
        }
        var x = new XMLHttpRequest();
        x.open('GET', '/Ajax/IsExistsUserName.aspx?UserName=' + encodeURIComponent(input.value) + '&t=' + new Date().getTime(), true);
        x.onreadystatechange = function () {
            if (x.readyState == 4 && x.status == 200) {
                tip.innerHTML = x.responseText.replace(/^\s+|\s+$/g, '') == 'OK' ? '可以注册' : '用户名已存在';
            }
        };
        x.send(null);
    }
    </script>
    <uc:RegisterRight ID="RegRight" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
