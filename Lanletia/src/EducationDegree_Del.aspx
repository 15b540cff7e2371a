<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EducationDegree_Del.aspx.cs" Inherits="Lanletia_EducationDegree_Del" %>
