<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Top.ascx.cs" Inherits="Web.Controls.Top" %>
<div>
    <asp:Literal ID="login_default_1" runat="server"></asp:Literal>
    <span id="Top_Register" style="display:none">[<a href="/Register1.aspx">教员注册</a>] [<a href="/StudentRegister.aspx">学员注册</a>]</span>
    | <a href="/Default.aspx">首页</a> | <a href="/index.aspx">切换城市</a>
</div>
<script type="text/javascript">
function Login_ShowRegister() {
    var s = document.getElementById('Top_Register');
    s.style.display = s.style.display == 'none' ? 'inline' : 'none';
}
</script>
