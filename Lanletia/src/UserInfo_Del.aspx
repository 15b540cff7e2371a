<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo_Del.aspx.cs" Inherits="Lanletia_UserInfo_Del" %>
