<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register3.aspx.cs" Inherits="Web.Register3" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/RegisterRight.ascx" TagName="RegisterRight" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员注册 - 基本资料</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <h3>教员注册：填写基本资料</h3>
    <input type="hidden" id="UserStandin" runat="server" />
    <table>
        <tr><td>真实姓名：</td><td><input type="text" id="RealName" runat="server" maxlength="20" /> *</td></tr>
        <tr><td>性别：</td><td>
            <asp:RadioButtonList ID="RbnGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">男</asp:ListItem>
                <asp:ListItem Value="0">女</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>出生年份：</td><td>
            <select id="Birthday" runat="server">
                <option value="">-请选择-</option>
                <option value="2008">2008</option>
                <option value="2007">2007</option>
                <option value="2006">2006</option>
                <option value="2005">2005</option>
                <option value="2004">2004</option>
                <option value="2003">2003</option>
                <option value="2002">2002</option>
                <option value="2001">2001</option>
                <option value="2000">2000</option>
                <option value="1999">1999</option>
                <option value="1998">1998</option>
                <option value="1997">1997</option>
                <option value="1996">1996</option>
                <option value="1995">1995</option>
                <option value="1994">1994</option>
                <option value="1993">1993</option>
                <option value="1992">1992</option>
                <option value="1991">1991</option>
                <option value="1990">1990</option>
                <option value="1989">1989</option>
                <option value="1988">1988</option>
                <option value="1987">1987</option>
                <option value="1986">1986</option>
                <option value="1985">1985</option>
                <option value="1984">1984</option>
                <option value="1983">1983</option>
                <option value="1982">1982</option>
                <option value="1981">1981</option>
                <option value="1980">1980</option>
                <option value="1979">1979</option>
                <option value="1978">1978</option>
                <option value="1977">1977</option>
                <option value="1976">1976</option>
                <option value="1975">1975</option>
                <option value="1974">1974</option>
                <option value="1973">1973</option>
                <option value="1972">1972</option>
                <option value="1971">1971</option>
                <option value="1970">1970</option>
                <option value="1969">1969</option>
                <option value="1968">1968</option>
                <option value="1967">1967</option>
                <option value="1966">1966</option>
                <option value="1965">1965</option>
                <option value="1964">1964</option>
                <option value="1963">1963</option>
                <option value="1962">1962</option>
                <option value="1961">1961</option>
                <option value="1960">1960</option>
                <option value="1959">1959</option>
                <option value="1958">1958</option>
                <option value="1957">1957</option>
                <option value="1956">1956</option>
                <option value="1955">1955</option>
                <option value="1954">1954</option>
                <option value="1953">1953</option>
                <option value="1952">1952</option>
                <option value="1951">1951</option>
                <option value="1950">1950</option>
                <option value="1949">1949</option>
                <option value="1948">1948</option>
                <option value="1947">1947</option>
                <option value="1946">1946</option>
                <option value="1945">1945</option>
                <option value="1944">1944</option>
                <option value="1943">1943</option>
                <option value="1942">1942</option>
                <option value="1941">1941</option>
                <option value="1940">1940</option>
            </select> *</td></tr>
        <tr><td>专业：</td><td><input type="text" id="Profession" runat="server" maxlength="50" /> *</td></tr>
        <tr><td>目前学历：</td><td><asp:DropDownList ID="ddlEducationDegree" runat="server" /> *</td></tr>
        <tr><td>身份证/护照：</td><td><input type="text" id="IDCardNumber" runat="server" maxlength="30" /> *</td></tr>
        <tr><td>籍贯：</td><td><asp:DropDownList ID="ddlProvince" runat="server"><asp:ListItem Value="0">-请选择省份-</asp:ListItem></asp:DropDownList> *</td></tr>
    </table>
    <div id="standing1" runat="server">目前身份：<asp:DropDownList ID="ddlStanding" runat="server" /> *</div>
    <div id="standing2" runat="server">目前身份：<asp:TextBox ID="txtStanding" runat="server" MaxLength="50" /> *</div>
    <table>
        <tr><td>毕业/就读学校：</td><td><asp:DropDownList ID="ddlSchool" runat="server" /> 或填写：<input type="text" id="AddSchool" runat="server" maxlength="50" /></td></tr>
    </table>
    <div id="teacherSee" runat="server">
        <table>
            <tr><td>职称：</td><td><asp:DropDownList ID="ddlProfessionalTitle" runat="server" /> *</td></tr>
            <tr><td>最后任职学校：</td><td><asp:TextBox ID="txtLastServiceSchool" runat="server" MaxLength="50" /> *</td></tr>
            <tr><td>教龄：</td><td>
                <select id="selTeachingAge" runat="server">
                    <option value="">-请选择-</option>
                    <option value="1">1年</option>
                    <option value="2">2年</option>
                    <option value="3">3年</option>
                    <option value="4">4年</option>
                    <option value="5">5年</option>
                    <option value="6">6年</option>
                    <option value="7">7年</option>
                    <option value="8">8年</option>
                    <option value="9">9年</option>
                    <option value="10">10年</option>
                    <option value="11">11年</option>
                    <option value="12">12年</option>
                    <option value="13">13年</option>
                    <option value="14">14年</option>
                    <option value="15">15年</option>
                    <option value="16">16年</option>
                    <option value="17">17年</option>
                    <option value="18">18年</option>
                    <option value="19">19年</option>
                    <option value="20">20年</option>
                    <option value="21">21年</option>
                    <option value="22">22年</option>
                    <option value="23">23年</option>
                    <option value="24">24年</option>
                    <option value="25">25年</option>
                    <option value="26">26年</option>
                    <option value="27">27年</option>
                    <option value="28">28年</option>
                    <option value="29">29年</option>
                    <option value="30">30年</option>
                    <option value="31">31年</option>
                    <option value="32">32年</option>
                    <option value="33">33年</option>
                    <option value="34">34年</option>
                    <option value="35">35年</option>
                    <option value="36">36年</option>
                    <option value="37">37年</option>
                    <option value="38">38年</option>
                    <option value="39">39年</option>
                    <option value="40">40年</option>
                </select> *</td></tr>
            <tr><td>任教学科：</td><td>
                <select id="selTeachScience" runat="server">
                    <option value="0">-请选择-</option>
                    <option value="语文">语文</option>
                    <option value="数学">数学</option>
                    <option value="英语">英语</option>
                    <option value="物理">物理</option>
                    <option value="化学">化学</option>
                    <option value="生物">生物</option>
                    <option value="政治">政治</option>
                    <option value="历史">历史</option>
                    <option value="地理">地理</option>
                    <option value="音乐">音乐</option>
                    <option value="美术">美术</option>
                    <option value="体育">体育</option>
                    <option value="计算机">计算机</option>
                    <option value="其它">其它</option>
                </select> *</td></tr>
            <tr><td>任职学校类型：</td><td><asp:DropDownList ID="ddlTeachSchoolType" runat="server" /> *</td></tr>
        </table>
    </div>
    <table>
        <tr><td>住所：</td><td><input type="text" id="LiveAddress" runat="server" maxlength="100" /> *</td></tr>
        <tr><td>手机：</td><td><input type="text" id="PhoneNumber" runat="server" maxlength="20" /></td></tr>
        <tr><td>电话：</td><td><input type="text" id="TelePhoneNumber" runat="server" maxlength="20" /> *</td></tr>
        <tr><td>QQ：</td><td><input type="text" id="QQNumber" runat="server" maxlength="20" /></td></tr>
        <tr><td>Email：</td><td><input type="text" id="Email" runat="server" maxlength="100" /> *</td></tr>
        <tr><td>通信地址：</td><td><input type="text" id="Address" runat="server" maxlength="100" /> *</td></tr>
        <tr><td>邮编：</td><td><input type="text" id="Postcode" runat="server" maxlength="10" /></td></tr>
        <tr><td></td><td><asp:ImageButton ID="R3Submit" runat="server" AlternateText="下一步" OnClick="R3Submit_Click" /></td></tr>
    </table>
    <uc:RegisterRight ID="RegRight" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
