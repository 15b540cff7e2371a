<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegisterEdit.aspx.cs" Inherits="Web.RegisterEdit" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>完善教员资料</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <div>
        <h3>完善教员资料</h3>
        当前城市：<asp:Literal ID="ltArea" runat="server"></asp:Literal>
        用户名：<asp:Literal ID="ltUserName" runat="server"></asp:Literal>
        <asp:HyperLink ID="HyperLink1" runat="server" Visible="false">查看我的简历</asp:HyperLink>
        | <a href="/Member/T_index.aspx">教员中心</a>
    </div>
    <div>
        <h4>形象照片</h4>
        <img src="<%= PhotoImgUrl %>" width="98" height="112" alt="照片" /><br />
        <input type="file" id="photofile" runat="server" />
        <input type="submit" id="Submit1" runat="server" value="上传照片" onserverclick="Submit1_ServerClick" />
        （不超过200K，gif/jpg/bmp/png格式）
    </div>
    <div>
        <h4>基本资料</h4>
        <table>
            <tr><td>真实姓名：</td><td><input type="text" id="RealName" runat="server" maxlength="20" /></td></tr>
            <tr><td>性别：</td><td>
                <asp:RadioButtonList ID="RbnGender" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1" Selected="True">男</asp:ListItem>
                    <asp:ListItem Value="0">女</asp:ListItem>
                </asp:RadioButtonList>
            </td></tr>
            <tr><td>出生年份：</td><td><select id="Birthday" runat="server">
                <option value="">-请选择-</option>
                <option value="1940">1940</option>
                <option value="1941">1941</option>
                <option value="1942">1942</option>
                <option value="1943">1943</option>
                <option value="1944">1944</option>
                <option value="1945">1945</option>
                <option value="1946">1946</option>
                <option value="1947">1947</option>
                <option value="1948">1948</option>
                <option value="1949">1949</option>
                <option value="1950">1950</option>
                <option value="1951">1951</option>
                <option value="1952">1952</option>
                <option value="1953">1953</option>
                <option value="1954">1954</option>
                <option value="1955">1955</option>
                <option value="1956">1956</option>
                <option value="1957">1957</option>
                <option value="1958">1958</option>
                <option value="1959">1959</option>
                <option value="1960">1960</option>
                <option value="1961">1961</option>
                <option value="1962">1962</option>
                <option value="1963">1963</option>
                <option value="1964">1964</option>
                <option value="1965">1965</option>
                <option value="1966">1966</option>
                <option value="1967">1967</option>
                <option value="1968">1968</option>
                <option value="1969">1969</option>
                <option value="1970">1970</option>
                <option value="1971">1971</option>
                <option value="1972">1972</option>
                <option value="1973">1973</option>
                <option value="1974">1974</option>
                <option value="1975">1975</option>
                <option value="1976">1976</option>
                <option value="1977">1977</option>
                <option value="1978">1978</option>
                <option value="1979">1979</option>
                <option value="1980">1980</option>
                <option value="1981">1981</option>
                <option value="1982">1982</option>
                <option value="1983">1983</option>
                <option value="1984">1984</option>
                <option value="1985">1985</option>
                <option value="1986">1986</option>
                <option value="1987">1987</option>
                <option value="1988">1988</option>
                <option value="1989">1989</option>
                <option value="1990">1990</option>
                <option value="1991">1991</option>
                <option value="1992">1992</option>
                <option value="1993">1993</option>
                <option value="1994">1994</option>
                <option value="1995">1995</option>
                <option value="1996">1996</option>
                <option value="1997">1997</option>
                <option value="1998">1998</option>
                <option value="1999">1999</option>
                <option value="2000">2000</option>
                <option value="2001">2001</option>
                <option value="2002">2002</option>
                <option value="2003">2003</option>
                <option value="2004">2004</option>
                <option value="2005">2005</option>
                <option value="2006">2006</option>
                <option value="2007">2007</option>
                <option value="2008">2008</option>
                <option value="2009">2009</option>
                <option value="2010">2010</option>
            </select></td></tr>
            <tr><td>专业：</td><td><input type="text" id="Profession" runat="server" maxlength="200" /></td></tr>
            <tr><td>目前学历：</td><td><asp:DropDownList ID="ddlEducationDegree" runat="server"></asp:DropDownList></td></tr>
            <tr><td>身份证/护照号：</td><td><input type="text" id="IDCardNumber" runat="server" maxlength="20" /></td></tr>
            <tr><td>籍贯：</td><td><asp:DropDownList ID="ddlProvince" runat="server">
                <asp:ListItem Value="0">-请选择省份-</asp:ListItem>
            </asp:DropDownList></td></tr>
            <tr><td>毕业/就读学校：</td><td><asp:DropDownList ID="ddlSchool" runat="server"></asp:DropDownList>
                列表中没有请填写：<input type="text" id="AddSchool" runat="server" maxlength="50" /></td></tr>
        </table>
        <table id="standing1" runat="server">
            <tr><td>目前身份：</td><td><asp:DropDownList ID="ddlStanding" runat="server"></asp:DropDownList></td></tr>
        </table>
        <table id="standing2" runat="server">
            <tr><td>目前身份：</td><td><input type="text" name="txtStanding" maxlength="50" /></td></tr>
        </table>
        <table id="teacherSee" runat="server">
            <tr><td>职称：</td><td><asp:DropDownList ID="ddlProfessionalTitle" runat="server"></asp:DropDownList></td></tr>
            <tr><td>任职学校类型：</td><td><asp:DropDownList ID="ddlTeachSchoolType" runat="server"></asp:DropDownList></td></tr>
            <tr><td>教龄：</td><td><select id="selTeachingAge" runat="server">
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
            </select></td></tr>
            <tr><td>最后任职学校：</td><td><input type="text" id="txtLastServiceSchool" runat="server" maxlength="100" /></td></tr>
            <tr><td>任教学科：</td><td><select id="selTeachScience" runat="server">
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
                <option value="信息技术">信息技术</option>
                <option value="其他">其他</option>
            </select></td></tr>
        </table>
        <input type="hidden" id="teacherStanding" runat="server" />
    </div>
    <div>
        <h4>联系方式</h4>
        <table>
            <tr><td>住所：</td><td><input type="text" id="LiveAddress" runat="server" maxlength="200" /></td></tr>
            <tr><td>手机：</td><td><input type="text" id="PhoneNumber" runat="server" maxlength="20" /></td></tr>
            <tr><td>电话：</td><td><input type="text" id="TelePhoneNumber" runat="server" maxlength="20" /></td></tr>
            <tr><td>QQ：</td><td><input type="text" id="QQNumber" runat="server" maxlength="20" /></td></tr>
            <tr><td>Email：</td><td><input type="text" id="Email" runat="server" maxlength="50" onblur="RegisterEdit_CheckEmail(this);" /> <span id="EmailTip"></span></td></tr>
            <tr><td>邮编：</td><td><input type="text" id="Postcode" runat="server" maxlength="10" /></td></tr>
            <tr><td>工作/学校地址：</td><td><input type="text" id="WorkAddress" runat="server" maxlength="200" /></td></tr>
        </table>
    </div>
    <div>
        <h4>家教信息</h4>
        <table>
            <tr><td>可教授科目：</td><td>
                <asp:Literal ID="ltCanTeachScienceType" runat="server"></asp:Literal><br />
                <select id="lbCanTeachScience" size="10" multiple="multiple"><asp:Literal ID="ltCanTeachScience" runat="server"></asp:Literal></select>
                <input type="button" value="添加&gt;&gt;" onclick="RegisterEdit_Add('lbCanTeachScience', 'lbCanTeachScience2', false);" />
                <input type="button" value="&lt;&lt;删除" onclick="RegisterEdit_Remove('lbCanTeachScience2');" />
                <asp:ListBox ID="lbCanTeachScience2" runat="server" SelectionMode="Multiple" Rows="10"></asp:ListBox>
                （1-15个）
                <input type="hidden" id="CanTeachScience" runat="server" />
            </td></tr>
            <tr><td>其他科目：</td><td><input type="text" id="OthersTeachScience" runat="server" maxlength="200" /></td></tr>
            <tr><td>所获证书：</td><td><textarea id="Certification" runat="server" rows="4" cols="60"></textarea></td></tr>
            <tr><td>自我描述：</td><td><textarea id="OnselfDescription" runat="server" rows="4" cols="60"></textarea></td></tr>
            <tr><td>可授课区域：</td><td>
                <asp:ListBox ID="lbCanTeachAddress" runat="server" SelectionMode="Multiple" Rows="10"></asp:ListBox>
                <input type="button" value="添加&gt;&gt;" onclick="RegisterEdit_Add('lbCanTeachAddress', 'lbCanTeachAddress2', true);" />
                <input type="button" value="&lt;&lt;删除" onclick="RegisterEdit_Remove('lbCanTeachAddress2');" />
                <asp:ListBox ID="lbCanTeachAddress2" runat="server" SelectionMode="Multiple" Rows="10"></asp:ListBox>
                （1-18个）
                <input type="hidden" id="CanTeachAddress" runat="server" />
            </td></tr>
            <tr><td>详细授课区域：</td><td><textarea id="CanTeachDetailsAddress" runat="server" rows="3" cols="60"></textarea></td></tr>
            <tr><td>授课方式：</td><td><asp:CheckBoxList ID="cblCanTeachType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList></td></tr>
            <tr><td>薪水要求：</td><td><textarea id="AskForMoney" runat="server" rows="2" cols="60"></textarea></td></tr>
            <tr><td>家教经验：</td><td><textarea id="TeachResume" runat="server" rows="4" cols="60"></textarea></td></tr>
            <tr><td>简历状态：</td><td><asp:RadioButtonList ID="rblResumeStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList></td></tr>
        </table>
        <div id="WhereFromDiv" runat="server">您从哪里知道本站：<asp:DropDownList ID="ddlWhereFrom" runat="server"></asp:DropDownList></div>
    </div>
    <div>
        <asp:ImageButton ID="ImageButton5" runat="server" AlternateText="提交资料" OnClientClick="return RegisterEdit_Sync();" OnClick="ImageButton5_Click" />
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClientClick="return RegisterEdit_Sync();" OnClick="ImageButton1_Click" />
        <asp:HyperLink ID="HyperLink2" runat="server" Visible="false">查看我的简历</asp:HyperLink>
    </div>
    <script type="text/javascript">
    function RegisterEdit_Add(fromId, toId, byText) {
        var from = document.getElementById(fromId), to = document.getElementById(toId);
        for (var i = 0; i < from.options.length; i++) {
            var o = from.options[i];
            var value = byText ? o.text : o.value;
            if (!o.selected || value == '') {
                continue;
            }
            var exists = false;
            for (var j = 0; j < to.options.length; j++) {
                if (to.options[j].value == value) {
                    exists = true;
                }
            }
            if (!exists) {
                to.options.add(new Option(o.text, value));
            }
        }
    }
    function RegisterEdit_Remove(id) {
        var list = document.getElementById(id);
        for (var i = list.options.length - 1; i >= 0; i--) {
            if (list.options[i].selected) {
                list.remove(i);
            }
        }
    }
    function RegisterEdit_Join(id) {
        var list = document.getElementById(id), s = '';
        for (var i = 0; i < list.options.length; i++) {
            s += list.options[i].value + ',';
            list.options[i].selected = false;
        }
        return s;
    }
    function RegisterEdit_Sync() {
        var science = document.getElementById('lbCanTeachScience2').options.length;
        var address = document.getElementById('lbCanTeachAddress2').options.length;
        if (science < 1 || science > 15) {
            alert('可教授科目 请保持在1-15个之间');
            return false;
        }
        if (address < 1 || address > 18) {
            alert('可授课区域 请保持在1-18个之间');
            return false;
        }
        document.getElementById('CanTeachScience').value = RegisterEdit_Join('lbCanTeachScience2');
        document.getElementById('CanTeachAddress').value = RegisterEdit_Join('lbCanTeachAddress2');
        return true;
    }
    function RegisterEdit_CheckEmail(input) {
        var tip = document.getElementById('EmailTip');
        tip.innerHTML = '';
        if (input.readOnly || input.value == '') {
            return;
        }
        var x = new XMLHttpRequest();
        x.open('GET', '/Ajax/IsExistsEmail.aspx?Email=' + encodeURIComponent(input.value) + '&t=' + new Date().getTime(), true);
        x.onreadystatechange = function () {
            if (x.readyState == 4 && x.status == 200) {
                tip.innerHTML = x.responseText.replace(/^\s+|\s+$/g, '') == 'OK' ? '' : '该Email已被注册';
            }
        };
        x.send(null);
    }
    var scienceType = document.getElementById('ddlCanTeachScienceType');
    if (scienceType) {
        scienceType.onchange = function () {
            var x = new XMLHttpRequest();
            x.open('GET', '/Ajax/CanTeachScienceList.aspx?scienceType=' + encodeURIComponent(this.value) + '&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState == 4 && x.status == 200) {
                    document.getElementById('lbCanTeachScience').innerHTML = x.responseText;
                }
            };
            x.send(null);
        };
    }
    </script>
    </form>
</body>
</html>
