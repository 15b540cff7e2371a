<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenArea.aspx.cs" Inherits="Lanletia_OpenArea" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>开通城市</title>
    <script type="text/javascript" src="area.js" charset="utf-8"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>
            省份：<asp:DropDownList ID="ddlProvince" runat="server"><asp:ListItem Value="0">请选择省份</asp:ListItem></asp:DropDownList>
            城市：<asp:DropDownList ID="ddlCity" runat="server"><asp:ListItem Value="0">请选择城市</asp:ListItem></asp:DropDownList>
            <asp:Button ID="Button1" runat="server" Text="开通" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="关闭" OnClick="Button2_Click" />
            （不选城市则开通或关闭整个省份）
        </div>
        <p>已开通的地区：</p>
        <asp:Literal ID="ltOpenArea" runat="server" />
    </form>
</body>
</html>
