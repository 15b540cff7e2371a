<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="News_Del.aspx.cs" Inherits="Lanletia_News_Del" %>
