<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Del.aspx.cs" Inherits="Lanletia_Student_Order_Del" %>
