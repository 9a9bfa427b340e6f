<%@ Application Codebehind="Global.asax.cs" Inherits="RequestorWebMVC.MvcApplication" Language="C#" %>
