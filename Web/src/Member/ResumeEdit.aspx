<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="ResumeEdit.aspx.cs" Inherits="Web.Member.ResumeEdit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>修改简历</h3>
    <table>
        <tr><td>照片：</td><td><img src="<%=photoStr %>" alt="" width="98" /> <asp:Literal ID="ltPhotoSubmitState" runat="server" /> <a href="T_Photo.aspx">上传照片</a></td></tr>
        <tr><td>用户名：</td><td><asp:Literal ID="ltUserName" runat="server" /></td></tr>
        <tr><td>教员编号：</td><td><asp:Literal ID="ltSNo" runat="server" /> (<asp:Literal ID="ltSNo2" runat="server" />)</td></tr>
        <tr><td>真实姓名：</td><td><asp:TextBox ID="tbRealName" runat="server" /></td></tr>
        <tr><td>性别：</td><td><asp:RadioButtonList ID="rblG" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="1" Selected="True">男</asp:ListItem><asp:ListItem Value="0">女</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>专业：</td><td><asp:TextBox ID="tbProfession" runat="server" /></td></tr>
        <tr><td>出生年份：</td><td>
            <select id="Birthday" runat="server">
                <option value="0">-请选择-</option>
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
            </select></td></tr>
        <tr><td>目前学历：</td><td><asp:DropDownList ID="ddlEducationDegree" runat="server" /></td></tr>
        <tr><td>身份证号：</td><td><asp:TextBox ID="tbIDCardNumber" runat="server" /><input type="hidden" id="UserStandin" runat="server" /></td></tr>
    </table>
    <div id="standing1" runat="server">目前身份：<asp:DropDownList ID="ddlStanding" runat="server" /></div>
    <div id="standing2" runat="server">目前身份：<asp:TextBox ID="txtStanding" runat="server" /></div>
    <table>
        <tr><td>籍贯：</td><td><asp:DropDownList ID="ddlProvince" runat="server"><asp:ListItem Value="0">-请选择省份-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>毕业/就读学校：</td><td><asp:DropDownList ID="ddlSchool" runat="server" /> 列表中没有的学校请填写：<input type="text" id="AddSchool" runat="server" /></td></tr>
    </table>
    <div id="teacherSee" runat="server">
        <table>
            <tr><td>职称：</td><td><asp:DropDownList ID="ddlProfessionalTitle" runat="server" /></td></tr>
            <tr><td>(最后)任职学校：</td><td><asp:TextBox ID="txtLastServiceSchool" runat="server" /></td></tr>
            <tr><td>教龄：</td><td>
                <select id="selTeachingAge" runat="server">
                <option value="0">-请选择-</option>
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
                <option value="其他">其他</option>
                </select></td></tr>
            <tr><td>任职学校类别：</td><td><asp:DropDownList ID="ddlTeachSchoolType" runat="server" /></td></tr>
        </table>
    </div>
    <table>
        <tr><td>住所：</td><td><asp:TextBox ID="tbLiveAddress" runat="server" /></td></tr>
        <tr><td>手机：</td><td><asp:TextBox ID="tbPhoneNumber" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="tbTelePhoneNumber" runat="server" /></td></tr>
        <tr><td>QQ：</td><td><asp:TextBox ID="tbQQNumber" runat="server" /></td></tr>
        <tr><td>E-mail：</td><td><asp:TextBox ID="tbEmail" runat="server" /></td></tr>
        <tr><td>通信地址：</td><td><asp:TextBox ID="tbAddress" runat="server" /></td></tr>
        <tr><td>邮编：</td><td><asp:TextBox ID="tbPostcode" runat="server" /></td></tr>
        <tr><td>可教授科目：</td><td>
            <asp:ListBox ID="lbCanTeachScience" runat="server" SelectionMode="Multiple" Rows="6" />
            <input type="button" value="添加 &gt;&gt;" onclick="ResumeEdit_Add('<%= lbCanTeachScience.ClientID %>', '<%= lbCanTeachScience2.ClientID %>', false);" />
            <input type="button" value="&lt;&lt; 删除" onclick="ResumeEdit_Remove('<%= lbCanTeachScience2.ClientID %>');" />
            已选：<asp:ListBox ID="lbCanTeachScience2" runat="server" SelectionMode="Multiple" Rows="6" />
            <input type="hidden" id="CanTeachScience" runat="server" /></td></tr>
        <tr><td>其他科目：</td><td><asp:TextBox ID="tbOthersTeachScience" runat="server" /></td></tr>
        <tr><td>所获证书：</td><td><asp:TextBox ID="tbCertification" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>自我描述/特长展示：</td><td><asp:TextBox ID="tbOnselfDescription" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>可授课区域：</td><td>
            <asp:ListBox ID="lbCanTeachAddress" runat="server" SelectionMode="Multiple" Rows="6" />
            <input type="button" value="添加 &gt;&gt;" onclick="ResumeEdit_Add('<%= lbCanTeachAddress.ClientID %>', '<%= lbCanTeachAddress2.ClientID %>', true);" />
            <input type="button" value="&lt;&lt; 删除" onclick="ResumeEdit_Remove('<%= lbCanTeachAddress2.ClientID %>');" />
            已选：<asp:ListBox ID="lbCanTeachAddress2" runat="server" SelectionMode="Multiple" Rows="6" />
            <input type="hidden" id="CanTeachAddress" runat="server" /></td></tr>
        <tr><td>详细授课地点：</td><td><asp:TextBox ID="tbCanTeachDetailsAddress" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>家教简历/学员评价/教学成果：</td><td><asp:TextBox ID="tbTeachResume" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>授课方式：</td><td><asp:CheckBoxList ID="cblCanTeachType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
        <tr><td>薪水要求：</td><td><asp:TextBox ID="tbAskForMoney" runat="server" TextMode="MultiLine" Rows="2" Columns="50" /></td></tr>
        <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClientClick="ResumeEdit_Fill();" OnClick="Button1_Click" /></td></tr>
    </table>
    <script type="text/javascript">
        function ResumeEdit_Add(fromId, toId, byText) {
            var f = document.getElementById(fromId), t = document.getElementById(toId);
            for (var i = 0; i < f.options.length; i++) {
                var o = f.options[i], v = byText ? o.text : o.value, exists = false;
                for (var j = 0; j < t.options.length; j++) { if (t.options[j].value == v) exists = true; }
                if (o.selected && !exists) t.options[t.options.length] = new Option(o.text, v);
            }
            ResumeEdit_Fill();
        }
        function ResumeEdit_Remove(id) {
            var l = document.getElementById(id);
            for (var i = l.options.length - 1; i >= 0; i--) { if (l.options[i].selected) l.remove(i); }
            ResumeEdit_Fill();
        }
        function ResumeEdit_Join(id) {
            var l = document.getElementById(id), s = '';
            for (var i = 0; i < l.options.length; i++) { l.options[i].selected = false; s += l.options[i].value + ','; }
            return s;
        }
        function ResumeEdit_Fill() {
            document.getElementById('<%= CanTeachScience.ClientID %>').value = ResumeEdit_Join('<%= lbCanTeachScience2.ClientID %>');
            document.getElementById('<%= CanTeachAddress.ClientID %>').value = ResumeEdit_Join('<%= lbCanTeachAddress2.ClientID %>');
        }
    </script>
</asp:Content>
