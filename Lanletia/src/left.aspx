<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="Lanletia_left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>菜单</title>
    <base target="right" />
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="tab.aspx">后台首页</a></p>
        <p><b>系统管理员</b><br />
            <a href="SystemAdmin_Index.aspx">管理员列表</a><br />
            <a href="SystemAdmin_Add.aspx">添加管理员</a></p>
        <p><b>新闻公告</b><br />
            <a href="News_Index.aspx">新闻列表</a><br />
            <a href="News_Add.aspx">添加新闻</a><br />
            <a href="NewsKeyword_Index.aspx">新闻关键字</a><br />
            <a href="NewsKeyword_Edit.aspx">添加关键字</a></p>
        <p><b>教员</b><br />
            <a href="UserInfo_Index.aspx">教员列表</a><br />
            <a href="UserInfo_Add.aspx">添加教员</a><br />
            <a href="Attestation.aspx">认证审核</a></p>
        <p><b>学员订单</b><br />
            <a href="Student_Order_Index.aspx">订单列表</a><br />
            <a href="Student_Order_Add.aspx">添加订单</a><br />
            <a href="Lanletia/StudentAndOrder_Add.aspx">添加学员和订单</a><br />
            <a href="Send_Mail_Index.aspx">预约列表</a><br />
            <a href="Send_Mail_Add.aspx">添加预约</a></p>
        <p><b>站内信</b><br />
            <a href="Lanletia/Message_Index.aspx">站内信列表</a></p>
        <p><b>基础数据</b><br />
            <a href="School_Index.aspx">学校</a> <a href="School_Add.aspx">添加</a><br />
            <a href="Standing_Index.aspx">身份</a> <a href="Standing_Add.aspx">添加</a><br />
            <a href="EducationDegree_Index.aspx">学历</a> <a href="EducationDegree_Add.aspx">添加</a><br />
            <a href="CanTeachScienceType_Index.aspx">科目类别</a> <a href="CanTeachScienceType_Add.aspx">添加</a><br />
            <a href="CanTeachScience_Index.aspx">科目</a> <a href="CanTeachScience_Add.aspx">添加</a><br />
            <a href="CanTeachAddress_Index.aspx">授课区域</a> <a href="CanTeachAddress_Add.aspx">添加</a><br />
            <a href="TeachSchoolType_Index.aspx">学段类型</a> <a href="TeachSchoolType_Add.aspx">添加</a><br />
            <a href="OpenArea.aspx">开通城市</a></p>
        <p><b>网站设置</b><br />
            <a href="Lanletia/Friendlink_Index.aspx">友情链接</a> <a href="Lanletia/Friendlink_Add.aspx">添加</a><br />
            <a href="Promotion_Index.aspx">推广链接</a> <a href="Promotion_Edit.aspx">添加</a><br />
            <a href="Lanletia/Seo_Page_Index.aspx">SEO设置</a> <a href="Lanletia/Seo_Page_Edit.aspx">添加</a><br />
            <a href="ClearCache.aspx">清除缓存</a></p>
        <p><a href="loginout.aspx" target="_top">退出</a></p>
    </form>
</body>
</html>
