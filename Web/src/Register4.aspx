<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register4.aspx.cs" Inherits="Web.Register4" EnableEventValidation="false" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/RegisterRight.ascx" TagName="RegisterRight" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员注册 - 家教信息</title>
    <script type="text/javascript">
        function R4Move(from, to, add) {
            var f = document.getElementById(from), t = document.getElementById(to);
            for (var i = f.options.length - 1; i >= 0; i--) {
                var o = f.options[i];
                if (o.selected) {
                    if (add) { t.options[t.options.length] = new Option(o.text, o.value); }
                    else { f.remove(i); }
                }
            }
            R4Fill();
        }
        function R4Fill() {
            var s = document.getElementById('lbCanTeachScience2'), a = document.getElementById('lbCanTeachAddress2');
            var sv = '', av = '';
            for (var i = 0; i < s.options.length; i++) { s.options[i].selected = false; sv += s.options[i].value + ','; }
            for (var j = 0; j < a.options.length; j++) { a.options[j].selected = false; av += a.options[j].text + ','; }
            document.querySelector('input[type=hidden][name=CanTeachScience]').value = sv;
            document.querySelector('input[type=hidden][name=CanTeachAddress]').value = av;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="R4Fill(); document.querySelector('input[type=text][name=CanTeachScience]').disabled = true;">
    <input type="hidden" id="CanTeachScience" runat="server" />
    <input type="hidden" id="CanTeachAddress" runat="server" />
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>教员注册：填写家教信息</h3>
    <table>
        <tr><td>可教授科目：</td><td>
            <asp:ListBox ID="lbCanTeachScience" runat="server" SelectionMode="Multiple" Rows="8" />
            <input type="button" value="添加 &gt;&gt;" onclick="R4Move('lbCanTeachScience','lbCanTeachScience2',true);" />
            <input type="button" value="&lt;&lt; 删除" onclick="R4Move('lbCanTeachScience2','lbCanTeachScience2',false);" />
            <asp:ListBox ID="lbCanTeachScience2" runat="server" SelectionMode="Multiple" Rows="8" /> *（1-15个）</td></tr>
        <tr><td>其它科目：</td><td><input type="text" id="OthersTeachScience" runat="server" maxlength="100" /></td></tr>
        <tr><td>所获证书：</td><td><textarea id="Certification" runat="server" rows="4" cols="50"></textarea> *</td></tr>
        <tr><td>自我描述：</td><td><textarea id="OnselfDescription" runat="server" rows="4" cols="50"></textarea> *</td></tr>
        <tr><td>可授课区域：</td><td>
            <asp:ListBox ID="lbCanTeachAddress" runat="server" SelectionMode="Multiple" Rows="8" />
            <input type="button" value="添加 &gt;&gt;" onclick="R4Move('lbCanTeachAddress','lbCanTeachAddress2',true);" />
            <input type="button" value="&lt;&lt; 删除" onclick="R4Move('lbCanTeachAddress2','lbCanTeachAddress2',false);" />
            <asp:ListBox ID="lbCanTeachAddress2" runat="server" SelectionMode="Multiple" Rows="8" /> *（1-18个）</td></tr>
        <tr><td>详细授课地址：</td><td><textarea id="CanTeachDetailsAddress" runat="server" rows="3" cols="50"></textarea></td></tr>
        <tr><td>家教经历：</td><td><textarea id="TeachResume" runat="server" rows="4" cols="50"></textarea></td></tr>
        <tr><td>辅导方式：</td><td><asp:CheckBoxList ID="cblCanTeachType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> *</td></tr>
        <tr><td>薪水要求：</td><td><textarea id="AskForMoney" runat="server" rows="2" cols="50"></textarea></td></tr>
        <tr><td>简历状态：</td><td><asp:RadioButtonList ID="rblResumeStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /> *</td></tr>
        <tr><td>从何处得知本站：</td><td><asp:DropDownList ID="ddlWhereFrom" runat="server" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="R4Submit" runat="server" AlternateText="完成注册" OnClick="R4Submit_Click" /></td></tr>
    </table>
    <uc:RegisterRight ID="RegRight" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
