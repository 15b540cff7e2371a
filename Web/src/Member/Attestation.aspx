<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="Attestation.aspx.cs" Inherits="Web.Member.Attestation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>身份认证</h3>
    <table>
        <tr id="DivAttestationState" runat="server">
            <td runat="server">认证状态：</td>
            <td runat="server"><asp:Literal ID="ltAttestationState" runat="server" /></td>
        </tr>
        <tr><td>证件类型：</td><td><asp:DropDownList ID="ddlIDCardType" runat="server" /></td></tr>
        <tr><td>证件号码：</td><td><asp:TextBox ID="IDCardNumber" runat="server" /></td></tr>
        <tr><td>真实姓名：</td><td><asp:TextBox ID="tbRealName" runat="server" /></td></tr>
        <tr><td>证件扫描件：</td><td>
            <% if (!string.IsNullOrEmpty(photoStr)) { %><img src="<%=photoStr %>" alt="" width="98" /><% } %>
            <asp:TextBox ID="tbPhoto" runat="server" ReadOnly="true" />
            <input type="file" id="photofile" runat="server" /> (gif/jpg/bmp/png，不超过200K)
            <asp:Button ID="Button1" runat="server" Text="重新上传" OnClick="Button1_Click" />
        </td></tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="提交认证" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
</asp:Content>
