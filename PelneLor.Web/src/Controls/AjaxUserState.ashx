<%@ WebHandler Language="C#" Class="PelneLor.Web.Controls.AjaxUserState" %>
