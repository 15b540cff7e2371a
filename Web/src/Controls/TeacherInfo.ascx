<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TeacherInfo.ascx.cs" Inherits="Web.Controls.TeacherInfo" %>
<div>
    <h3>快速入口</h3>
    <ul>
        <li><a href="/Register1.aspx">教员注册</a></li>
        <li><a href="/StudentRegister.aspx">学员注册</a></li>
        <li><a href="/SMember/CommitOrders.aspx">发布家教需求</a></li>
        <li><a href="/TeacherList.aspx">查找教员</a></li>
        <li><a href="/StudentList.aspx">查看学员订单</a></li>
    </ul>
</div>
