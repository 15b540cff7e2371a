<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="center.aspx.cs" Inherits="Lanletia_center" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>管理后台</title>
</head>
<frameset id="fsCenter" cols="180,10,*" border="0">
    <frame name="left" src="left.aspx" />
    <frame name="middel" src="middel.aspx" scrolling="no" noresize="noresize" />
    <frame name="right" src="tab.aspx" />
    <noframes>
        <body>
            <form id="form1" runat="server"></form>
        </body>
    </noframes>
</frameset>
</html>
