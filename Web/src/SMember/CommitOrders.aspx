<%@ Page Language="C#" MasterPageFile="~/SMember/StudentMaster.Master" AutoEventWireup="true" CodeBehind="CommitOrders.aspx.cs" Inherits="Web.SMember.CommitOrders" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>发布家教订单</h3>
    <table>
        <tr><td>用户名：</td><td><asp:Literal ID="ltUserName" runat="server" /></td></tr>
        <tr><td>联系电话：</td><td><input type="text" id="Tel" runat="server" maxlength="50" /> *</td></tr>
        <tr><td>学员年级：</td><td>
            <select id="Grade" runat="server">
                <option value="0">-请选择年级-</option>
                <option value="1">幼儿</option>
                <option value="2">一年级</option>
                <option value="3">二年级</option>
                <option value="4">三年级</option>
                <option value="5">四年级</option>
                <option value="6">五年级</option>
                <option value="7">六年级</option>
                <option value="8">初一</option>
                <option value="9">初二</option>
                <option value="10">初三</option>
                <option value="11">高一</option>
                <option value="12">高二</option>
                <option value="13">高三</option>
                <option value="14">三校生</option>
                <option value="15">自考生</option>
                <option value="16">大一</option>
                <option value="17">大二</option>
                <option value="18">大三</option>
                <option value="19">大四</option>
                <option value="20">成人</option>
                <option value="21">外国人</option>
                <option value="22">其它情况</option>
            </select> *</td></tr>
        <tr><td>求教科目：</td><td><input type="text" id="Science" runat="server" maxlength="100" /> *</td></tr>
        <tr><td>报酬（元/小时）：</td><td><input type="text" id="Price" runat="server" maxlength="10" /> *（填0为面议）</td></tr>
        <tr><td>授课地址：</td><td><input type="text" id="Address" runat="server" maxlength="200" size="50" /></td></tr>
        <tr><td>其它要求（400字以内）：</td><td><textarea id="Others" runat="server" rows="6" cols="50"></textarea></td></tr>
        <tr><td>公开联系方式：</td><td>
            <asp:RadioButtonList ID="rblistIsPublic" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">公开</asp:ListItem>
                <asp:ListItem Value="0">不公开（教员申请成功后才能看到）</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="提交订单" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
</asp:Content>
