<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lanletia_TimeOut.cs" Inherits="Lanletia_TimeOut" %>
