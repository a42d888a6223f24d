<%@ Page Language="C#" AutoEventWireup="true" Inherits="PelneLor.Shop" %>
