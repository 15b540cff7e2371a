<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lanletia_SystemAdmin_Del.cs" Inherits="Lanletia_SystemAdmin_Del" %>
