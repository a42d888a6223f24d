<%@ Page Language="C#" %><%-- 频道页：显示所在目录的频道中使用中的模板（YX_ChannelTemplates） --%><%= PelneLor.TemplateAction.TemplateDo.getCT(new System.IO.DirectoryInfo(Server.MapPath(".")).Name, "list") %>
