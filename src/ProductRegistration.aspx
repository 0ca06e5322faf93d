<%@ Page language="c#" Codebehind="ProductRegistration.aspx.cs" AutoEventWireup="false" Inherits="ProductRegistration.ProductRegistration" %>
