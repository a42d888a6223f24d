<%@ WebHandler Language="C#" Class="PelneLor.Web.Health.AjaxHealth" %>
