<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="vieworder.gif.cs" Inherits="Lanletia.gif" ContentType="image/gif" %>
<form id="Form1" runat="server"></form>
