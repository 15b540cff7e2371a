<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Standing_Del.aspx.cs" Inherits="Lanletia_Standing_Del" %>
