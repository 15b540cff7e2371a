<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Web.index" EnableEventValidation="false" %>
<%@ Register Src="~/Controls/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Controls/FriendlinkControls.ascx" TagName="FriendlinkControls" TagPrefix="uc" %>
<%@ Register Src="~/Controls/bottom.ascx" TagName="bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= _Title %></title>
    <%= keywords %>
    <%= description %>
    <script type="text/javascript">
    function XmlCityPost(province) {
        var city = document.getElementById('ddlCity');
        city.options.length = 1;
        if (province.value == '') {
            return;
        }
        var x = new XMLHttpRequest();
        x.open('GET', '/Ajax/Ajax.aspx?provinceid=' + encodeURIComponent(province.value) + '&t=' + new Date().getTime(), true);
        x.onreadystatechange = function () {
            if (x.readyState == 4 && x.status == 200) {
                var text = x.responseText.replace(/^\s+|\s+$/g, '');
                if (text == '') {
                    return;
                }
                var items = text.split(',');
                for (var i = 0; i < items.length; i++) {
                    var p = items[i].split('|');
                    city.options.add(new Option(p[1], p[0]));
                }
            }
        };
        x.send(null);
    }
    function SelectArea(area) {
        var x = new XMLHttpRequest();
        x.open('GET', '/Ajax/SelectArea.aspx?Flag=1&Area=' + encodeURIComponent(area) + '&t=' + new Date().getTime(), true);
        x.onreadystatechange = function () {
            if (x.readyState == 4 && x.status == 200) {
                if (x.responseText.replace(/^\s+|\s+$/g, '') == 'OK') {
                    location.href = '/Default.aspx';
                } else {
                    alert('选择城市失败，请重新选择');
                }
            }
        };
        x.send(null);
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <uc:Top ID="top" runat="server" />
    <div>
        <h3>请选择您所在的城市</h3>
        省份：<asp:DropDownList ID="ddlProvince" runat="server">
            <asp:ListItem Value="">-请选择省份-</asp:ListItem>
        </asp:DropDownList>
        城市：<asp:DropDownList ID="ddlCity" runat="server">
            <asp:ListItem Value="0">-全部城市-</asp:ListItem>
        </asp:DropDownList>
        <input type="button" id="Button1" runat="server" value="进入" onserverclick="Button1_ServerClick" />
    </div>
    <table>
        <asp:Literal ID="ltAllArea" runat="server"></asp:Literal>
    </table>
    <uc:FriendlinkControls ID="FL" runat="server" />
    <uc:bottom ID="Bottom" runat="server" />
    </form>
</body>
</html>
