<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="Lanletia_main" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理后台</title>
</head>
<frameset rows="60,*" border="0">
    <frame name="top" src="top.aspx" scrolling="no" noresize="noresize" />
    <frame name="center" src="center.aspx" />
</frameset>
</html>
