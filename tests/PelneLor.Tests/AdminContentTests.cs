/*
 * End-to-end tests of the back office's content pages. Each test drives the pages through a
 * SiteClient signed in as the administrator, posting forms or AjaxPro calls, and checks the
 * outcome both in the returned HTML and through the BLL classes. Names get a Tick suffix so that
 * they stay unique across runs, and each test deletes the rows it created. Most steps depend on
 * order: PostBack posts to the page the client loaded last, so each Get sets up the next postback.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator runs surveys, advertisements, friendship links, the guestbook, the hot-search
    /// keywords and the circles. Votes come from the front page's AjaxPro vote method; links, messages, circles and
    /// circle posts (made by members on the front) from the BLL.
    /// </summary>
    public class AdminContentTests
    {
        /// <summary>
        /// Prefix of the posted names of controls placed in the master page's main content
        /// placeholder; fields sent without it are posted under their bare names.
        /// </summary>
        private const string M = "ctl00$ContentPlaceHolderMain$";
        /// <summary>
        /// Same prefix for controls in the search placeholder, used by the list pages' query boxes.
        /// </summary>
        private const string S = "ctl00$ContentPlaceHolderSearch$";

        [Fact]
        public void AdminBuildsASurveyReadsItsVotesAndDeletesIt()
        {
            string name = "满意度调查" + Tick();
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Questionnaire/Questionnaire.aspx");
            // Saves an IP range on the still empty survey form. The assertion at 149 shows this
            // range ends up attached to the survey saved next.
            admin.PostBack(SiteClient.Form("txtbzj", "10.0.0.1", "TextBox2", "10.0.0.9", "Button2", "保存 IP 段"));
            Assert.Contains("10.0.0.9", admin.Html);
            admin.PostBack(SiteClient.Form("txtmc", name, "txtms", "说明", "TextBox1", "1", "tp", "1", "txtqpj", "", "xzfs", "0",
                "dpEnd", "2030-01-01", "txtpmms", "", "wjzt", "1", "Button1", "保存问卷"));
            Assert.Contains("调查问卷添加成功", admin.Html);
            // The page reports no id, so the new survey is found by its unique name through the
            // BLL.
            PelneLor.Model.Questionnaire survey = new PelneLor.BLL.Questionnaire().GetAll().Find(q => q.QA_Name == name);
            Assert.Equal("10.0.0.1", Assert.Single(new PelneLor.BLL.QuestionnaireIp().GetIdg(survey.QA_ID, "0")).QAIP_IPStart);
            Assert.Contains(name, admin.Get("Admin/Questionnaire/Questionnairelist.aspx"));

            // Options are separated by "|", giving two choices. Option 2 is the one voted for
            // below.
            AddQuestion(admin, survey.QA_ID, "最喜欢哪类商品", "rbSingleOption", "服装|数码");
            AddQuestion(admin, survey.QA_ID, "您的建议", "rbMunitText", "");
            // the vote label and its result list the questions of the survey in use (the seeded one), not this survey's
            Assert.DoesNotContain("最喜欢哪类商品", new PelneLor.BLL.QuestionList().PelneLor_vote(""));
            Assert.DoesNotContain("最喜欢哪类商品", new PelneLor.BLL.QuestionList().PelneLor_voteResult(""));
            // in an area where the survey in use has no question the result shows no votes
            Assert.Contains("暂无投票", new PelneLor.BLL.QuestionList().PelneLor_voteResult("1"));
            // total receives the row count for the survey; page 1 with 20 rows is enough for its
            // two questions.
            int total, pages;
            List<PelneLor.Model.QuestionList> questions = new PelneLor.BLL.QuestionList().GetListByColumn("QuestionID", survey.QA_ID, 1, 20, out total, out pages);
            Assert.Equal(2, total);
            // The question types are told apart only by these numbers: 3 for the option question,
            // 2 for the text one, as the lookup assumes.
            int choice = questions.Find(q => q.QuestionType == 3).ID, text = questions.Find(q => q.QuestionType == 2).ID;
            Assert.Contains("最喜欢哪类商品", admin.Get("Admin/Questionnaire/QuestionList.aspx?SurveyID=" + survey.QA_ID));

            // two votes for the second option from the front page; the result page counts them, then clears them
            for (int i = 0; i < 2; i++)
                Assert.Contains("ok", new SiteClient().Ajax("PelneLor.Web.Default", "tpd", "{\"strid\":" + choice + ",\"wz\":\"2\"}"));
            // Tags are replaced by spaces, so an option and its count in separate cells become "数码
            // 2票" and match \s+.
            string result = Regex.Replace(admin.Get("Admin/Questionnaire/Questiongl.aspx?ID=" + choice + "&SurveyID=3"), "<[^>]+>", " ");
            Assert.Matches("服装\\s+0票", result);
            Assert.Matches("数码\\s+2票", result);
            // an administrator of the viewing role reads the result but does not clear it; one without rights does not read it
            string viewer = "qv" + Tick(), none = "qn" + Tick();
            // The role list is written as a comma followed by the role id.
            AdminSettingsTests.CreateAdministrator(viewer, "," + new PelneLor.BLL.Role().GetListByColumn("RoleName", "查看员")[0].RoleID);
            AdminSettingsTests.CreateAdministrator(none, "");
            SiteClient other = new SiteClient();
            other.SignInAdmin(viewer, "a");
            Assert.Contains("2票", other.Get("Admin/Questionnaire/Questiongl.aspx?ID=" + choice + "&SurveyID=3"));
            // The viewer's PostBack goes to the result page it just loaded. The button is refused,
            // and the counts stay for the admin check at 182.
            Assert.Contains("没有修改问卷调查的权限", other.PostBack(SiteClient.Form(M + "submitButton", "清空结果")));
            other = new SiteClient();
            other.SignInAdmin(none, "a");
            Assert.DoesNotContain("2票", other.Get("Admin/Questionnaire/Questiongl.aspx?ID=" + choice + "&SurveyID=3"));
            // This works only because admin's last Get was the result page at 168; the clients at
            // 173–181 don't touch admin's page state.
            admin.PostBack(SiteClient.Form(M + "submitButton", "清空结果"));
            Assert.DoesNotContain("2票", admin.Html);

            // an unknown id among those to delete is skipped
            Assert.Equal("1%成功删除1条信息！", admin.Post("Admin/Questionnaire/QuestionList.aspx?SurveyID=" + survey.QA_ID, SiteClient.Form("Option", "del", "ID", text + ",x")));
            Assert.DoesNotContain("您的建议", admin.Get("Admin/Questionnaire/QuestionList.aspx?SurveyID=" + survey.QA_ID));

            admin.Post("Admin/Questionnaire/Questionnairelist.aspx", SiteClient.Form("Option", "del", "ID", survey.QA_ID));
            Assert.DoesNotContain(name, admin.Get("Admin/Questionnaire/Questionnairelist.aspx"));
            // the survey's id (QU, the date and the second) repeats in another run of the same day: its question and IP range go too
            admin.Post("Admin/Questionnaire/QuestionList.aspx?SurveyID=" + survey.QA_ID, SiteClient.Form("Option", "del", "ID", choice.ToString()));
            new PelneLor.BLL.QuestionnaireIp().GetIdg(survey.QA_ID, "0").ForEach(ip => new PelneLor.BLL.QuestionnaireIp().Delect(ip));
        }

        [Fact]
        public void AdminUploadsAnImageAndAddsEditsAndDeletesAnAdvertisement()
        {
            string name = "首页横幅" + Tick();
            // A real JPEG is taken from the site's own images, so the byte-for-byte comparison at
            // 209 has a known payload.
            byte[] jpeg = new WebClient().DownloadData(new Uri(SiteClient.Root, "Admin/images/1_11.jpg"));
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Accessories/AdvertiseManage.aspx");
            // Base field set for every advertisement post; With makes a changed copy each time, so
            // this dictionary stays as written.
            Dictionary<string, string> ad = SiteClient.Form("txtggmc", name, "AdType", "RadioButton1", "txtcdz", "", "txttk", "760", "txttg", "90",
                "txtljdz", "http://example.com/", "txtljts", "", "lx", "0", "txtggjj", "", "txtqz", "5", "txtlls", "", "txtdjs", "",
                "dpStart", "2030-12-31", "CheckBox3", "on");
            // Button4 uploads the file. The stored path comes back in the txtcdz text box, which
            // is read next.
            admin.PostBackFiles(With(ad, "Button4", "上传"), Upload("FileUpload1", "banner.jpg", jpeg, "image/jpeg"));
            // The value attribute comes before name in the rendered input, and it is HTML-decoded
            // before use as a URL.
            string path = WebUtility.HtmlDecode(Regex.Match(admin.Html, "value=\"([^\"]*)\" name=\"txtcdz\"").Groups[1].Value);
            Assert.StartsWith("YXUploadFile/ProGift/Ad", path);
            Assert.Equal(jpeg, new WebClient().DownloadData(new Uri(SiteClient.Root, path)));
            // a second picture is added after the first, separated by |, and the row keeps both
            admin.PostBackFiles(With(With(ad, "txtcdz", path), "Button4", "上传"), Upload("FileUpload1", "banner2.jpg", jpeg, "image/jpeg"));
            string paths = WebUtility.HtmlDecode(Regex.Match(admin.Html, "value=\"([^\"]*)\" name=\"txtcdz\"").Groups[1].Value);
            Assert.StartsWith(path + "|YXUploadFile/ProGift/Ad", paths);

            // only images are taken
            admin.PostBackFiles(With(ad, "Button4", "上传"), Upload("FileUpload1", "notes.txt", new byte[] { 65 }, "text/plain"));
            Assert.Contains("图片上失败", admin.Html);

            admin.Get("Admin/Accessories/AdvertiseManage.aspx");
            // The page is reloaded first so the save doesn't post the failed upload's state. An
            // empty file part stands for "no new file".
            admin.PostBackFiles(With(With(ad, "txtcdz", paths), "Button2", "保存广告"), Upload("FileUpload1", "", new byte[0], "application/octet-stream"));
            Assert.Contains("添加广告成功", admin.Html);
            PelneLor.Model.AdvertiseManage saved = new PelneLor.BLL.AdvertiseManage().GetAll().Find(a => a.AD_Name == name);
            Assert.Equal(paths, saved.AD_UpspreadAdd);

            admin.Get("Admin/Accessories/AdvertiseManage.aspx?Pro_ID=" + saved.AD_ID);
            Assert.Contains(path, admin.Html);
            // The edit keeps only the first path and raises the weight from 5 to 9. The next check
            // reads AD_Power back through the BLL.
            admin.PostBackFiles(With(With(With(ad, "txtcdz", path), "txtqz", "9"), "Button2", "保存广告"), Upload("FileUpload1", "", new byte[0], "application/octet-stream"));
            Assert.Contains("广告修改成功", admin.Html);
            Assert.Equal(9, new PelneLor.BLL.AdvertiseManage().GetId(saved.AD_ID)[0].AD_Power);

            Assert.Contains(name, admin.Get("Admin/Accessories/AdvertiseManagelist.aspx"));
            admin.Post("Admin/Accessories/AdvertiseManagelist.aspx", SiteClient.Form("Option", "del", "ID", saved.AD_ID.ToString()));
            Assert.DoesNotContain(name, admin.Get("Admin/Accessories/AdvertiseManagelist.aspx"));
        }

        [Fact]
        public void AdminFindsFriendshipLinksByNameAndPublisherAndDeletesThem()
        {
            string member = "hf" + Tick();
            new SiteClient().SignInMember(member, "pw123456");
            int uid = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", member)[0].UID;
            PelneLor.BLL.HailFellowLink links = new PelneLor.BLL.HailFellowLink();
            // One link published by the admin (publisher 0, type 0, state 1) and one by the member
            // (its UID, type 1, state 0). The list labels are checked against these two states.
            int byAdmin = links.Create(Link(member + "管理员站", 0, 0, 1));
            int byMember = links.Create(Link(member + "会员站", uid, 1, 0));

            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Accessories/HailFellowLinkList.aspx");
            // TextBox4 filters by site name and TextBox3 by publisher name; "-1" in the drop-down
            // leaves the state filter open.
            admin.PostBack(SiteClient.Form(S + "TextBox3", "", S + "TextBox4", member + "管理员站", S + "DropDownList1", "-1", S + "Button2", "查询"));
            Assert.Matches(member + "管理员站.*待审核.*管理员", admin.Html);

            admin.PostBack(SiteClient.Form(S + "TextBox3", "", S + "TextBox4", member + "会员站", S + "DropDownList1", "-1", S + "Button2", "查询"));
            Assert.DoesNotContain(member + "管理员站", admin.Html);
            Assert.Matches(member + "会员站.*终审通过.*" + member + ".*会员", admin.Html);
            admin.PostBack(SiteClient.Form(S + "TextBox3", member, S + "TextBox4", "", S + "DropDownList1", "-1", S + "Button2", "查询"));
            Assert.DoesNotContain(member + "管理员站", admin.Html);
            Assert.Contains(member + "会员站", admin.Html);

            // The trailing comma leaves an empty last entry in the ID list; both real ids must
            // still be deleted.
            admin.Post("Admin/Accessories/HailFellowLinkList.aspx", SiteClient.Form("Option", "del", "ID", byAdmin + "," + byMember + ","));
            Assert.Empty(links.GetListByColumn("ID", byAdmin));
            Assert.Empty(links.GetListByColumn("ID", byMember));
        }

        [Fact]
        public void AdminApprovesAMembersFriendshipLinkOnItsEditPage()
        {
            string member = "hl" + Tick();
            SiteClient site = new SiteClient();
            site.SignInMember(member, "pw123456");
            site.Get("Membercenter/HailFellowLink.aspx");
            // The member submits the link through the member centre, so PutoutID is that member's
            // UID, which 284 expects to survive the admin's edit.
            site.Submit(SiteClient.Form("tbSiteName", member, "tbSiteUrl", "http://example.com/" + member, "Button1", "提交"));
            PelneLor.BLL.HailFellowLink links = new PelneLor.BLL.HailFellowLink();
            int id = links.GetListByColumn("SiteName", member)[0].ID;
            Assert.DoesNotContain("http://example.com/" + member, new SiteClient().Get("Default.aspx")); // the home page shows approved links only

            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Accessories/HailFellowLinkList.aspx");
            admin.PostBack(SiteClient.Form(S + "TextBox3", "", S + "TextBox4", member, S + "DropDownList1", "-1", S + "Button2", "查询"));
            Assert.Contains("<a href=\"HailFellowLink.aspx?ID=" + id + "\">编辑</a>", admin.Html);
            admin.Get("Admin/Accessories/HailFellowLink.aspx?ID=" + id);
            // State 2 is the value that makes the link appear on the home page, as the check at
            // 285 shows.
            admin.Submit(SiteClient.Form(M + "rbState", "2", M + "Button1", "保存"));
            Assert.Contains("友情链接修改成功", admin.Html);
            PelneLor.Model.HailFellowLink link = links.GetListByColumn("ID", id)[0];
            Assert.Equal(2, link.SiteState);
            Assert.Equal(new PelneLor.BLL.UserCommon().GetListByColumn("UserName", member)[0].UID, link.PutoutID);
            Assert.Contains("http://example.com/" + member, new SiteClient().Get("Default.aspx"));
            links.Delect(link);
        }

        [Fact]
        public void AdminAuditsFiltersAndDeletesGuestbookMessages()
        {
            string name = "guest" + Tick();
            PelneLor.BLL.PelneLor_LeaveWord words = new PelneLor.BLL.PelneLor_LeaveWord();
            // The markup in the content is there to check, at 304, that the audit list
            // HTML-encodes it.
            words.Add(new PelneLor.Model.PelneLor_LeaveWord { LW_Type = 2, LW_UserName = name, LW_Title = name + "投诉", LW_Content = "<i>发货太慢</i>", LW_IsRegUser = 0, LW_StoreID = 0 });
            words.Add(new PelneLor.Model.PelneLor_LeaveWord { LW_Type = 1, LW_UserName = name, LW_Title = name + "建议", LW_Content = "多上新品", LW_IsRegUser = 0, LW_StoreID = 0 });
            // Ordering by LW_ID makes rows[0] the complaint, because it was added first.
            System.Data.DataRowCollection rows = words.GetList("LW_UserName='" + name + "' order by LW_ID").Tables[0].Rows;
            string complaint = rows[0]["LW_ID"].ToString(), advice = rows[1]["LW_ID"].ToString();

            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/LeaveWord/leaveList.aspx");
            Assert.Contains(name + "投诉", admin.Html);
            Assert.Contains(name + "建议", admin.Html);
            Assert.Matches("购物投诉</td>\\s*<td>" + name + "投诉", admin.Get("Admin/Accessories/LeaveManann.aspx"));
            Assert.Contains("&lt;i&gt;发货太慢", admin.Html);

            // a visitor who is not signed in neither audits nor deletes them
            SiteClient visitor = new SiteClient();
            // Every form and AjaxPro action is tried without a session. The count at 312 proves
            // both messages are still unaudited and present.
            visitor.Post("Admin/Accessories/LeaveManann.aspx", SiteClient.Form("Option", "Auditing", "ID", complaint));
            visitor.Post("Admin/Accessories/LeaveManann.aspx", SiteClient.Form("Option", "del", "ID", advice + ","));
            visitor.Ajax("PelneLor.Web.Admin.LeaveWord.leaveList", "delLeaveword", "{\"lwid\":\"" + complaint + "\"}");
            visitor.Ajax("PelneLor.Web.Admin.LeaveWord.leaveList", "ItemListDel", "{\"idList\":\"" + advice + "\"}");
            Assert.Equal(2, words.GetList("LW_UserName='" + name + "' and LW_IsAuditing=0").Tables[0].Rows.Count);

            // As with deletes, the reply's leading number is the count of rows the action
            // affected.
            Assert.Equal("1%审核成功，将会在前台显示。", admin.Post("Admin/Accessories/LeaveManann.aspx", SiteClient.Form("Option", "Auditing", "ID", complaint)));
            admin.Get("Admin/LeaveWord/leaveList.aspx");
            // This filter shows unaudited messages only, so the complaint audited above disappears
            // from the list.
            admin.PostBack(SiteClient.Form(S + "Button3", "未审核留言"));
            Assert.DoesNotContain(name + "投诉", admin.Html);
            Assert.Contains(name + "建议", admin.Html);

            // An AjaxPro reply with a null error marks a call that went through; the value it
            // returned isn't checked.
            Assert.Contains("\"error\":null", admin.Ajax("PelneLor.Web.Admin.LeaveWord.leaveList", "delLeaveword", "{\"lwid\":\"" + complaint + "\"}"));
            Assert.Equal("1%成功删除1条信息！", admin.Post("Admin/Accessories/LeaveManann.aspx", SiteClient.Form("Option", "del", "ID", advice + ",")));
            Assert.Equal(0, words.GetList("LW_UserName='" + name + "'").Tables[0].Rows.Count);
        }

        [Fact]
        public void AdminKeepsAtMostEightHotSearchKeywords()
        {
            string word = "热搜" + Tick();
            SiteClient admin = SiteClient.Admin();
            try
            {
                AddKeyword(admin, word, "5");
                // The keyword row reads word, order, edit link. The YX_ID in that link is needed
                // to open the edit form.
                Match row = Regex.Match(admin.Html, word + "</td><td>5</td><td><a href=\"Rmcx.aspx\\?YX_ID=(\\d+)\"");
                Assert.True(row.Success);
                admin.Get("Admin/Accessories/Rmcx.aspx?YX_ID=" + row.Groups[1].Value);
                Assert.Contains("value=\"" + word + "\"", admin.Html);
                admin.PostBack(SiteClient.Form("TextBox2", word + "改", "TextBox1", "6", "Button1", "保存"));
                Assert.Contains(word + "改</td><td>6</td>", admin.Html);
                Assert.DoesNotContain(word + "</td>", admin.Html);

                // Counts the rows already present, seeded or left by other runs, so the loop adds
                // only enough to reach eight. If there are already eight, it adds none.
                int count = Regex.Matches(admin.Html, "YX_ID=").Count;
                for (; count < 8; count++)
                    AddKeyword(admin, word + "-" + count, "1");
                // The ninth keyword must be refused, so the count stays at eight and this word is
                // absent.
                AddKeyword(admin, word + "-extra", "1");
                Assert.Equal(8, Regex.Matches(admin.Html, "YX_ID=").Count);
                Assert.DoesNotContain(word + "-extra", admin.Html);
            }
            finally
            {
                // The cleanup deletes one row per GridView postback. It reparses the rows each
                // time, because a delete shifts the indexes that Delete$n refers to.
                admin.Get("Admin/Accessories/Rmcx.aspx");
                List<string> names;
                // StartsWith also catches the edited word and the numbered and extra words.
                while ((names = KeywordRows(admin)).FindIndex(n => n.StartsWith(word)) >= 0)
                    admin.PostBack(SiteClient.Form("__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Delete$" + names.FindIndex(n => n.StartsWith(word)), "TextBox2", "", "TextBox1", ""));
            }
            Assert.DoesNotContain(word, admin.Get("Admin/Accessories/Rmcx.aspx"));
        }

        [Fact]
        public void AdminManagesCircleCategoriesCirclesAndTheirPosts()
        {
            string name = "圈子" + Tick();
            SiteClient admin = SiteClient.Admin();
            PelneLor.BLL.Garrenix categories = new PelneLor.BLL.Garrenix();
            admin.Get("Admin/GarreNix/Garrenixadd.aspx");
            // Parent "0" puts the new category at the root. The child made next records its path
            // as "0,parent id" in Ts_Flid.
            admin.PostBack(SiteClient.Form("Garrenix1", "0", "tbCategriesName", name, "tbDescription", "", "Button1", "保存"));
            Assert.Contains("圈子类型添加成功", admin.Html);
            PelneLor.Model.Garrenix parent = categories.GetListByColumn("Ts_name", name)[0];
            admin.Get("Admin/GarreNix/Garrenixadd.aspx");
            Assert.Contains("<option value=" + parent.ID + " >", admin.Html);
            admin.PostBack(SiteClient.Form("Garrenix1", parent.ID.ToString(), "tbCategriesName", name + "子类", "tbDescription", "", "Button1", "保存"));
            PelneLor.Model.Garrenix child = categories.GetListByColumn("Ts_name", name + "子类")[0];
            Assert.Equal("0," + parent.ID, child.Ts_Flid);

            // The id query is the parent id and the edited category's id joined by "_". The form
            // then shows the parent as selected.
            admin.Get("Admin/GarreNix/Garrenixadd.aspx?id=" + parent.ID + "_" + child.ID);
            Assert.Contains("<option value=" + parent.ID + " selected >", admin.Html);
            admin.PostBack(SiteClient.Form("Garrenix1", parent.ID.ToString(), "tbCategriesName", name + "数码", "tbDescription", "", "Button1", "保存"));
            Assert.Contains("圈子类型修改成功", admin.Html);
            // The list page writes each category as "id,name,parent id;", so the renamed child
            // appears under its unchanged parent.
            Assert.Contains(child.ID + "," + name + "数码," + parent.ID + ";", admin.Get("Admin/GarreNix/Garrenixlist.aspx"));
            // Deleting the root-level category with "0_" is refused here; after the child and
            // circles are gone, the same call at 401 succeeds.
            Assert.Contains("不能删除根模块", admin.Ajax("PelneLor.Web.Admin.GarreNix.Garrenixlist", "Del", "{\"IDStr\":\"0_" + parent.ID + "\"}"));

            int first = NewCircle(name + "摄影圈", child.ID), second = NewCircle(name + "单车圈", child.ID);
            admin.Get("Admin/GarreNix/GarrenixMemberqz.aspx");
            // Posting __EVENTTARGET as the drop-down runs its change handler, listing the
            // category's circles without pressing a button.
            admin.PostBack(SiteClient.Form("__EVENTTARGET", "DropDownList1", "DropDownList1", child.ID.ToString(), "TextBox1", ""));
            Assert.Contains(name + "摄影圈", admin.Html);
            Assert.Contains(name + "单车圈", admin.Html);
            admin.PostBack(SiteClient.Form("DropDownList1", child.ID.ToString(), "TextBox1", "单车", "Button2", "查询"));
            Assert.DoesNotContain(name + "摄影圈", admin.Html);
            Assert.Contains(name + "单车圈", admin.Html);

            PelneLor.BLL.GarrenixRelease posts = new PelneLor.BLL.GarrenixRelease();
            foreach (string headline in new[] { "周末外拍", "器材交流" })
                posts.Create(new PelneLor.Model.GarrenixRelease { Member = "m", GarrenixID = first, Headline = name + headline, Contents = "x", Picture = "", Sctime = DateTime.Now, Number = 0 });
            List<PelneLor.Model.GarrenixRelease> made = posts.GetListByColumn("GarrenixID", first);
            admin.Get("Admin/GarreNix/GarrenixInvitationgl.aspx?qzID=" + first);
            Assert.Contains(name + "摄影圈", admin.Html);
            Assert.Contains(name + "器材交流", admin.Html);
            // Both posts are deleted in one request, and the reply's leading "2" counts them. The
            // circles follow the same way.
            Assert.Equal("2%成功删除2条帖子！", admin.Post("Admin/GarreNix/GarrenixInvitationgl.aspx?qzID=" + first, SiteClient.Form("Option", "del", "ID", made[0].ID + "," + made[1].ID)));

            Assert.Equal("2%成功删除2个圈子！", admin.Post("Admin/GarreNix/GarrenixMemberqz.aspx", SiteClient.Form("Option", "del", "ID", first + "," + second)));
            Assert.Contains("\"value\":\"\"", admin.Ajax("PelneLor.Web.Admin.GarreNix.Garrenixlist", "Del", "{\"IDStr\":\"" + parent.ID + "_" + child.ID + "\"}"));
            Assert.Contains("\"value\":\"\"", admin.Ajax("PelneLor.Web.Admin.GarreNix.Garrenixlist", "Del", "{\"IDStr\":\"0_" + parent.ID + "\"}"));
            Assert.Empty(categories.GetListByColumn("ID", parent.ID));
        }

        [Fact]
        public void AtMostThreeCirclesAreRecommended()
        {
            string name = "推荐圈" + Tick();
            SiteClient admin = SiteClient.Admin();
            PelneLor.BLL.GarrenixEstablish circles = new PelneLor.BLL.GarrenixEstablish();
            List<int> ids = new List<int>();
            try
            {
                // All current recommendations are withdrawn first so the cap counts only this
                // test's circles.
                foreach (PelneLor.Model.GarrenixEstablish recommended in circles.GetListqz(" Recommend = 1"))
                {
                    admin.Ajax("PelneLor.Web.Admin.GarreNix.GarrenixMemberqz", "jsh", "{\"IDStr\":" + recommended.ID + "}");
                }
                string answer = "";
                // At most four circles are tried. The loop ends as soon as a recommendation is
                // answered with "asd", which with a cap of three is the fourth.
                for (int i = 0; i < 4 && answer != "asd"; i++)
                {
                    ids.Add(NewCircle(name + i, 0));
                    answer = Regex.Match(admin.Ajax("PelneLor.Web.Admin.GarreNix.GarrenixMemberqz", "tjh", "{\"IDStr\":" + ids[i] + "}"), "\"value\":\"([^\"]*)\"").Groups[1].Value;
                }
                Assert.Equal("asd", answer);
                Assert.Equal(3, circles.GetListqz(" Recommend = 1").Count);
                // Singleline lets the match span the recommended section up to the all-circles
                // heading, so the first circle must be inside it.
                Assert.Contains(name + "0", Regex.Match(admin.Get("Admin/GarreNix/GarrenixMemberqz.aspx"), "推荐的圈子.*全部圈子", RegexOptions.Singleline).Value);
            }
            finally
            {
                // Each created circle is un-recommended before it is deleted, whether or not the
                // asserts passed.
                foreach (int id in ids)
                {
                    admin.Ajax("PelneLor.Web.Admin.GarreNix.GarrenixMemberqz", "jsh", "{\"IDStr\":" + id + "}");
                    circles.Delect(id);
                }
            }
        }

        private static void AddQuestion(SiteClient admin, string survey, string content, string type, string options)
        {
            // The page is loaded first so the postback carries this survey's id in the URL and the
            // page's current form state.
            admin.Get("Admin/Questionnaire/Question.aspx?Action=Add&SurveyID=" + survey);
            admin.PostBack(SiteClient.Form(M + "tbContent", content, M + "ClassID", "", M + "rbPutout", "1", M + "QuestionType", type,
                M + "tbOption", options, M + "submitButton", "保存"));
            Assert.Contains("添加栏目成功", admin.Html);
        }

        private static void AddKeyword(SiteClient admin, string word, string order)
        {
            // Reloading the list before each add makes every postback start from a fresh form,
            // whatever page the client showed before.
            admin.Get("Admin/Accessories/Rmcx.aspx");
            admin.PostBack(SiteClient.Form("TextBox2", word, "TextBox3", "", "TextBox1", order, "Button1", "保存"));
        }

        /// <summary>
        /// Returns the keyword column in row order. The cleanup uses the list position as the
        /// GridView row index for Delete$n.
        /// </summary>
        private static List<string> KeywordRows(SiteClient admin)
        {
            List<string> names = new List<string>();
            foreach (Match m in Regex.Matches(admin.Html, "<tr>\\s*<td>([^<]*)</td><td>\\d+</td>"))
                names.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            return names;
        }

        private static PelneLor.Model.HailFellowLink Link(string site, int publisher, int publisherType, int state)
        {
            return new PelneLor.Model.HailFellowLink
            {
                SiteName = site, SiteUrl = "http://example.com/", SiteLogo = "", SiteLevel = 1, SiteContent = "", SiteLinkType = 0,
                SiteState = state, SiteOnClick = 0, Update = DateTime.Now, PutoutID = publisher, PutoutTyID = publisherType
            };
        }

        /// <summary>
        /// Create's result isn't used; the id is read back by name, so the name has to be unique,
        /// which the Tick suffix ensures.
        /// </summary>
        private static int NewCircle(string name, int category)
        {
            PelneLor.BLL.GarrenixEstablish circles = new PelneLor.BLL.GarrenixEstablish();
            circles.Create(new PelneLor.Model.GarrenixEstablish
            {
                Member = "m", GarrenixID = category, Datetime = DateTime.Now, Garrenixname = name, Garrenixnamegj = "", Province = "", City = "",
                Opengrade = "", Joinaway = "", Picture = "", Briefintroduction = "", Area = "", Announce = ""
            });
            return circles.GetListByColumn("Garrenixname", name)[0].ID;
        }

        private static string Tick()
        {
            // Keeps the tick count after its eighth digit. With an 18-digit count, that leaves ten
            // digits, which change every 100 ns and wrap every 1000 seconds.
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        private static Dictionary<string, string> With(Dictionary<string, string> fields, string name, string value)
        {
            // Copying leaves the caller's dictionary untouched, so calls can be nested to change
            // several fields from one base set.
            Dictionary<string, string> copy = new Dictionary<string, string>(fields);
            copy[name] = value;
            return copy;
        }

        private static List<KeyValuePair<string, Tuple<string, string, byte[]>>> Upload(string field, string fileName, byte[] file, string contentType)
        {
            // One file part per entry, keyed by form field: the tuple holds the file name, the
            // content type and the bytes.
            return new List<KeyValuePair<string, Tuple<string, string, byte[]>>>
            {
                new KeyValuePair<string, Tuple<string, string, byte[]>>(field, Tuple.Create(fileName, contentType, file))
            };
        }
    }
}
