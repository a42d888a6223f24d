/*
 * Drives the site's administration pages end to end through SiteClient: each test loads a form
 * page with Get, submits it with PostBack or Submit, and reads the HTML that comes back with
 * regular expressions. Some tests also check or set up rows directly through the business-layer
 * and data classes. Names are made unique with DateTime.Now.Ticks so repeated runs against the
 * same database do not collide, and most tests delete what they added before ending. Find and
 * Value are the shared scraping helpers, and each PostBack follows a Get of the form page it
 * submits.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator's template schemes and page templates, dynamic pages, CSS files, custom labels,
    /// information channels with their templates, article categories, articles and health self-test questions.
    /// </summary>
    public class AdminTemplateTests
    {
        /// <summary>
        /// Prefixes for control names on pages built on the two master pages. Posted field names
        /// for those pages must carry them, as in Main + "txtName", or the field is not matched.
        /// </summary>
        private const string Main = "ctl00$ContentPlaceHolderMain$";   // PagesMian.Master
        private const string Admin = "ctl00$ContentPlaceHolder1$";     // Admin.Master

        /// <summary>
        /// Returns capture group 1 of the first match. When the pattern does not match, the group's
        /// Value is an empty string rather than null, so the tests use Assert.NotEqual("", ...) to
        /// detect a missing row or link.
        /// </summary>
        private static string Find(string html, string pattern)
        {
            return Regex.Match(html, pattern).Groups[1].Value;
        }

        /// <summary>The value of the input with this id.</summary>
        private static string Value(string html, string id)
        {
            // The inner Find captures one whole input tag that contains id="id". The alternation
            // steps over quoted attribute values, so a '>' inside quotes does not end the tag, and
            // other attributes may come before or after the id. The outer Find reads value="..."
            // from that tag only, so the result is "" both when the input is absent and when it
            // has no value attribute. The id goes into the pattern as is, so it must hold no regex
            // metacharacters.
            return Find(Find(html, "(<input(?:[^>\"]|\"[^\"]*\")*id=\"" + id + "\"(?:[^>\"]|\"[^\"]*\")*>)"), "value=\"([^\"]*)\"");
        }

        /// <summary>
        /// Covers a template scheme and a page template from adding to deleting, including copy,
        /// preview and the 20-per-page list of a channel's templates.
        /// </summary>
        [Fact]
        public void AdminAddsASchemeAndAPageTemplateThenEditsAndPreviewsIt()
        {
            SiteClient site = SiteClient.Admin();
            string name = "方案" + DateTime.Now.Ticks;
            // an empty name adds nothing
            site.Get("Admin/Templates/Mo_Manage.aspx");
            // Counts the edit links before the add. An empty-name add is then expected to leave
            // this count unchanged.
            int rows = Regex.Matches(site.Html, "Mo_ModiNameDes.aspx").Count;
            site.Get("Admin/Templates/Mo_Add.aspx");
            site.PostBack(SiteClient.Form("ProgrammeName", "", "ProgrammeDes", "空名称", "addBtn", "添加"));
            Assert.Equal(rows, Regex.Matches(site.Get("Admin/Templates/Mo_Manage.aspx"), "Mo_ModiNameDes.aspx").Count);
            site.Get("Admin/Templates/Mo_Add.aspx");
            site.PostBack(SiteClient.Form("ProgrammeName", name, "ProgrammeDes", "测试", "addBtn", "添加"));
            site.Get("Admin/Templates/Mo_Manage.aspx");
            // The scheme's id is the number in the cell just before the cell holding the unique
            // name. It is needed at the end to delete the scheme through delaction=del.
            string tp = Find(site.Html, @"<td>(\d+)</td>\s*<td>" + name + "</td>");
            Assert.NotEqual("", tp);

            // a page template in the default scheme; the edit page reads the row back column by column
            string channel = (900 + DateTime.Now.Ticks % 90).ToString();
            // channel is 900 plus Ticks mod 90, a value from 900 to 989; for example, Ticks of
            // 1234 gives 900 + 64 = 964. Its manage page has to list only this test's rows, or the
            // total of 21 asserted below fails.
            site.Get("Admin/Templates/Mo_TemplateContent_Add.aspx");
            site.PostBack(SiteClient.Form("MO_Name", name, "TP_List", "1", "channel", channel, "type", "1",
                "templateContent", "<p>[$WebName$]</p>", "AddBtn", "添加"));
            Assert.Contains("成功", site.Html);
            site.Get("Admin/Templates/Mo_TemplateContent_Manage.aspx?TP_ID=1&Channel_ID=" + channel);
            // The edit link of the first listed template, the one just added, gives its Mo_ID.
            string mo = Find(site.Html, @"Mo_TemplateContent_Modi.aspx\?Mo_ID=(\d+)");
            site.Get("Admin/Templates/Mo_TemplateContent_Modi.aspx?Mo_ID=" + mo);
            Assert.Equal(name, Value(site.Html, "MO_Name"));
            Assert.Equal(channel, Value(site.Html, "channelBak"));
            // The textarea shows the stored content HTML-encoded, so the label comes back
            // unreplaced.
            Assert.Contains("&lt;p&gt;[$WebName$]&lt;/p&gt;</textarea>", site.Html);
            // saved with another page type, the form shows that type, so that saving again keeps it
            site.PostBack(SiteClient.Form("MO_Name", name, "TP_List", "1", "channel", channel, "type", "2",
                "templateContent", "<p>[$WebName$]</p>", "ModiBtn", "修改"));
            // Saved again with type 2, the form now renders 2 in the type field.
            Assert.Contains("id=\"type\" value=\"2\"", site.Html);

            // The preview page gets the content posted directly, and the label in it must come
            // back replaced.
            site.Post("Admin/Templates/Mo_ViewTemplateContent.aspx", SiteClient.Form("ProgrammeContent", "<b>[$WebName$]</b>"));
            Assert.DoesNotContain("[$WebName$]", site.Html);

            // 复制 adds the copy (not default) beside it; both are deleted
            site.Get("Admin/Templates/Mo_TemplateContent_Manage.aspx?TP_ID=1&Channel_ID=" + channel);
            // The copy button is a postback link whose target is rendered inside
            // __doPostBack(&#39;...&#39;), with the apostrophes encoded. Posting that name as
            // __EVENTTARGET acts as a click on it.
            site.PostBack(SiteClient.Form("__EVENTTARGET", Find(site.Html, "__doPostBack\\(&#39;([^&]*\\$copyBTN)&#39;"), "__EVENTARGUMENT", ""));
            Assert.Contains(name + "副本", site.Html);
            // Each delete looks up the first delBtn on the page returned by the previous post. The
            // two posts therefore remove the original and then the copy, one per refreshed list.
            site.PostBack(SiteClient.Form("__EVENTTARGET", Find(site.Html, "__doPostBack\\(&#39;([^&]*\\$delBtn)&#39;"), "__EVENTARGUMENT", ""));
            site.PostBack(SiteClient.Form("__EVENTTARGET", Find(site.Html, "__doPostBack\\(&#39;([^&]*\\$delBtn)&#39;"), "__EVENTARGUMENT", ""));
            Assert.DoesNotContain(name, site.Html);

            // a channel's templates show 20 a page by page type: of 21, the last type is alone on page 2
            for (int i = 1; i <= 21; i++)
                PelneLor.TemplateAction.TemplateDo.AddTemplate(name + "_" + i, "1", channel, i.ToString(), "x", "0");
            // Twenty-one templates with types 1 to 21 are added straight through TemplateDo. The
            // first page holds 20 edit links, captured here for cleanup.
            MatchCollection first = Regex.Matches(site.Get("Admin/Templates/Mo_TemplateContent_Manage.aspx?TP_ID=1&Channel_ID=" + channel), @"Mo_TemplateContent_Modi.aspx\?Mo_ID=(\d+)");
            Assert.Contains("共<font color='red'>21</font>条", site.Html);
            // The page-2 link's href starts with "?", so it is appended to the page path.
            site.Get("Admin/Templates/Mo_TemplateContent_Manage.aspx" + Find(site.Html, "href='(\\?[^']*page=2)'"));
            Match last = (Match)Assert.Single(Regex.Matches(site.Html, @"Mo_TemplateContent_Modi.aspx\?Mo_ID=(\d+)"));
            Assert.Contains("<td>" + name + "_21</td>", site.Html);
            // Cleanup deletes the 20 rows from page 1, then the one from page 2, then the scheme.
            foreach (Match m in first)
                PelneLor.TemplateAction.TemplateDo.DelTemplateContent(int.Parse(m.Groups[1].Value));
            PelneLor.TemplateAction.TemplateDo.DelTemplateContent(int.Parse(last.Groups[1].Value));
            site.Get("Admin/Templates/Mo_Manage.aspx?TPID=" + tp + "&delaction=del");
            Assert.DoesNotContain(name, site.Html);
        }

        /// <summary>
        /// Adds, renames and deletes a dynamic page.
        /// </summary>
        [Fact]
        public void AdminAddsEditsAndDeletesADynamicPage()
        {
            SiteClient site = SiteClient.Admin();
            string name = "dy" + DateTime.Now.Ticks;
            site.Get("Admin/Templates/MMemDynamic.aspx");
            site.PostBack(SiteClient.Form("DynamicPageName", name, "DynamicPageText", "说明", "TemplateContent", "<h1>x</h1>", "addBtn", "添加"));
            site.Get("Admin/Templates/Mo_Dynamic_Manage.aspx");
            // The id of the new dynamic page is the number cell before its name cell on the manage
            // list.
            string id = Find(site.Html, @"<td>(\d+)</td>\s*<td>" + name + "</td>");
            Assert.NotEqual("", id);

            site.Get("Admin/Templates/Mo_Dynamic_Modi.aspx?dyID=" + id);
            // The edit form's button is posted under the name addBtn with the value 修改.
            site.PostBack(SiteClient.Form("DynamicPageName", name + "b", "DynamicPageText", "说明", "TemplateContent", "<h1>y</h1>", "addBtn", "修改"));
            Assert.Contains("修改成功", site.Html);
            Assert.Contains("<td>" + name + "b</td>", site.Get("Admin/Templates/Mo_Dynamic_Manage.aspx"));

            // Deletion goes through the manage page's dyID and delaction=del query.
            site.Get("Admin/Templates/Mo_Dynamic_Manage.aspx?dyID=" + id + "&delaction=del");
            Assert.DoesNotContain(name, site.Html);
        }

        /// <summary>
        /// Shows that a style file added under scheme 1 is written to Skins/Skins1 as name.css,
        /// rewritten on edit and removed on delete.
        /// </summary>
        [Fact]
        public void AdminAddsEditsAndDeletesAStyleFileUnderSkins()
        {
            SiteClient site = SiteClient.Admin();
            string file = "t" + DateTime.Now.Ticks;
            site.Get("Admin/Templates/MMemStyleAdd.aspx");
            site.PostBack(SiteClient.Form("cssName", file, "cssFileName", file, "TP_List", "1", "cssContent", "body{color:red}", "addBtn", "添加"));
            // Fetching the file itself proves the content was written to disk, not only stored in
            // a row.
            Assert.Contains("body{color:red}", site.Get("Skins/Skins1/" + file + ".css"));

            site.Get("Admin/Templates/Mo_Style_Manage.aspx");
            string id = Find(site.Html, @"<td>(\d+)</td>\s*<td>" + file + "</td>");
            site.Get("Admin/Templates/Mo_Style_Modi.aspx?Css_ID=" + id);
            // The edit page's textarea ends with the stored CSS.
            Assert.Contains("body{color:red}</textarea>", site.Html);
            site.PostBack(SiteClient.Form("cssName", file, "cssFileName", file, "TP_List", "1", "cssContent", "body{color:blue}", "modiBtn", "修改"));
            Assert.Contains("body{color:blue}", site.Get("Skins/Skins1/" + file + ".css"));

            // deleting the row deletes the file that MMemStyleAdd wrote
            site.Get("Admin/Templates/Mo_Style_Manage.aspx?Css_ID=" + id + "&cssName=Skins1/" + file + "&action=del");
            // The delete query passes the file as Skins1/name without the extension, together with
            // the row id.
            Assert.DoesNotContain("<td>" + file + "</td>", site.Html);
            site.Get("Skins/Skins1/" + file + ".css");
            // The fetched response may be an error page, so the check is only that the last
            // content is gone.
            Assert.DoesNotContain("body{color:blue}", site.Html);

            // the front pages link the selected skin's style sheet, the seeded style 默认样式 that Mo_Style_Modi edits
            Assert.Contains("href=\"/Skins/Skins1/style.css\"", site.Get("Default.aspx"));
        }

        /// <summary>
        /// Covers label kinds and custom labels, with duplicate names refused, 20-per-page listing,
        /// viewing, preview and deleting.
        /// </summary>
        [Fact]
        public void AdminAddsALabelKindAndACustomLabelRefusingDuplicateNames()
        {
            SiteClient site = SiteClient.Admin();
            string kind = "kind" + DateTime.Now.Ticks;
            site.Get("Admin/Templates/CusLabelKind_Add.aspx");
            site.PostBack(SiteClient.Form("CusLabelKindName", kind, "addBtn", "添加"));
            // Posting the same kind name a second time brings the duplicate message.
            site.PostBack(SiteClient.Form("CusLabelKindName", kind, "addBtn", "添加"));
            Assert.Contains("标签类型名称已经存在", site.Html);

            string label = "L" + DateTime.Now.Ticks;
            site.Get("Admin/Templates/Mo_CustomLabel_Add.aspx");
            // The kind's id is read from its option in the add form's kind list.
            string kindId = Find(site.Html, "<option value=\"(\\d+)\">" + kind + "</option>");
            site.PostBack(SiteClient.Form("CusLabelName", label, "CusLabelKind", kindId, "TP_List", "1", "CusLabelDes", "d",
                "CusLabelContent", "<i>[$WebName$]</i>", "addBtn", "添加"));
            Assert.Contains("用户自定义标签成功", site.Html);
            site.PostBack(SiteClient.Form("CusLabelName", label, "CusLabelKind", kindId, "TP_List", "1", "CusLabelDes", "d",
                "CusLabelContent", "x", "addBtn", "添加"));
            // A second label with the same name is refused even though its content differs.
            Assert.Contains("名称已经存在", site.Html);

            site.Get("Admin/Templates/Mo_CusLabelManage.aspx?LabelKindID=" + kindId);
            // At this point the kind holds one label, so the first edit link is the new label's.
            string id = Find(site.Html, @"Mo_ModiCusLabel.aspx\?LabelID=(\d+)");

            // the list shows 20 a page, the newest first: with 20 more labels of the kind the first is alone on page 2
            for (int i = 0; i < 20; i++)
                PelneLor.TemplateAction.CusLabelDo.AddCusLabel(label + "_" + i, kindId, "d", "x", 1);
            // With 20 more labels added through CusLabelDo, the kind holds 21. Newest first means
            // the first label falls to page 2 and the page-1 links are the 20 new ones.
            MatchCollection more = Regex.Matches(site.Get("Admin/Templates/Mo_CusLabelManage.aspx?LabelKindID=" + kindId), @"Mo_ModiCusLabel.aspx\?LabelID=(\d+)");
            Assert.Contains("共<font color='red'>21</font>条", site.Html);
            // The trailing quote keeps a LabelID such as 12 from matching inside 123.
            Assert.DoesNotContain("LabelID=" + id + "\"", site.Html);
            // This href is relative to the Templates folder, unlike the ?page link in the scheme
            // test.
            site.Get("Admin/Templates/" + Find(site.Html, "href='(Mo_CusLabelManage.aspx[^']*page=2)'"));
            Assert.Equal(id, ((Match)Assert.Single(Regex.Matches(site.Html, @"Mo_ModiCusLabel.aspx\?LabelID=(\d+)"))).Groups[1].Value);
            // Only the 20 added labels are deleted here. The first one is deleted through the page
            // at the end.
            foreach (Match m in more)
                PelneLor.TemplateAction.CusLabelDo.DelCusLabel(m.Groups[1].Value);

            // The view page renders the stored content with its label replaced.
            site.Get("Admin/Templates/Mo_ViewCusLabel.aspx?LabelID=" + id + "&LabelName=x");
            Assert.Contains("<i>", site.Html);
            Assert.DoesNotContain("[$WebName$]", site.Html);

            // the edit page's preview button hands the posted content to Mo_ViewModiCusLabel.aspx
            site.Get("Admin/Templates/Mo_ModiCusLabel.aspx?LabelID=" + id);
            // The post goes to the edit page with viewBtn, and the response carries the posted
            // content rather than the stored one.
            site.PostBack(SiteClient.Form("CusLabelName", label, "CusLabelKind", kindId, "TP_List", "1", "CusLabelDes", "d",
                "CusLabelContent", "<u>preview</u>", "viewBtn", "预览"));
            Assert.Contains("<u>preview</u>", site.Html);

            site.Get("Admin/Templates/Mo_CusLabelManage.aspx?LabelID=" + id + "&action=del");
            Assert.DoesNotContain(label, site.Html);
        }

        /// <summary>
        /// Adds an information channel, checks its folder rules, gives it a template in use, shows
        /// how the pages render, then disables and deletes it.
        /// </summary>
        [Fact]
        public void AdminAddsAChannelWhosePagesShowTheTemplateInUse()
        {
            SiteClient site = SiteClient.Admin();
            string folder = "ch" + DateTime.Now.Ticks;
            site.Get("Admin/Article/InforChannel/ChannelAnd.aspx");
            // Fields of this page carry the Main prefix, while the template pages below carry
            // Admin.
            site.PostBack(SiteClient.Form(Main + "txtName", folder, Main + "txtFolder", folder, Main + "rblType", "0", Main + "submit", "提交"));
            Assert.Contains("添加频道成功", site.Html);
            site.Get("Admin/Article/InforChannel/ChannelAnd.aspx");
            // A folder that already exists in the site, Admin, is refused.
            site.PostBack(SiteClient.Form(Main + "txtName", "x", Main + "txtFolder", "Admin", Main + "rblType", "0", Main + "submit", "提交"));
            Assert.Contains("文件夹名称已经存在", site.Html);
            // the folder is a single new one in the site's folder: an empty or nested one is refused, an existing one in other letters too
            foreach (string bad in new[] { "", folder + "/x", "admin" })
            {
                site.Get("Admin/Article/InforChannel/ChannelAnd.aspx");
                site.PostBack(SiteClient.Form(Main + "txtName", "x", Main + "txtFolder", bad, Main + "rblType", "0", Main + "submit", "提交"));
                // Either refusal message is accepted for each bad folder.
                Assert.Matches("目录名称不正确|文件夹名称已经存在", site.Html);
            }

            site.Get("Admin/Article/InforChannel/ChannelManage.aspx");
            // The channel's id is the number cell before the cell linking to /folder/.
            string id = Find(site.Html, @"<td>(\d+)</td>\s*<td><a href=""/" + folder + "/");
            // the seeded help channel's link opens its index, and its list page shows the channel's list
            site.Get(Find(site.Html, "href=\"/(help/Index.aspx)\""));
            // The seeded help channel's index must render its heading with no warning text and no
            // unreplaced {# or [$ markers left.
            Assert.Contains("<h1>帮助中心</h1>", site.Html);
            Assert.DoesNotMatch("警告|\\{#|\\[\\$", site.Html);
            site.Get("help/" + Find(site.Html, "href=\"(list.aspx)\""));
            Assert.Matches("<h1>全部帮助</h1>\\s*<ul class=\"news\">", site.Html);
            Assert.DoesNotMatch("警告|\\{#|\\[\\$", site.Html);
            // its top list by clicks (推荐排行台, of the products with the 3rd and 11th state character set) shows the more clicked first
            foreach (int hits in new[] { 1, 2 })
                new PelneLor.BLL.Product().Create(new PelneLor.Model.Product { Pro_Name = folder + "hit" + hits, Pro_ShopPrice = 1, Pro_MarketPrice = 1, Pro_Audit = 1, Pro_IsAuto = 0, Pro_State = "0|1|0|0|0|1|", Pro_onClicks = hits });
            // Two products with 1 and 2 clicks have just been created. They give the top list
            // something to order.
            site.Get("Admin/Article/InforChannel/CTAdd.aspx");
            // The template carries the site-name label, a news list tag and the top-products tag.
            // The rendered page below must show none of them raw.
            site.PostBack(SiteClient.Form(Admin + "ddlChannelName", id, Admin + "ddlType", "1", Admin + "txtContent", "<h1>" + folder + " [$WebName$]</h1>\n{#NewsList*news,1,#}\n{#PelneLor_topCommandPro*1000,50,,hit#}", Admin + "submit", "提交"));
            site.Get("Admin/Article/InforChannel/ChannelTemplates.aspx?id=" + id);
            // The first Operate postback on the channel's template list, the new template's, sets
            // it in use.
            site.PostBack(SiteClient.Form("__EVENTTARGET", Find(site.Html, "__doPostBack\\(&#39;([^&]*\\$Operate)&#39;"), "__EVENTARGUMENT", ""));
            Assert.Contains("设置成功", site.Html);

            site.Get(folder + "/Index.aspx");
            // StartsWith shows that the template makes up the start of the page's output.
            Assert.StartsWith("<h1>" + folder + " ", site.Html);
            Assert.DoesNotContain("[$WebName$]", site.Html);
            Assert.DoesNotContain("{#NewsList", site.Html);
            // hit2 must appear before hit1, the more clicked product first.
            Assert.Matches(folder + "hit2[\\s\\S]*" + folder + "hit1", site.Html);
            // so does the same tag in a page template (TemplateDo), here the shop channel's
            string tag = "update YX_Templates set Mo_Content=replace(Mo_Content, '{0}', '{1}') where Mo_Channel=10 and Mo_Type=9";
            // The seeded page template with Mo_Channel 10 and Mo_Type 9 is edited in place with
            // SQL REPLACE, adding the tag just before </body>. This test takes Storeshop/shop.aspx
            // as the page that uses it.
            PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, string.Format(tag, "</body>", "{#PelneLor_topCommandPro*1000,50,,hit#}</body>"));
            // The finally block runs the reverse REPLACE even when the assertion fails, so the
            // seeded template returns to its earlier content.
            try { Assert.Matches(folder + "hit2[\\s\\S]*" + folder + "hit1", site.Get("Storeshop/shop.aspx")); }
            finally { PelneLor.DBUtility.SqlHelper.ExecuteNonQuery(PelneLor.DBUtility.SqlHelper.ConnectionStringLocalTransaction, System.Data.CommandType.Text, string.Format(tag, "{#PelneLor_topCommandPro*1000,50,,hit#}</body>", "</body>")); }

            // its 启用 link turns it off (ChannelManage's Use sends a simple CASE)
            site.Get("Admin/Article/InforChannel/ChannelManage.aspx");
            // The lazy [\s\S]*? takes the first Operate postback after the channel's link, which
            // is the one in its row.
            site.PostBack(SiteClient.Form("__EVENTTARGET", Find(site.Html, "/" + folder + "/Index.aspx[\\s\\S]*?__doPostBack\\(&#39;([^&]*\\$Operate)&#39;"), "__EVENTARGUMENT", ""));
            Assert.Contains("设置成功", site.Html);
            site.Get("Admin/Article/InforChannel/ChannelManage.aspx");
            // The batch delete posts the channel's id as the value list.
            site.PostBack(SiteClient.Form(Admin + "valuelist", id, Admin + "Button1", "批量删除"));
            Assert.DoesNotContain(folder, site.Html);
            site.Get(folder + "/Index.aspx");
            // Once the channel is deleted, its folder's index no longer renders the template
            // heading.
            Assert.DoesNotContain("<h1>" + folder, site.Html);
        }

        /// <summary>
        /// Builds a three-level category tree in channel 1 and tests renaming, refused and allowed
        /// moves, delete order, and adding under a parent deleted in the meantime.
        /// </summary>
        [Fact]
        public void AdminAddsEditsMovesAndDeletesArticleCategories()
        {
            SiteClient site = SiteClient.Admin();
            string name = "类" + DateTime.Now.Ticks;
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // ParentID 0 adds a top class.
            site.PostBack(SiteClient.Form(Main + "ParentID_List", "0", Main + "ClassName_Text", name, Main + "ClassDes_Text", "", Main + "ClassAddBtn", "添加"));
            Assert.Contains("添加类别成功", site.Html);
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // In the parent list, a top class's option text starts with ┝ and has no indent.
            string parent = Find(site.Html, "value=\"(\\d+)\">┝" + name + "<");
            site.PostBack(SiteClient.Form(Main + "ParentID_List", parent, Main + "ClassName_Text", name + "子", Main + "ClassDes_Text", "", Main + "ClassAddBtn", "添加"));
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // Each level adds one indent, which appears in the HTML as the encoded text
            // &amp;nbsp;, so the child has one.
            string child = Find(site.Html, "value=\"(\\d+)\">&amp;nbsp;┝" + name + "子<");
            Assert.NotEqual("", child);
            site.PostBack(SiteClient.Form(Main + "ParentID_List", child, Main + "ClassName_Text", name + "孙", Main + "ClassDes_Text", "", Main + "ClassAddBtn", "添加"));

            site.Get("Admin/Article/Channel_Class_Modify.aspx?Class_ID=" + child);
            // The child is renamed to name + 乙, and later patterns look for that name.
            site.PostBack(SiteClient.Form("Class_Name", name + "乙", "Class_Des", "说明", "modiBtn", "修改"));
            Assert.Contains("修改成功", site.Html);

            // a class cannot go into its own subtree; it can become a top class, its subtree following it
            Assert.Contains("2", site.Get("Admin/Article/dragClassUpdate.ashx?Class_ID=" + parent + "&Parent_ID=" + child + "&Channel_ID=1"));
            site.Get("Admin/Article/Channel_Class_Change.aspx?Class_ID=" + child + "&channelID=1");
            // ClassList 0 means top level. The button is an image button, so it is posted as its
            // .x and .y click coordinates.
            site.PostBack(SiteClient.Form(Main + "ClassList", "0", Main + "changeBtn.x", "1", Main + "changeBtn.y", "1"));
            Assert.Contains("转换成功", site.Html);
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // After the move the child has no indent, and the grandchild follows it directly with
            // one indent, so the subtree moved with it.
            string grandchild = Find(site.Html, "value=\"" + child + "\">┝" + name + "乙</option>\\s*<option value=\"(\\d+)\">&amp;nbsp;┝" + name + "孙<");
            Assert.NotEqual("", grandchild);

            // The child is moved back under the parent, so deleting the parent runs into a class
            // below it.
            site.Get("Admin/Article/dragClassUpdate.ashx?Class_ID=" + child + "&Parent_ID=" + parent + "&Channel_ID=1");
            Assert.Contains("有子分类", site.Get("Admin/Article/Channel_Class_Del.ashx?ispower=1&action=del&Class_ID=" + parent));
            // Classes are deleted from the bottom up, grandchild first and then child, since a
            // class with children is refused.
            site.Get("Admin/Article/Channel_Class_Del.ashx?ispower=1&action=del&Class_ID=" + grandchild);
            site.Get("Admin/Article/Channel_Class_Del.ashx?ispower=1&action=del&Class_ID=" + child);
            // a class under a category that another administrator deleted meanwhile is not added (sp_Class_Insert returns 0)
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // A second client deletes the parent after this client has loaded the form that still
            // lists it.
            SiteClient.Admin().Get("Admin/Article/Channel_Class_Del.ashx?ispower=1&action=del&Class_ID=" + parent);
            site.PostBack(SiteClient.Form(Main + "ParentID_List", parent, Main + "ClassName_Text", name + "丙", Main + "ClassDes_Text", "", Main + "ClassAddBtn", "添加"));
            Assert.Contains("添加类别失败", site.Html);
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            // None of the classes named after this test remain.
            Assert.DoesNotContain(name, site.Html);
        }

        [Fact]
        public void AdminEditsAnArticleThenRecommendsAndDeletesIt()
        {
            // The article is added straight through the business layer. Its update date of 2099
            // puts it first on the manage list.
            PelneLor.BLL.VelvilixArticle articles = new PelneLor.BLL.VelvilixArticle();
            string title = "文" + DateTime.Now.Ticks;
            // a far update date: on Article_Manage's first page however many articles the channel holds
            int id = articles.AddArticle("1", "1", title, "", "", "", "", "admin", "admin", "k", "0", "简介",
                "2026-01-02", "2099-01-02", "0", "0", "<p>正文</p>", "0", "0", "0", "0", "", "");

            SiteClient site = SiteClient.Admin();
            site.Get("Admin/Article/Article_Manage.aspx?channelID=1");
            // The trailing & after the id keeps a longer id with the same leading digits from
            // matching.
            site.Get("Admin/Article/" + Find(site.Html, "href=\"(Article_Modify.aspx\\?articleId=" + id + "&[^\"]*)\""));
            Assert.Equal(title, Value(site.Html, "title_text"));
            // The same dictionary is posted twice, the first time with empty content.
            Dictionary<string, string> form = SiteClient.Form("channelId_droplist", "1", "classId_droplistVal", "1", "title_text", title + "改",
                "artDes_text", "新简介", "FCKeditor1", "", "artKeyword_text", "k", "hits_text", "3",
                "createDate_text", "2026-01-02", "modiDate_text", "2099-01-03", "stateNow_lable", "on", "modiArtBtn", "修改文章");
            // an article without content is not saved
            site.PostBack(form);
            // The refusal leaves the stored title unchanged, as the next line checks against the
            // database.
            Assert.Contains("请输入文章内容", site.Html);
            Assert.Equal(title, articles.GetSingleArticleInfo(id.ToString()).title);
            form["FCKeditor1"] = "<p>新正文</p>";
            site.PostBack(form);
            Assert.Contains("修改文章成功", site.Html);
            Assert.Equal(title + "改", articles.GetSingleArticleInfo(id.ToString()).title);
            // The checked stateNow_lable box is stored as stateNow 1.
            Assert.Equal(1, articles.GetSingleArticleInfo(id.ToString()).stateNow);

            string back = Find(site.Html, "location.href='(Article_Manage.aspx[^']*)'");
            Assert.Equal("Article_Manage.aspx?Class_ID=1&channelID=1", back);   // the edit link carries the article's class, which the form preselects
            site.Get("Admin/Article/" + back);
            // The tempered token (?:(?!</tr>)[\s\S])* keeps the match inside the one row holding
            // the new title.
            string row = Find(site.Html, "(<tr>(?:(?!</tr>)[\\s\\S])*>" + title + "改<(?:(?!</tr>)[\\s\\S])*</tr>)");
            // The TJ action sets elite, and onTop sets the on-top flag, each checked in the
            // database.
            site.Get("Admin/Article/" + Find(row, "href=\"(Article_Action.ashx[^\"]*typeId=TJ)\""));
            Assert.True(articles.GetSingleArticleInfo(id.ToString()).elite);
            site.Get("Admin/Article/" + Find(row, "href=\"(Article_Action.ashx[^\"]*typeId=onTop)\""));
            Assert.True(articles.GetSingleArticleInfo(id.ToString()).onTop);
            // a visitor who is not signed in neither withdraws the recommendation nor deletes it, whatever ispower says
            SiteClient visitor = new SiteClient();
            // ispower=2 is passed on purpose; without a signed-in session, neither request may
            // change the article.
            visitor.Get("Admin/Article/Article_Action.ashx?ispower=2&articleId=" + id + "&action=0&typeId=TJ");
            visitor.Get("Admin/Article/Article_Action.ashx?actionDel=del&articleId=" + id);
            Assert.True(articles.GetSingleArticleInfo(id.ToString()).elite);
            site.Get("Admin/Article/Article_Action.ashx?ispower=2&actionDel=del&articleId=" + id);
            // After the delete, the lookup returns an article whose articleID is 0, meaning no row
            // was found.
            Assert.Equal(0, articles.GetSingleArticleInfo(id.ToString()).articleID);
        }

        /// <summary>
        /// Checks the category manage list's links and that deletion needs a signed-in
        /// administrator.
        /// </summary>
        [Fact]
        public void CategoryListShowsTheChannelsCategoriesWithTheirLinks()
        {
            SiteClient site = SiteClient.Admin();
            string name = "类" + DateTime.Now.Ticks;
            site.Get("Admin/Article/Channel_Class_Add.aspx?channelID=1");
            site.PostBack(SiteClient.Form(Main + "ParentID_List", "0", Main + "ClassName_Text", name, Main + "ClassDes_Text", "", Main + "ClassAddBtn", "添加"));
            site.Get("Admin/Article/" + Find(site.Html, "href='(Channel_Class_Manage.aspx\\?channelID=1)'"));
            // Each category line carries draggable="true" and its id in a classid attribute.
            string id = Find(site.Html, "draggable=\"true\" classid=\"(\\d+)\"[^>]*>┝" + name + "<");
            Assert.Contains("Channel_Class_Modify.aspx?Class_ID=" + id + "\"", site.Html);
            Assert.Contains("Channel_Class_Change.aspx?Class_ID=" + id + "&channelID=1\"", site.Html);
            // a visitor who is not signed in does not delete it, whatever ispower says
            new SiteClient().Get("Admin/Article/Channel_Class_Del.ashx?ispower=1&action=del&Class_ID=" + id);
            // The category is still listed after the request from a client that is not signed in.
            Assert.Contains(name, site.Get("Admin/Article/Channel_Class_Manage.aspx?channelID=1"));

            // The delete link is taken from the list itself rather than built by hand.
            site.Get("Admin/Article/" + Find(site.Html, "href=\"(Channel_Class_Del.ashx[^\"]*Class_ID=" + id + ")\""));
            site.Get("Admin/Article/Channel_Class_Manage.aspx?channelID=1");
            Assert.DoesNotContain(name, site.Html);
        }

        [Fact]
        public void AnAdministratorWhoMayOnlyViewCannotDragCategories()
        {
            // moving a category needs the right that Channel_Class_Change.aspx checks; the viewing role lacks it
            string name = "cv" + DateTime.Now.Ticks;
            // The role list is passed with a leading comma before the id of the seeded 查看员 role.
            AdminSettingsTests.CreateAdministrator(name, "," + new PelneLor.BLL.Role().GetListByColumn("RoleName", "查看员")[0].RoleID);
            SiteClient site = new SiteClient();
            // The new administrator's password is "a".
            site.SignInAdmin(name, "a");
            site.Get("Admin/Article/Channel_Class_Manage.aspx?channelID=1");
            Assert.Contains("┝新闻动态<", site.Html);
            // The list still shows the categories but offers no drag handle, and the Change page
            // answers with its no-right message.
            Assert.DoesNotContain("draggable=\"true\"", site.Html);
            Assert.Contains("没有移动频道分类的权限", site.Get("Admin/Article/" + Find(site.Html, "href=\"(Channel_Class_Change.aspx[^\"]*)\"")));
        }

        [Fact]
        public void AnAdministratorWhoMayOnlyAddGetsTheCategoriesOfAddArticle()
        {
            // the form's script fills the category list from a page that the add right of Add_Article must open
            string role = "加" + DateTime.Now.Ticks, name = "ca" + DateTime.Now.Ticks;
            // The new role is granted OperateCode 1 only.
            new PelneLor.BLL.Role().Create(new PelneLor.Model.Role { RoleName = role, Description = "" });
            int roleId = new PelneLor.BLL.Role().GetListByColumn("RoleName", role)[0].RoleID;
            new PelneLor.BLL.Roles_Permissions().Add(new List<PelneLor.Model.Roles_Permissions> { new PelneLor.Model.Roles_Permissions { RoleID = roleId, OperateCode = 1 } });
            AdminSettingsTests.CreateAdministrator(name, "," + roleId);
            SiteClient site = new SiteClient();
            site.SignInAdmin(name, "a");
            site.Get("Admin/Article/Add_Article.aspx?channelID=1");
            // The URL prefix comes from the form's script, xhr.open('GET', '...' + channelId, and
            // 1 is appended as the channel id. That page must answer this role with the channel's
            // categories.
            Assert.Contains(">┝新闻动态<", site.Get("Admin/Article/" + Find(site.Html, "xhr.open\\('GET', '([^']*)' \\+ channelId") + "1"));
        }

        [Fact]
        public void AdminAddsAnArticleAuditsItAndTheNewsChannelListsIt()
        {
            SiteClient site = SiteClient.Admin();
            string title = "文" + DateTime.Now.Ticks;
            site.Get("Admin/index.aspx");
            site.Get("Admin/" + Find(site.Html, "href='(Article/Add_Article.aspx\\?channelID=1)'"));
            // The form is sent with Submit, not PostBack.
            site.Submit(SiteClient.Form("classId_droplistVal", "1", "title_text", title, "artDes_text", "简介",
                "FCKeditor1", "<p>正文" + title + "</p>", "artKeyword_text", "k", "addArtBtn", "添加文章"));
            Assert.Contains("添加文章成功", site.Html);

            // a new article waits for the audit: the manage list shows it, the channel does not
            site.Get("Admin/Article/" + Find(site.Html, "location.href='(Article_Manage.aspx[^']*)'"));
            // The tempered pattern keeps the match inside the one row of the new article.
            string row = Find(site.Html, "(<tr>(?:(?!</tr>)[\\s\\S])*>" + title + "<(?:(?!</tr>)[\\s\\S])*</tr>)");
            // The row offers an 审核 link, and the news list does not show the article yet.
            Assert.Contains(">审核<", row);
            Assert.DoesNotContain(title, site.Get("news/list.aspx"));

            // The pass action approves the article. After that, the news index reached from the
            // home page lists it.
            site.Get("Admin/Article/" + Find(row, "href=\"(Article_Action.ashx[^\"]*typeId=pass)\""));
            site.Get(Find(site.Get("Default.aspx"), "href=\"(news/Index.aspx)\""));
            Assert.Contains(">" + title + "<", site.Html);
            site.Get("news/" + Find(site.Html, "href=\"(list.aspx)\""));
            string id = Find(site.Html, "href=\"info.aspx\\?id=(\\d+)\"[^>]*>" + title + "<");
            Assert.NotEqual("", id);
            // The public info id and the manage row's articleId are the same number.
            Assert.Equal(id, Find(row, "href=\"Article_Modify.aspx\\?articleId=(\\d+)&"));
            Assert.Contains("正文" + title, site.Get("news/info.aspx?id=" + id));

            site.Get("Admin/Article/" + Find(row, "href=\"(Article_Action.ashx[^\"]*actionDel=del[^\"]*)\""));
            // After the delete, the public list drops the article.
            Assert.DoesNotContain(title, site.Get("news/list.aspx"));
            // the deleted article's old link shows the channel page without it, not an error
            Assert.DoesNotContain("NewsMatter", site.Get("news/info.aspx?id=" + id));
        }

        [Fact]
        public void ArticleManagePagesTheChannelsArticles()
        {
            PelneLor.BLL.VelvilixArticle articles = new PelneLor.BLL.VelvilixArticle();
            string title = "文" + DateTime.Now.Ticks;
            List<int> ids = new List<int>();
            for (int i = 0; i < 21; i++)   // more than a page of 20; the first, the oldest, is on the last page only
                ids.Add(articles.AddArticle("1", "1", title + i, "", "", "", "", "admin", "admin", "k", "0", "简介",
                    "2000-01-02", i == 0 ? "2000-01-01" : "2000-01-02", "0", "0", "<p>正文</p>", "0", "0", "0", "0", "", ""));

            // The 21 articles were added above through the business layer. The manage page is
            // reached through the admin index's link.
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/index.aspx");
            site.Get("Admin/" + Find(site.Html, "href='(Article/Article_Manage.aspx\\?channelID=1)'"));
            Assert.DoesNotContain(">" + title + "0<", site.Html);
            // Page 999 is past the end. The GO button shows the last page, where the oldest
            // article must be.
            site.PostBack(SiteClient.Form(Main + "PageNavigator1$tbPage", "999", Main + "PageNavigator1$btnGo", "GO"));
            Assert.Contains(">" + title + "0<", site.Html);

            // another administrator deletes the articles of that last page: the page's GO now shows the new last page as such
            SiteClient other = SiteClient.Admin();
            // Every delete link on the shown last page is followed by another signed-in client.
            // This client's page state still holds the old page count.
            foreach (Match del in Regex.Matches(site.Html, "href=\"(Article_Action.ashx[^\"]*actionDel=del[^\"]*)\""))
                other.Get("Admin/Article/" + del.Groups[1].Value);
            site.PostBack(SiteClient.Form(Main + "PageNavigator1$tbPage", "999", Main + "PageNavigator1$btnGo", "GO"));
            Match page = Regex.Match(site.Html, "第 (\\d+)/(\\d+) 页");
            // The current page equals the total, for example 第 2/2 页 after the only rows of a page
            // 3 are deleted.
            Assert.Equal(page.Groups[2].Value, page.Groups[1].Value);
            // Every added article is deleted again, including those already deleted above.
            foreach (int id in ids)
                articles.Del_Article(id.ToString());
        }

        /// <summary>
        /// Adds a self-test with two questions, then saves it with one and reads the stored row.
        /// </summary>
        [Fact]
        public void AdminAddsAndEditsAHealthSelfTest()
        {
            SiteClient site = SiteClient.Admin();
            string title = "测" + DateTime.Now.Ticks;
            site.Get("Admin/Article/Health/HealthOperation.aspx");
            // txtNum gives how many txtQ_n/txtA_n pairs are posted, here 2.
            site.PostBack(SiteClient.Form("txtName", title, "txtContent", "说明", "txtNum", "2", "txtQ_1", "问一", "txtA_1", "答一",
                "txtQ_2", "问二", "txtA_2", "答二", "txtConclusion", "结论", "btnSubmit", "提交"));
            site.Get("Admin/Article/Health/Health.aspx");
            // The self-test's id is the number cell before its title cell.
            string hid = Find(site.Html, @"<td>(\d+)</td>\s*<td>" + title + "</td>");
            Assert.NotEqual("", hid);

            site.Get("Admin/Article/Health/HealthOperation.aspx?HID=" + hid);
            // The questions come back joined by the &lt;|&gt; separator, HTML-encoded in the form.
            Assert.Contains("问一&lt;|&gt;问二", site.Html);
            site.PostBack(SiteClient.Form("txtName", title, "txtContent", "说明", "txtNum", "1", "txtQ_1", "问三", "txtA_1", "答三",
                "txtConclusion", "结论", "btnSubmit", "提交"));
            // Saved with txtNum 1, the row keeps only the new question and answer, with no
            // separator left.
            PelneLor.Model.PelneLor_Health health = new PelneLor.BLL.PelneLor_Health().GetListByColumn("hid", int.Parse(hid))[0];
            Assert.Equal("问三", health.hQ);
            Assert.Equal("答三", health.hA);
        }
    }
}
