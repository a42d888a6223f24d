<%@ WebHandler Language="C#" Class="PelneLor.Web.Admin.Article.Article_Action" %>
