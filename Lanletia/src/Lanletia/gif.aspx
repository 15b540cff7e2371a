<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="gif.aspx.cs" Inherits="Lanletia.gif" ContentType="image/gif" %>
<form id="Form1" runat="server"></form>
