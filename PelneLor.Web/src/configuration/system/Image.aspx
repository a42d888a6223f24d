<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.configuration.system.Image" %>
