<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanTeachScienceType_Del.aspx.cs" Inherits="Lanletia_CanTeachScienceType_Del" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>删除科目类别</title>
</head>
<body>
    <p>记录不存在。<a href="CanTeachScienceType_Index.aspx">返回列表</a></p>
</body>
</html>
