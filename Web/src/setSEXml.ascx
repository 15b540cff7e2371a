<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="setSEXml.ascx.cs" Inherits="Web.setSEXml" %>
