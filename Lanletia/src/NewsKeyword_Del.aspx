<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsKeyword_Del.aspx.cs" Inherits="Lanletia_NewsKeyword_Del" %>
