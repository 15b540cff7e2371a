<%@ Application Codebehind="Global.asax.cs" Inherits="Web.Global" Language="C#" %>
