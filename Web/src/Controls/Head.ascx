<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Head.ascx.cs" Inherits="Web.Controls.Head" %>
<script type="text/javascript" src="/Controls/Head.js"></script>
<div>
    <div>
        当前城市：<asp:Literal ID="ltArea" runat="server"></asp:Literal> <a href="/index.aspx">[切换城市]</a>
        | <a href="/Default.aspx">首页</a> | <a href="/TeacherList.aspx">找教员</a> | <a href="/StudentList.aspx">学员订单</a> | <a href="/NewsList.aspx">家教资讯</a> | <a href="/Login.aspx">会员中心</a>
    </div>
    <div>
        教员搜索：
        <input type="text" id="TeacherSarialNumber" name="TeacherSarialNumber" value="<%= Server.HtmlEncode(the_TeacherSarialNumber) %>" />
        <input type="text" id="CanTeachScience" name="CanTeachScience" readonly="readonly" value="<%= Server.HtmlEncode(the_CanTeachScience) %>" onclick="ShowSelect('CanTeachScience','faqdiv');" />
        <input type="text" id="select_Area" name="select_Area" readonly="readonly" value="<%= Server.HtmlEncode(the_select_Area) %>" onclick="ShowSelect('select_Area','faqdiv');" />
        <input type="text" id="Select_TeacherStanding" name="Select_TeacherStanding" readonly="readonly" value="<%= Server.HtmlEncode(the_Select_UserStanding) %>" onclick="ShowSelect('Select_TeacherStanding','faqdiv');" />
        <input type="text" id="Select_Gender" name="Select_Gender" readonly="readonly" value="<%= Server.HtmlEncode(the_Select_Gender) %>" onclick="ShowSelect('Select_Gender','tancent_3');" />
        <input type="text" id="Select_Sort" name="Select_Sort" readonly="readonly" value="<%= Server.HtmlEncode(the_Select_Sort) %>" onclick="ShowSelect('Select_Sort','tancent_4');" />
        <input type="text" id="Select_School" name="Select_School" readonly="readonly" value="<%= Server.HtmlEncode(the_Select_School) %>" onclick="ShowSelect('Select_School','faqdiv');" />
        <input type="button" id="imageField1" runat="server" value="搜教员" onserverclick="imageField1_ServerClick" />
    </div>
    <div>
        订单搜索：
        <input type="text" id="StudentOrderSarialNumber" name="StudentOrderSarialNumber" value="<%= Server.HtmlEncode(the_StudenOrderSarialNumber) %>" />
        <input type="text" id="StudentName" name="StudentName" value="<%= Server.HtmlEncode(the_StudenName) %>" />
        <input type="text" id="StudentOrderGrade" name="StudentOrderGrade" readonly="readonly" value="<%= Server.HtmlEncode(the_StudentOrderGrade) %>" onclick="ShowSelect('StudentOrderGrade','faqdiv');" />
        <input type="text" id="StudentOrderScience" name="StudentOrderScience" value="<%= Server.HtmlEncode(the_StudentOrderScience) %>" />
        <input type="image" id="Image2" runat="server" alt="搜订单" onserverclick="Image2_ServerClick" />
    </div>
    <div id="faqdiv" style="display:none;position:absolute;background:#fff;border:1px solid #999;"></div>
    <div id="tancent_3" style="display:none;position:absolute;background:#fff;border:1px solid #999;"></div>
    <div id="tancent_4" style="display:none;position:absolute;background:#fff;border:1px solid #999;"></div>
    <ul><asp:Literal ID="ltScroll" runat="server"></asp:Literal></ul>
</div>
