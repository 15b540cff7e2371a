<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lanletia_School_Del.aspx.cs" Inherits="Lanletia_School_Del" %>
