<%@ WebService Language="C#" Class="Lanletia.Servers.WebService, Lanletia" %>
