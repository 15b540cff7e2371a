<%@ Page Language="C#" MasterPageFile="~/Member/TMaster.Master" AutoEventWireup="true" CodeBehind="T_Photo.aspx.cs" Inherits="Web.Member.Photo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>我的照片</h3>
    <table>
        <tr><td>当前照片：</td><td><img src="<%=photoStr %>" alt="" width="98" /> <asp:Literal ID="ltTeacherPhotoStateName" runat="server" /></td></tr>
        <tr id="UpImg" runat="server">
            <td runat="server">上传照片：</td>
            <td runat="server"><input type="file" id="photofile" runat="server" /> (gif/jpg/bmp/png，不超过200K)</td>
        </tr>
        <tr><td></td><td><input type="submit" id="Submit1" runat="server" value="上传" onserverclick="Submit1_ServerClick" /></td></tr>
    </table>
</asp:Content>
