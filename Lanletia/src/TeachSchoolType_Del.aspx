<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TeachSchoolType_Del.aspx.cs" Inherits="Lanletia_TeachSchoolType_Del" %>
