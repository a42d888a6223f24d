<%@ Application Language="C#" Inherits="PelneLor.Web.Global" %>
