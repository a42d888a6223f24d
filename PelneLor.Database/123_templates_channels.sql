/*
 * 123_templates_channels.sql: the seeded information channels news (YX_ID 1) and help (YX_ID 2) of 050_seed_core.sql:
 * one top article category each (PelneLor_Class, so that Admin/Article/Add_Article.aspx has a category to file an
 * article under) and their channel templates in use (YX_ChannelTemplates, IsUse 1; type 1 index, 2 list, 3 detail),
 * which the channel folders' pages news/ and help/ (copies of ChanneModel: Index.aspx, list.aspx, info.aspx?id=)
 * show through PelneLor_TemplateReplace.getCT. The two list tags show audited articles only:
 *   {#ClassNewsList*rows,channel,page#}  the channel's top categories, each with its newest articles (info.aspx?id=);
 *   {#NewsList*node,page,class#}         the articles of XML/News.xml's node (its Condition names the channel);
 *   {#NewsMatter*0#}                     the article of info.aspx?id=, audited or not (title, author, date, hits, body).
 * One {#...#} tag per line: the engine's pattern runs to the line's last "#}".
 */

EXEC sp_Class_Insert N'新闻动态', 0, N'', 1
GO

EXEC sp_Class_Insert N'购物指南', 0, N'', 2
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (1, 1, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>新闻资讯 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">新闻资讯</a> | <a href="list.aspx">全部新闻</a></div>
<h1>新闻资讯</h1>
{#ClassNewsList*10,1,1#}
</body>
</html>')
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (1, 2, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>全部新闻 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">新闻资讯</a> | <a href="list.aspx">全部新闻</a></div>
<h1>全部新闻</h1>
{#NewsList*news,1,#}
</body>
</html>')
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (1, 3, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>新闻资讯 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">新闻资讯</a> | <a href="list.aspx">全部新闻</a></div>
{#NewsMatter*0#}
</body>
</html>')
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (2, 1, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>帮助中心 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">帮助中心</a> | <a href="list.aspx">全部帮助</a></div>
<h1>帮助中心</h1>
{#ClassNewsList*10,2,1#}
</body>
</html>')
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (2, 2, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>全部帮助 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">帮助中心</a> | <a href="list.aspx">全部帮助</a></div>
<h1>全部帮助</h1>
{#NewsList*help,1,#}
</body>
</html>')
GO

INSERT INTO [YX_ChannelTemplates] ([ChannelID], [type], [IsUse], [Content])
VALUES (2, 3, 1, N'<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><link rel="stylesheet" type="text/css" href="[$DummyList$][$WebSkins$]/style.css" /><title>帮助中心 - [$WebName$]</title></head>
<body>
<div><a href="[$DummyList$]Default.aspx">[$WebName$]</a> | <a href="Index.aspx">帮助中心</a> | <a href="list.aspx">全部帮助</a></div>
{#NewsMatter*0#}
</body>
</html>')
GO
