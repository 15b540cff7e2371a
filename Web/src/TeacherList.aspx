<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TeacherList.aspx.cs" Inherits="Web.TeacherList" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/Head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>教员库</title>
    <script type="text/javascript">
        function DrawImage2(img, w, h) {
            var i = new Image();
            i.src = img.src;
            if (i.width > 0 && i.height > 0) {
                if (i.width / i.height >= w / h) {
                    img.width = Math.min(i.width, w);
                    img.height = i.height * img.width / i.width;
                } else {
                    img.height = Math.min(i.height, h);
                    img.width = i.width * img.height / i.height;
                }
            }
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <uc:Head ID="head" runat="server" />
    <div>
        <ul>
            <li class="<%= UserStandingCssArrey[0] %>"><asp:LinkButton ID="lbnUserStanding_0" runat="server" OnClick="lbnUserStanding_0_Click">全部教员</asp:LinkButton></li>
            <li class="<%= UserStandingCssArrey[1] %>"><asp:LinkButton ID="lbnUserStanding_1" runat="server" OnClick="lbnUserStanding_1_Click">专业教师</asp:LinkButton></li>
            <li class="<%= UserStandingCssArrey[2] %>"><asp:LinkButton ID="lbnUserStanding_2" runat="server" OnClick="lbnUserStanding_2_Click">名校大学生</asp:LinkButton></li>
            <li class="<%= UserStandingCssArrey[3] %>"><asp:LinkButton ID="lbnUserStanding_3" runat="server" OnClick="lbnUserStanding_3_Click">海归外籍人士</asp:LinkButton></li>
            <li class="<%= UserStandingCssArrey[4] %>"><asp:LinkButton ID="lbnUserStanding_4" runat="server" OnClick="lbnUserStanding_4_Click">才艺专栏</asp:LinkButton></li>
        </ul>
    </div>
    <div>
        显示模式：
        <asp:ImageButton ID="ImgButtonWord" runat="server" AlternateText="图片模式" OnClick="ImgButtonWord_Click" />
        <asp:ImageButton ID="ImageButtonImg" runat="server" AlternateText="文字模式" OnClick="ImageButtonImg_Click" />
        每页：
        <asp:ImageButton ID="ImageButton_20" runat="server" AlternateText="20" OnClick="ImageButton_20_Click" />
        <asp:ImageButton ID="ImageButton_40" runat="server" AlternateText="40" OnClick="ImageButton_40_Click" />
        <asp:ImageButton ID="ImageButton_80" runat="server" AlternateText="80" OnClick="ImageButton_80_Click" />
        排序：
        <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
            <asp:ListItem Value="order by U.LastModified desc">按更新时间</asp:ListItem>
            <asp:ListItem Value="order by U.RegisterDate desc">按注册时间</asp:ListItem>
            <asp:ListItem Value="order by U.LoginCount desc">按登录次数</asp:ListItem>
        </asp:DropDownList>
        第 <asp:Label ID="lblCurrentPage1" runat="server" />/<asp:Label ID="lblPageInfo1" runat="server" /> 页
        <asp:ImageButton ID="FontPage" runat="server" AlternateText="上一页" OnClick="FontPage_Click" />
        <asp:ImageButton ID="NextPage" runat="server" AlternateText="下一页" OnClick="NextPage_Click" />
    </div>
    <div>
        <asp:Literal ID="ltTeacherListTitle" runat="server" />
        <asp:Literal ID="RepeaterTeacherList" runat="server" />
    </div>
    <div>
        共 <asp:Label ID="lblTotalRecord" runat="server" /> 名教员，第 <asp:Label ID="lblCurrentPage" runat="server" />/<asp:Label ID="lblPageInfo" runat="server" /> 页
        <asp:LinkButton ID="lnkbtnFirstPage" runat="server" OnClick="lnkbtnFirstPage_Click">首页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnUpPage" runat="server" OnClick="lnkbtnUpPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnNextPage" runat="server" OnClick="lnkbtnNextPage_Click">下一页</asp:LinkButton>
        <asp:LinkButton ID="lnkbtnLastPage" runat="server" OnClick="lnkbtnLastPage_Click">尾页</asp:LinkButton>
        转到 <asp:TextBox ID="txtJumpTo" runat="server" Columns="3" /> 页 <asp:Button ID="btnGo" runat="server" Text="GO" OnClick="btnGo_Click" />
    </div>
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
