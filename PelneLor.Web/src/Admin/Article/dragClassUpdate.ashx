<%@ WebHandler Language="C#" Class="PelneLor.Web.Admin.Article.dragClassUpdate" %>
