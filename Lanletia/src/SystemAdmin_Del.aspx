<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemAdmin_Del.aspx.cs" Inherits="Lanletia_SystemAdmin_Del" %>
