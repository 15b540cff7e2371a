<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.2.aspx.cs" Inherits="Lanletia_Default" %>
