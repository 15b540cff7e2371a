<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserTeacherInfo_Edit.aspx.cs" Inherits="Lanletia_UserTeacherInfo_Edit" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>教员简历</title>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="3">
            <tr><td>ID：</td><td><asp:Label ID="lbID" runat="server" /></td></tr>
            <tr><td>序列号：</td><td><asp:Label ID="lbSarialNumber" runat="server" /></td></tr>
            <tr><td>专业：</td><td><asp:TextBox ID="txtProfession" runat="server" /></td></tr>
            <tr><td>学历：</td><td><asp:DropDownList ID="ddlEducationDegree" runat="server" /></td></tr>
            <tr><td>身份：</td><td><asp:DropDownList ID="ddlStanding" runat="server" /> 其它身份：<asp:TextBox ID="txtStanding" runat="server" /></td></tr>
            <tr><td>学校：</td><td><asp:DropDownList ID="ddlSchool" runat="server" /></td></tr>
            <tr><td>职称：</td><td><asp:TextBox ID="txtProfessionalTitle" runat="server" /></td></tr>
            <tr><td>教龄：</td><td><asp:TextBox ID="txtTeachingAge" runat="server" /></td></tr>
            <tr><td>最近任职学校：</td><td><asp:TextBox ID="txtLastServiceSchool" runat="server" /></td></tr>
            <tr><td>任教学科：</td><td><asp:DropDownList ID="ddlTeachScience" runat="server" /></td></tr>
            <tr><td>任教学段：</td><td><asp:TextBox ID="txtTeachSchoolType" runat="server" /></td></tr>
            <tr><td>生活住所：</td><td><asp:DropDownList ID="ddlLiveAddress" runat="server" /></td></tr>
            <tr><td>工作地址：</td><td><asp:TextBox ID="txtWorkAddress" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
            <tr><td>可教授科目：</td><td><asp:DropDownList ID="ddlCanTeachScience" runat="server" /> 其它科目：<asp:TextBox ID="txtOthersTeachScience" runat="server" /></td></tr>
            <tr><td>证书：</td><td><asp:TextBox ID="txtCertification" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
            <tr><td>自我描述：</td><td><asp:TextBox ID="txtOnselfDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            <tr><td>可授课区域：</td><td><asp:DropDownList ID="ddlCanTeachAddress" runat="server" /> 详细：<asp:TextBox ID="txtCanTeachDetailsAddress" runat="server" /></td></tr>
            <tr><td>教学经历：</td><td><asp:TextBox ID="txtTeachResume" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            <tr><td>授课方式：</td><td><asp:CheckBoxList ID="cblCanTeachType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
            <tr><td>薪水要求：</td><td><asp:TextBox ID="txtAskForMoney" runat="server" /></td></tr>
            <tr><td>简历状态：</td><td><asp:RadioButtonList ID="rblResumeStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
            <tr><td>来源：</td><td><asp:DropDownList ID="ddlWhereFrom" runat="server" /></td></tr>
            <tr><td></td><td>
                <asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
                <a href="UserInfo_Index.aspx">返回列表</a></td></tr>
        </table>
    </form>
</body>
</html>
