<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClearCache.aspx.cs" Inherits="Lanletia_ClearCache" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>清除缓存</title>
</head>
<body>
    <p>缓存已清除。</p>
</body>
</html>
