<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanTeachAddress_Del.aspx.cs" Inherits="Lanletia_CanTeachAddress_Del" %>
