<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Friendlink_Del.aspx.cs" Inherits="Lanletia.Friendlink_Del" %>
