<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StudentOrderApplicationDelete.aspx.cs" Inherits="Web.Member.StudentOrderApplicationDelete" %>
