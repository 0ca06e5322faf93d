<%@ Application Codebehind="Global.asax.cs" Inherits="ProductRegistration.Global" %>
