<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TeacherDetail.aspx.cs" Inherits="Web.TeacherDetail" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Right2.ascx" TagName="Right2" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员详细信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <h3>教员 <asp:Literal ID="ltSarialNumber2" runat="server" /> 的详细信息</h3>
        <p><img src="<%= PhotoImg %>" alt="教员照片" width="120" /></p>
        <p>
            用户名：<asp:Literal ID="ltUserName" runat="server" />，
            浏览次数：<asp:Literal ID="ltSeeCount" runat="server" />，
            最后登录：<asp:Literal ID="ltLastLoginTime" runat="server" />，
            登录次数：<asp:Literal ID="ltLoginCount" runat="server" />，
            身份认证：<asp:Literal ID="ltAttestationState" runat="server" /><asp:Literal ID="ltAttestationStateTime" runat="server" />
        </p>
        <p>
            <asp:HyperLink ID="HyperLink1" runat="server">收藏该教员</asp:HyperLink> |
            <a href="<%= NewMessageURL %>" target="_blank">发站内信</a> |
            <a href="<%= SendEmailURL %>" target="_blank">在线预约</a> |
            <a href="/Send_Mail.aspx?TeacherNo=<%= Server.UrlEncode(ltSarialNumber.Text) %>" target="_blank">给该教员留言（无需注册）</a>
        </p>
        <p>推荐给朋友：<input type="text" value="<%= RecommendURl %>" size="60" readonly="readonly" /></p>

        <h4>联系方式</h4>
        <table id="TeacherInfoShowDiv" runat="server" border="1" cellspacing="0" cellpadding="4">
            <tr><td>手机</td><td><asp:Literal ID="ltPhoneNumber" runat="server" /></td></tr>
            <tr><td>电话</td><td><asp:Literal ID="ltTelePhoneNumber" runat="server" /></td></tr>
            <tr><td>QQ</td><td><asp:Literal ID="ltQQNumber" runat="server" /></td></tr>
        </table>
        <table id="OthersInfoShow" runat="server" border="1" cellspacing="0" cellpadding="4">
            <tr><td>登录后才能查看联系方式：<a href="/login.aspx?UrlReferrer=<%= urlReferrer %>">登录</a> | <a href="/Register1.aspx">教员注册</a> | <a href="/StudentRegister.aspx?UrlReferrer=<%= urlReferrer %>">学员注册</a></td></tr>
        </table>

        <h4>基本信息</h4>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><td>教员编号</td><td><asp:Literal ID="ltSarialNumber" runat="server" /></td><td>姓名</td><td><asp:Literal ID="ltRealName" runat="server" /></td></tr>
            <tr><td>性别</td><td><asp:Literal ID="ltGender" runat="server" /></td><td>籍贯</td><td><asp:Literal ID="ltTNativePlace" runat="server" /></td></tr>
            <tr><td>出生年份</td><td><asp:Literal ID="ltBirthday" runat="server" /></td><td>学历</td><td><asp:Literal ID="ltTEducationDegree" runat="server" /></td></tr>
            <tr><td>毕业/就读学校</td><td><asp:Literal ID="ltTSchool" runat="server" /></td><td>专业</td><td><asp:Literal ID="ltTProfession" runat="server" /></td></tr>
            <tr><td>目前身份</td><td colspan="3"><asp:Literal ID="ltTStanding" runat="server" /></td></tr>
            <tr id="TeacherShowDiv_1" runat="server"><td>最后任职学校</td><td><asp:Literal ID="ltTLastServiceSchool" runat="server" /></td><td>任教学科</td><td><asp:Literal ID="ltTTeachScience" runat="server" /></td></tr>
            <tr id="TeacherShowDiv_2" runat="server"><td>教龄</td><td><asp:Literal ID="ltTTeachingAge" runat="server" /></td><td>职称</td><td><asp:Literal ID="ltTProfessionalTitle" runat="server" /></td></tr>
            <tr><td>工作单位</td><td><asp:Literal ID="ltTWorkAddress" runat="server" /></td><td>住址</td><td><asp:Literal ID="ltTLiveAddress" runat="server" /></td></tr>
        </table>

        <h4>家教信息</h4>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><td>可教授科目</td><td><asp:Literal ID="ltTCanTeachScience" runat="server" /></td></tr>
            <tr><td>所获证书</td><td><asp:Literal ID="ltTCertification" runat="server" /></td></tr>
            <tr><td>自我描述</td><td><asp:Literal ID="ltTOnselfDescription" runat="server" /></td></tr>
            <tr><td>可授课区域</td><td><asp:Literal ID="ltTCanTeachAddress" runat="server" /></td></tr>
            <tr><td>详细授课地址</td><td><asp:Literal ID="ltTCanTeachDetailsAddress" runat="server" /></td></tr>
            <tr><td>家教经历</td><td><asp:Literal ID="ltTTeachResume" runat="server" /></td></tr>
            <tr><td>辅导方式</td><td><asp:Literal ID="ltTCanTeachType" runat="server" /></td></tr>
            <tr><td>薪水要求</td><td><asp:Literal ID="ltTAskForMoney" runat="server" /></td></tr>
        </table>
    </div>
    <uc:Right2 ID="Right" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
