<%@ Application Codebehind="Global.asax.cs" Inherits="Madrasa.MvcApplication" Language="C#" %>
