<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Send_Mail_Del.aspx.cs" Inherits="Lanletia_Send_Mail_Del" %>
