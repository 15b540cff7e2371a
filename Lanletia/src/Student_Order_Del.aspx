<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student_Order_Del.aspx.cs" Inherits="Lanletia_Student_Order_Del" %>
