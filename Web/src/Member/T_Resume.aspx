<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="T_Resume.aspx.cs" Inherits="Web.Member.T_Resume" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>我的简历</h3>
    <p><a href="ResumeEdit.aspx">修改简历</a> | <a href="T_Photo.aspx">上传照片</a> | <a href="ResumeControl.aspx">简历公开设置</a></p>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><td>照片</td><td><img src="<%=photoStr %>" alt="" width="98" /> <asp:Literal ID="ltPhotoSubmitState" runat="server" /></td></tr>
        <tr><td>用户名</td><td><asp:Literal ID="ltUserName" runat="server" /></td></tr>
        <tr><td>教员编号</td><td><asp:Literal ID="ltSNo" runat="server" /> (<asp:Literal ID="ltSNo2" runat="server" />)</td></tr>
        <tr><td>真实姓名</td><td><asp:Literal ID="ltRealName" runat="server" /></td></tr>
        <tr><td>性别</td><td><asp:Literal ID="ltG" runat="server" /></td></tr>
        <tr><td>出生年份</td><td><asp:Literal ID="ltbirthday" runat="server" /></td></tr>
        <tr><td>专业</td><td><asp:Literal ID="ltProfession" runat="server" /></td></tr>
        <tr><td>学历</td><td><asp:Literal ID="ltEducationDegree" runat="server" /></td></tr>
        <tr><td>身份证号</td><td><asp:Literal ID="ltIDCardNumber" runat="server" /></td></tr>
        <tr><td>目前身份</td><td><asp:Literal ID="ltStanding" runat="server" /></td></tr>
        <tr><td>籍贯</td><td><asp:Literal ID="ltNativePlace" runat="server" /></td></tr>
        <tr><td>毕业/就读学校</td><td><asp:Literal ID="ltSchool" runat="server" /></td></tr>
        <tr><td>职称</td><td><asp:Literal ID="ltProfessionalTitle" runat="server" /></td></tr>
        <tr><td>(最后)任职学校</td><td><asp:Literal ID="ltLastServiceSchool" runat="server" /></td></tr>
        <tr><td>教龄</td><td><asp:Literal ID="ltTeachingAge" runat="server" /></td></tr>
        <tr><td>任教学科</td><td><asp:Literal ID="ltTeachScience" runat="server" /></td></tr>
        <tr><td>任职学校类别</td><td><asp:Literal ID="ltTeachSchoolType" runat="server" /></td></tr>
        <tr><td>住所</td><td><asp:Literal ID="ltLiveAddress" runat="server" /></td></tr>
        <tr><td>手机</td><td><asp:Literal ID="ltPhoneNumber" runat="server" /></td></tr>
        <tr><td>电话</td><td><asp:Literal ID="ltTelePhoneNumber" runat="server" /></td></tr>
        <tr><td>QQ</td><td><asp:Literal ID="ltQQNumber" runat="server" /></td></tr>
        <tr><td>E-mail</td><td><asp:Literal ID="ltEmail" runat="server" /></td></tr>
        <tr><td>通信地址</td><td><asp:Literal ID="ltAddress" runat="server" /></td></tr>
        <tr><td>可教授科目</td><td><asp:Literal ID="ltCanTeachScience" runat="server" /></td></tr>
        <tr><td>其他科目</td><td><asp:Literal ID="ltOthersTeachScience" runat="server" /></td></tr>
        <tr><td>所获证书</td><td><asp:Literal ID="ltCertification" runat="server" /></td></tr>
        <tr><td>自我描述</td><td><asp:Literal ID="ltOnselfDescription" runat="server" /></td></tr>
        <tr><td>可授课区域</td><td><asp:Literal ID="ltCanTeachAddress" runat="server" /></td></tr>
        <tr><td>详细授课地点</td><td><asp:Literal ID="ltCanTeachDetailsAddress" runat="server" /></td></tr>
        <tr><td>家教简历</td><td><asp:Literal ID="ltTeachResume" runat="server" /></td></tr>
        <tr><td>授课方式</td><td><asp:Literal ID="ltCanTeachType" runat="server" /></td></tr>
        <tr><td>薪水要求</td><td><asp:Literal ID="ltAskForMoney" runat="server" /></td></tr>
        <tr><td>简历状态</td><td><asp:Literal ID="ltResumeStatus" runat="server" /></td></tr>
    </table>
</asp:Content>
