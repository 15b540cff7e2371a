<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="middel.aspx.cs" Inherits="Lanletia_middel" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title></title>
    <script type="text/javascript">
        function toggleLeft(a) {
            var fs = parent.document.getElementById("fsCenter");
            if (fs.cols.indexOf("0,") == 0) { fs.cols = "180,10,*"; a.innerHTML = "&lt;"; }
            else { fs.cols = "0,10,*"; a.innerHTML = "&gt;"; }
            return false;
        }
    </script>
</head>
<body style="margin:0">
    <a href="#" title="显示/隐藏菜单" onclick="return toggleLeft(this);">&lt;</a>
</body>
</html>
