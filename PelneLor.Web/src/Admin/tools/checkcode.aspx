<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Web.Admin.tools.checkcode" %>
