<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="School_Del.aspx.cs" Inherits="Lanletia_School_Del" %>
