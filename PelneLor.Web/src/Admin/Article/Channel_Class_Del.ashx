<%@ WebHandler Language="C#" Class="PelneLor.Web.Admin.Article.Channel_Class_Del" %>
