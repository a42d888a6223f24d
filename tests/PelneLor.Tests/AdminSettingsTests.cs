/*
 * Drives the administration pages of a running site through SiteClient and checks both the
 * returned HTML and the rows read back through the BLL classes. Each test makes its names unique
 * with DateTime.Now.Ticks, so repeated runs do not collide with rows left by earlier ones, and
 * several tests put back the values they changed or delete what they created. Helpers such as
 * AddShortcut, AddRegion and CreateAdministrator create rows and return their ids for database
 * lookups. InputValue and LinkOf scrape field values and postback targets from the markup. Submit
 * and PostBack take no address, so each is used only after the client has loaded the page it posts
 * to.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator's settings: the shortcut menu, the site parameters, the
    /// database backup, regions and the city switch, administrator roles and their rights.
    /// </summary>
    public class AdminSettingsTests
    {
        /// <summary>
        /// Naming-container prefix of controls inside the main content placeholder; for example, P
        /// + "TextBox1" gives the posted field name "ctl00$ContentPlaceHolderMain$TextBox1".
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolderMain$";

        /// <summary>
        /// Returns the value of the input whose value attribute comes directly before its name
        /// attribute, so it depends on that attribute order in the markup. When nothing matches,
        /// Groups[1].Value is "", so a missing field reads as an empty string rather than throwing.
        /// </summary>
        private static string InputValue(string html, string name)
        {
            // The name is escaped because the '$' separators in control names are regex anchors.
            return Regex.Match(html, "value=\"([^\"]*)\" name=\"" + Regex.Escape(name) + "\"").Groups[1].Value;
        }

        #region shortcut menu
        [Fact]
        public void ShortcutEntriesAreAddedEditedShownAndDeletedWithTheirChildren()
        {
            SiteClient site = SiteClient.Admin();
            // The ticks suffix keeps the entry name unique across runs, so lookups by name find
            // only this run's rows.
            string name = "nav" + DateTime.Now.Ticks;
            AddShortcut(site, "0", name, "ModifyPass.aspx?" + name);
            Assert.Contains("快捷导航添加一项成功", site.Html);
            // The same name and address are added a second time; the Single check below shows this
            // does not give a second top-level row.
            AddShortcut(site, "0", name, "ModifyPass.aspx?" + name);
            int parent = ShortcutIds(name)[0];
            Assert.Single(ShortcutIds(name));
            // Adds a child under the parent's id, which is posted as the DropDownList1 value.
            AddShortcut(site, parent.ToString(), name + "c", "ModifyPass.aspx?c");
            int child = ShortcutIds(name + "c")[0];

            // the entry under another one opens with its parent chosen and is saved under a new name
            site.Get("Admin/ShortcutNavAdd.aspx?Edit=" + child + "&ParID=" + parent);
            Assert.Contains("<option selected=\"selected\" value=\"" + parent + "\">", site.Html);
            site.Submit(SiteClient.Form(P + "TextBox1", name + "d", P + "Button1", "保存"));
            Assert.Contains("修改成功", site.Html);
            Assert.Single(ShortcutIds(name + "d"));

            // the menu of the shell shows the chosen entries only (the seeded ones stay chosen)
            site.Get("Admin/ShortcutNavigation.aspx?pv=1,2,3,4," + parent + ",");
            Assert.Contains("快捷菜单显示的修改成功", site.Html);
            site.Get("Admin/index.aspx");
            Assert.Contains(">" + name + "</a>", site.Html);
            Assert.DoesNotContain(name + "d", site.Html);
            // a visitor who is not signed in does not change the choice
            new SiteClient().Get("Admin/ShortcutNavigation.aspx?pv=1,");
            // The parent is still in the menu, so the visitor's request changed nothing.
            Assert.Contains(">" + name + "</a>", site.Get("Admin/index.aspx"));

            // Deleting only the parent's id also removes its child, which the empty lookup of the
            // child's new name confirms.
            site.Post("Admin/ShortcutNavList.aspx", SiteClient.Form("Option", "del", "ID", parent + ","));
            Assert.StartsWith("2%", site.Html);
            Assert.Empty(ShortcutIds(name + "d"));
        }

        /// <summary>
        /// Loads the add page and then submits it. A parent of "0" places the entry at the top
        /// level, and CheckBox1 is ticked. The outcome is not checked here; callers read site.Html
        /// or ShortcutIds.
        /// </summary>
        private static void AddShortcut(SiteClient site, string parent, string name, string url)
        {
            site.Get("Admin/ShortcutNavAdd.aspx");
            site.Submit(SiteClient.Form(P + "DropDownList1", parent, P + "TextBox1", name, P + "TextBox2", url, P + "CheckBox1", "on", P + "Button1", "添加"));
        }

        /// <summary>
        /// Reads every entry whose parid is at least 0 and keeps the ids whose name matches
        /// exactly, in the order GetList returns them.
        /// </summary>
        private static List<int> ShortcutIds(string name)
        {
            List<int> ids = new List<int>();
            // A null list from GetList is treated as an empty one, so the result is then an empty
            // list.
            foreach (PelneLor.Model.ShortcutNav nav in new PelneLor.BLL.ShortcutNav().GetList("parid>=0") ?? new List<PelneLor.Model.ShortcutNav>())
                if (nav.navName == name) ids.Add(nav.id);
            return ids;
        }
        #endregion

        #region site parameters
        [Fact]
        public void SiteConfigurationIsSavedAndShownAgain()
        {
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/WebsiteInstall/Website.aspx");
            // The current description is kept so it can be written back after the check.
            string old = InputValue(site.Html, P + "txtmms");
            string text = "描述" + DateTime.Now.Ticks;
            // The same post closes the forum by setting rbWhetherBBS to "1".
            site.Submit(SiteClient.Form(P + "txtmms", text, P + "rbWhetherBBS", "1", P + "Button1", "保存设置"));
            Assert.Contains("修改成功", site.Html);
            site.Get("Admin/WebsiteInstall/Website.aspx");
            Assert.Equal(text, InputValue(site.Html, P + "txtmms"));
            // This restoring post leaves out rbWhetherBBS, so the stored flag shows what the
            // reloaded form carried for it.
            site.Submit(SiteClient.Form(P + "txtmms", old, P + "Button1", "保存设置"));
            // the closed forum is shown as stored, so saving the other settings keeps it closed
            Assert.Equal(1, new PelneLor.BLL.Websitepz().GetAll()[0].WP_Gblt);
            site.Get("Admin/WebsiteInstall/Website.aspx");
            // Reopens the forum with rbWhetherBBS "0" after the checks.
            site.Submit(SiteClient.Form(P + "rbWhetherBBS", "0", P + "Button1", "保存设置"));
        }

        [Fact]
        public void SystemProductMailAndWatermarkSettingsAreSaved()
        {
            SiteClient site = SiteClient.Admin();
            // Each row holds the page address, the field to change, the save button's name and the
            // text expected after saving.
            string[][] pages =
            {
                new[] { "Admin/System_Main.aspx", "SysContorl$tbKey", "SysContorl$Button1", "保存成功" },
                new[] { "Admin/WebsiteInstall/WebsitePro.aspx", P + "txtwz", P + "Button1", "修改成功" },
                new[] { "Admin/WebsiteInstall/mailEstablish.aspx", P + "txtServerSmtp", P + "Button1", "修改成功" },
                new[] { "Admin/WebsiteInstall/DiagramEstablish.aspx", P + "txtWriting", P + "Button1", "修改成功" }
            };
            // For each page, the loop keeps the old value, saves a unique one, checks the reply,
            // reloads to compare, then saves the old value back.
            foreach (string[] page in pages)
            {
                site.Get(page[0]);
                string old = InputValue(site.Html, page[1]);
                // The value is unique per page because the ticks are read anew on each pass.
                string text = "v" + DateTime.Now.Ticks;
                // the mail page shows the password as stars and saves what the box holds
                site.Submit(SiteClient.Form(page[1], text, page[2], "保存设置", P + "txtPwd", ""));
                Assert.Contains(page[3], site.Html);
                site.Get(page[0]);
                Assert.Equal(text, InputValue(site.Html, page[1]));
                site.Submit(SiteClient.Form(page[1], old, page[2], "保存设置", P + "txtPwd", ""));
            }

            // the watermark positions offered are those the product pictures are stamped at (Product.aspx.cs: 1-5, 7, 9)
            site.Get("Admin/WebsiteInstall/DiagramEstablish.aspx");
            Assert.DoesNotContain(">右中<", site.Html);
            Assert.DoesNotContain(">中下<", site.Html);
        }

        [Fact]
        public void RegistrationFieldsAreWrittenToTheRegionFileAndReadBack()
        {
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/WebsiteInstall/Customercsz.aspx");
            // lbbx and lbxt carry comma-separated registration field names. In the form as first
            // loaded, lbbx starts with the Regverify option.
            Assert.Matches("<select name=\"lbbx\"[^>]*>\\s*<option value=\"Regverify\">", site.Html);
            // a gift period ending before it starts is refused
            site.Submit(SiteClient.Form("lbbx", "Regverify", "lbxt", "RegName,RegPhone", "dpStart", "2030-01-02", "dpEnd", "2030-01-01", "Button1", "保存设置"));
            Assert.Contains("结束日期小于开始日期", site.Html);
            // The refused post must not also report a save.
            Assert.DoesNotContain("修改成功", site.Html);

            site.Get("Admin/WebsiteInstall/Customercsz.aspx");
            // RegPhone moves from lbxt into lbbx.
            site.Submit(SiteClient.Form("lbbx", "Regverify,RegPhone", "lbxt", "RegName", "Button1", "保存设置"));
            Assert.Contains("修改成功", site.Html);
            site.Get("Admin/WebsiteInstall/Customercsz.aspx");
            // After saving, lbbx lists its fields in the posted order, with RegPhone after
            // Regverify.
            Assert.Matches("<select name=\"lbbx\"[^>]*>\\s*<option value=\"Regverify\">验证码</option>\\s*<option value=\"RegPhone\">", site.Html);
            site.Get("Admin/XML/Region.xml");
            // In lbbx, RegPhone is written to Region.xml with isnull="1", and Region.html renders
            // it as a text input.
            Assert.Contains("isnull=\"1\" name=\"RegPhone\"", site.Html);
            site.Get("Region.html");
            Assert.Contains("<input type=\"text\" name=\"RegPhone\"", site.Html);

            site.Get("Admin/WebsiteInstall/Customercsz.aspx");
            // RegPhone goes back into lbxt, which writes isnull="0", and the default group is set
            // to 2.
            site.Submit(SiteClient.Form("lbbx", "Regverify", "lbxt", "RegName,RegPhone", "DropDownList1", "2", "Button1", "保存设置"));
            site.Get("Admin/XML/Region.xml");
            Assert.Contains("isnull=\"0\" name=\"RegPhone\"", site.Html);
            // the default group chosen for new members is saved and shown chosen again
            Assert.Equal("2", new PelneLor.BLL.Customercsz().GetAll()[0].CP_Zchssz);
            Assert.Contains("<option selected=\"selected\" value=\"2\">", site.Get("Admin/WebsiteInstall/Customercsz.aspx"));
            // Puts the default group back to 1.
            site.Submit(SiteClient.Form("lbbx", "Regverify", "lbxt", "RegName,RegPhone", "DropDownList1", "1", "Button1", "保存设置"));
        }
        #endregion

        #region database backup
        [Fact]
        public void DatabaseBackupIsWrittenAndDownloaded()
        {
            SiteClient site = SiteClient.Admin();
            // its two image buttons show pictures the site has (WebClient throws on a 404)
            MatchCollection buttons = Regex.Matches(site.Get("Admin/WebsiteInstall/BackDatabase.aspx"), "<input type=\"image\"[^>]* src=\"([^\"]+)\"");
            Assert.Equal(2, buttons.Count);
            foreach (Match button in buttons)
                new WebClient().DownloadData(new Uri(site.Url, button.Groups[1].Value));
            // Clicking an image button posts its click coordinates as name.x and name.y fields.
            site.PostBack(SiteClient.Form(P + "ImageButton1.x", "1", P + "ImageButton1.y", "1"));
            Assert.DoesNotContain("备份数据库时出错", site.Html);
            Assert.DoesNotContain("没有找到备份数据库文件", site.Html);
            // the page sends the backup file alone, not its server path after it
            Assert.DoesNotContain(DateTime.Now.ToString("yyyy年MM月dd日") + "数据库备份.dat", site.Html);
            // A reply longer than 10000 characters shows that the file body was sent, not just a
            // page.
            Assert.True(site.Html.Length > 10000);
        }
        #endregion

        #region regions
        [Fact]
        public void RegionsAreAddedEditedSwitchedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "省" + DateTime.Now.Ticks;
            // A province has parent 0, and the reply links back to the top-level list.
            int province = AddRegion(site, 0, name);
            Assert.Contains("default.aspx?FID=0", site.Html);
            int city = AddRegion(site, province, name + "市");
            // The city's ParentPath joins the root and its parent; for province 57 it is "0,57".
            // The province's Child count becomes 1.
            Assert.Equal("0," + province, Region(city).ParentPath);
            Assert.Equal(1, Region(province).Child);

            site.Get("Admin/Area/Area_Operation.aspx?operationType=Edit&ID=" + city + "&FID=" + province);
            // sltParentID is posted without the prefix because it is a plain select, not a server
            // control.
            site.Submit(SiteClient.Form(P + "txtCName", name + "城", "sltParentID", province.ToString(), P + "btnSubmit", "保存"));
            Assert.Contains("修改省份成功", site.Html);
            Assert.Equal(name + "城", Region(city).Province_city);
            // editing the province keeps its child count
            int? children = Region(province).Child;
            site.Get("Admin/Area/Area_Operation.aspx?operationType=Edit&ID=" + province + "&FID=0");
            site.Submit(SiteClient.Form(P + "txtCName", name, "sltParentID", "0", P + "btnSubmit", "保存"));
            Assert.Contains("修改省份成功", site.Html);
            Assert.Equal(children, Region(province).Child);

            site.Get("Admin/Area/default.aspx?FID=" + province);
            Assert.Contains(name + "城", site.Html);
            // ctl01 is the first repeater row, which is the city, the only child. Its lbtUse
            // postback sets IsUse to 0.
            site.PostBack(SiteClient.Form("__EVENTTARGET", P + "rptArea$ctl01$lbtUse"));
            Assert.Equal(0, Region(city).IsUse);

            site.Get("Admin/Area/Area_List.aspx?Action=BuildCityJS");
            Assert.Contains("生成地区JS成功", site.Html);
            site.Get("JS/Area.js");
            // The built script links each province to the city-switch address with its id.
            Assert.Contains("/Cookie.aspx?ConversionCity=" + province + "'", site.Html);

            // a visitor switches to the city; the sub-station keeps its region path in a cookie
            site.Get("Cookie.aspx?ConversionCity=" + city);
            // The comma between the ids appears as "%252c": "%2c" encoded a second time, so '%'
            // becomes "%25".
            Assert.Contains(province + "%252c" + city, site.Cookie("PelneLor_City"));

            site.Get("Admin/Area/Area_List.aspx");
            // The province's row position in the top-level list is unknown, so LinkOf finds its
            // delete target. A region with a child is refused.
            site.PostBack(SiteClient.Form("__EVENTTARGET", LinkOf(site.Html, province, "lbtDel")));
            Assert.Contains("请删除子节点在删除该项", site.Html);
            site.Get("Admin/Area/Area_List.aspx?FID=" + province);
            // The city is the first row under the province, so it is deleted first.
            site.PostBack(SiteClient.Form("__EVENTTARGET", P + "rptArea$ctl01$lbtDel"));
            Assert.Contains("删除城市成功", site.Html);
            site.Get("Admin/Area/Area_List.aspx");
            // With no child left, deleting the province succeeds, as the empty lookup by ID shows.
            site.PostBack(SiteClient.Form("__EVENTTARGET", LinkOf(site.Html, province, "lbtDel")));
            Assert.Empty(new PelneLor.BLL.Provinces().GetListByColumn("ID", province));
        }

        [Fact]
        public void MovingARegionSwapsItWithItsNeighbourUnderTheSameParent()
        {
            SiteClient site = SiteClient.Admin();
            string name = "移" + DateTime.Now.Ticks;
            int province = AddRegion(site, 0, name);
            int first = AddRegion(site, province, name + "甲");
            int second = AddRegion(site, province, name + "乙");

            site.Get("Admin/Area/Area_List.aspx?FID=" + province);
            // The first row's up link is rendered disabled, since nothing above it can be swapped
            // with it.
            Assert.Contains("aspNetDisabled", Regex.Match(site.Html, "<a[^>]*ctl01_lbtUp[^>]*>").Value);
            // an administrator who may only view does not move it
            string viewer = "av" + DateTime.Now.Ticks;
            // The role list starts with a comma, in the same form RoleMember stores, as
            // RolesAreAddedGivenMembersAndDeleted checks.
            CreateAdministrator(viewer, "," + new PelneLor.BLL.Role().GetListByColumn("RoleName", "查看员")[0].RoleID);
            SiteClient view = new SiteClient();
            view.SignInAdmin(viewer, "a");
            Assert.Contains(name + "乙", view.Get("Admin/Area/Area_List.aspx?FID=" + province));
            // ctl02 is the second row, the second child; its up postback from the viewer leaves
            // the order unchanged.
            view.PostBack(SiteClient.Form("__EVENTTARGET", P + "rptArea$ctl02$lbtUp"));
            Assert.True(Region(first).OrderID < Region(second).OrderID);
            // The same postback from the full administrator swaps the two OrderIDs.
            site.PostBack(SiteClient.Form("__EVENTTARGET", P + "rptArea$ctl02$lbtUp"));
            Assert.True(Region(second).OrderID < Region(first).OrderID);
            // The children are deleted before their province. The viewer account created here is
            // left in place.
            foreach (int id in new[] { first, second, province })
                new PelneLor.BLL.Provinces().Delete(new PelneLor.Model.Provinces { ID = id });
        }

        /// <summary>
        /// Loads the add page under the given parent, submits the name with an English name of "E"
        /// plus the name's length (a 20-character name gives "E20"), checks the reply, and returns
        /// the id of the first region with that name.
        /// </summary>
        private static int AddRegion(SiteClient site, int parent, string name)
        {
            site.Get("Admin/Area/Area_Operation.aspx?FID=" + parent);
            site.Submit(SiteClient.Form(P + "txtCName", name, P + "txtECName", "E" + name.Length, "sltParentID", parent.ToString(), P + "btnSubmit", "保存"));
            Assert.Contains("添加省份成功", site.Html);
            return new PelneLor.BLL.Provinces().GetListByColumn("Province_city", name)[0].ID;
        }

        /// <summary>
        /// Reads one region by id. Indexing [0] throws once the region has been deleted, so deleted
        /// regions are checked with GetListByColumn directly.
        /// </summary>
        private static PelneLor.Model.Provinces Region(int id)
        {
            return new PelneLor.BLL.Provinces().GetListByColumn("ID", id)[0];
        }

        /// <summary>
        /// Finds the first link to the region's children and, by lazy matching across lines, the
        /// nearest following control index of the given button, then builds its event target. If
        /// nothing matches, the index is empty and the target is left malformed.
        /// </summary>
        private static string LinkOf(string html, int id, string button)
        {
            Match row = Regex.Match(html, "FID=" + id + "\">.*?\\$(ctl\\d+)\\$" + button, RegexOptions.Singleline);
            return P + "rptArea$" + row.Groups[1].Value + "$" + button;
        }
        #endregion

        #region roles
        [Fact]
        public void RolesAreAddedGivenMembersAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string role = "角色" + DateTime.Now.Ticks;
            site.Get("Admin/Consumer/RoleManageadd.aspx");
            site.Submit(SiteClient.Form(P + "tbCategriesName", role, P + "tbDescription", "测试", P + "Button1", "保存"));
            // A successful save lands on the role list.
            Assert.EndsWith("/Admin/Consumer/RoleManage.aspx", site.Url.AbsolutePath);
            Assert.Single(new PelneLor.BLL.Role().GetListByColumn("RoleName", role));
            site.Get("Admin/Consumer/RoleManageadd.aspx");
            // A second role with the same name is refused.
            site.Submit(SiteClient.Form(P + "tbCategriesName", role, P + "Button1", "保存"));
            Assert.Contains("也有此角色名", site.Html);

            int roleId = new PelneLor.BLL.Role().GetListByColumn("RoleName", role)[0].RoleID;
            // The administrator starts with no roles.
            int admin = CreateAdministrator("rm" + DateTime.Now.Ticks, "");
            site.Get("Admin/Consumer/RoleMember.aspx?Pro_ID=" + roleId);
            // Button3 moves the chosen administrator from lbOption into the role, and the reloaded
            // page lists them first in lbOption2.
            site.Submit(SiteClient.Form(P + "lbOption", admin.ToString(), P + "Button3", "加入角色"));
            Assert.Matches("lbOption2\"[^>]*>\\s*<option value=\"" + admin + "\"", site.Html);
            // Admin_Role becomes the role id after a comma; for role 12 it is ",12".
            Assert.Equal("," + roleId, Administrator(admin).Admin_Role);
            site.Submit(SiteClient.Form(P + "lbOption2", admin.ToString(), P + "Button4", "移出角色"));
            // Removing the administrator from the role leaves Admin_Role empty.
            Assert.Equal("", Administrator(admin).Admin_Role);

            site.Post("Admin/Consumer/RoleManage.aspx", SiteClient.Form("Option", "del", "ID", roleId.ToString()));
            Assert.Empty(new PelneLor.BLL.Role().GetListByColumn("RoleName", role));
        }

        [Fact]
        public void AMemberOfTheViewingRoleMayViewButNotDeleteOrModify()
        {
            int viewRole = new PelneLor.BLL.Role().GetListByColumn("RoleName", "查看员")[0].RoleID;
            string name = "rv" + DateTime.Now.Ticks;
            CreateAdministrator(name, "," + viewRole);
            SiteClient site = new SiteClient();
            site.SignInAdmin(name, "a");
            // Signing in with password "a" lands on the shell's index page.
            Assert.EndsWith("/Admin/index.aspx", site.Url.AbsolutePath);

            site.Get("Admin/Consumer/RoleManage.aspx");
            Assert.Contains("查看员", site.Html);
            // The list shows the viewing role without its delete link, and a direct delete post
            // still leaves the role in place.
            Assert.DoesNotContain("javascript:DelRole(", site.Html);
            site.Post("Admin/Consumer/RoleManage.aspx", SiteClient.Form("Option", "del", "ID", viewRole.ToString()));
            Assert.NotEmpty(new PelneLor.BLL.Role().GetListByColumn("RoleID", viewRole));
            // the friendship links' 删除选中链接 carries the delete right as each row's 删除 does (the page deletes unchecked)
            Assert.Contains("delSelected('f')", site.Get("Admin/Accessories/HailFellowLinkList.aspx"));
            // so do the other lists whose pages delete unchecked: their 删除选中 is handed the right, or shown only with it
            SiteClient admin = SiteClient.Admin();
            // The batch-delete call is handed 'f' for the viewer and 't' for the full
            // administrator.
            Assert.Contains("BatchDelete('f')", site.Get("Admin/OrderCard/CardList.aspx"));
            Assert.Contains("BatchDelete('t')", admin.Get("Admin/OrderCard/CardList.aspx"));
            Assert.Contains("BatchDelete('f')", site.Get("Admin/Accessories/Collection.aspx"));
            Assert.Contains("delSelected('f')", site.Get("Admin/Shop/ShopManager.aspx"));
            // Each page must open for the viewer, identified by its location text. Its
            // batch-delete button is shown to the full administrator only.
            foreach (string page in new[] { "Admin/Product/Pro_Auction_List.aspx", "Admin/Product/Pro_IntePurchaseList.aspx", "Admin/Product/Pro_Gift_list.aspx", "Admin/Shop/InvoiManage.aspx", "Admin/Product/Tag_List.aspx", "Admin/Product/ProProperty_list.aspx", "Admin/Product/Product_List.aspx" })
            {
                Assert.Contains("当前位置", site.Get(page));
                Assert.DoesNotContain("value=\"删除选中\"", site.Html);
                Assert.Contains("value=\"删除选中\"", admin.Get(page));
            }
            // the units' 删除, which the page refuses without a word, is shown only with the right
            Assert.Contains("当前位置", site.Get("Admin/Product/Pro_UnitList.aspx"));
            Assert.DoesNotContain("postOption('Pro_UnitList.aspx', 'del'", site.Html);
            Assert.Contains("postOption('Pro_UnitList.aspx', 'del'", admin.Get("Admin/Product/Pro_UnitList.aspx"));
            // the reviews' 删除 link and action likewise (a review waiting for its check is listed)
            new PelneLor.BLL.PelneLor_Comment().Create(new PelneLor.Model.PelneLor_Comment { Cmt_Type = 1, Cmt_UserName = "会员", Cmt_IsRegUser = 1, Cmt_Content = "很好", Cmt_Title = name, Cmt_CommentedID = 0, Cmt_AuditingState = 0 });
            Assert.Contains(name, site.Get("Admin/Product/Comment_List.aspx"));
            Assert.DoesNotContain("act=del", site.Html);
            Assert.DoesNotContain("value=\"del\"", site.Html);
            Assert.Contains("act=del", admin.Get("Admin/Product/Comment_List.aspx"));

            // Saving the site settings as a viewer is refused with a message.
            site.Get("Admin/WebsiteInstall/Website.aspx");
            site.Submit(SiteClient.Form(P + "Button1", "保存设置"));
            Assert.Contains("没有修改网站配置的权限", site.Html);
        }

        [Fact]
        public void ARoleGivenTheViewRightOnRolepowerLetsItsAdministratorView()
        {
            string role = "权限" + DateTime.Now.Ticks, name = "rp" + DateTime.Now.Ticks;
            // no description, as 添加角色 stores an empty one (NULL)
            new PelneLor.BLL.Role().Create(new PelneLor.Model.Role { RoleName = role, Description = "" });
            int roleId = new PelneLor.BLL.Role().GetListByColumn("RoleName", role)[0].RoleID;
            CreateAdministrator(name, "," + roleId);
            SiteClient member = new SiteClient();
            member.SignInAdmin(name, "a");
            // A role with no rights cannot open the role list.
            Assert.Contains("没有查看此页面的权限", member.Get("Admin/Consumer/RoleManage.aspx"));

            SiteClient site = SiteClient.Admin();
            // the newest role is on the list's last page (the pager's Event/pageIndex; a higher index shows the last page)
            Assert.Contains("Rolepower.aspx?Pro_ID=" + roleId, site.Get("Admin/Consumer/RoleManage.aspx?Event=page&pageIndex=9999"));
            // its 修改 and 成员 pages open too
            Assert.Contains(role, site.Get("Admin/Consumer/RoleManageadd.aspx?Pro_ID=" + roleId));
            Assert.Contains(role, site.Get("Admin/Consumer/RoleMember.aspx?Pro_ID=" + roleId));
            site.Get("Admin/Consumer/Rolepower.aspx?Pro_ID=" + roleId);
            Assert.Contains(role, site.Html);
            // The tree's checkboxes are posted under their client ids. Box cs_1 is stored as
            // operate code 2.
            site.Submit(SiteClient.Form("ctl00_ContentPlaceHolderMain_TreeView1_cs_1", "on", P + "Button2", "保存"));
            Assert.Contains("角色权限保存成功", site.Html);
            Assert.Equal(new[] { 2 }, new PelneLor.BLL.Roles_Permissions().GetListByColumn("RoleID", roleId).ConvertAll(r => r.OperateCode).ToArray());

            // A fresh client signs in again, so the new right is checked in a new session.
            member = new SiteClient();
            member.SignInAdmin(name, "a");
            Assert.Contains(role, member.Get("Admin/Consumer/RoleManage.aspx?Event=page&pageIndex=9999"));

            // the page shows the role's right checked; a box left unchecked takes the right away; 审核 is offered too
            Assert.Contains("TreeView1_cs_1\" type=\"checkbox\" checked=\"checked\"", site.Get("Admin/Consumer/Rolepower.aspx?Pro_ID=" + roleId));
            // Only cs_0 and cs_4 are ticked, so code 2 is dropped and the stored codes become 1
            // and 5; each box index n maps to code n + 1.
            site.PostBack(SiteClient.Form("ctl00_ContentPlaceHolderMain_TreeView1_cs_0", "on", "ctl00_ContentPlaceHolderMain_TreeView1_cs_4", "on", P + "Button2", "保存"));
            Assert.Equal(new[] { 1, 5 }, new PelneLor.BLL.Roles_Permissions().GetListByColumn("RoleID", roleId).ConvertAll(r => r.OperateCode).ToArray());
            member = new SiteClient();
            member.SignInAdmin(name, "a");
            // 动态页面 checks PowerType.check (审核)
            Assert.DoesNotContain("没有查看该页面的权限", member.Get("Admin/Templates/Mo_Dynamic_Manage.aspx"));
        }

        /// <summary>
        /// Stores an administrator whose sign-in password is "a", with a management window from one
        /// day before now to one day after. roles is a comma-prefixed role id list, or "" for none.
        /// Returns the id of the first administrator with that name.
        /// </summary>
        internal static int CreateAdministrator(string name, string roles)
        {
            new PelneLor.BLL.Administrators().Create(new PelneLor.Model.Administrators
            {
                Admin_Name = name,
                Admin_PassWord = "0C9A8074F8640985DA6ABE73BA57ACCD", // MD5 of "a", as Admin/Default.aspx hashes it
                Admin_Popedom = "",
                Admin_LastLoginTime = DateTime.Now,
                Admin_LastLoginIP = "127.0.0.1",
                Admin_ManageStartTime = DateTime.Now.AddDays(-1),
                Admin_ManageEndTime = DateTime.Now.AddDays(1),
                Admin_Role = roles,
                Admin_Power = 1
            });
            return new PelneLor.BLL.Administrators().GetListByColumn("Admin_Name", name)[0].Admin_ID;
        }

        /// <summary>
        /// Reads one administrator by id, so changes to Admin_Role can be checked after each post.
        /// </summary>
        private static PelneLor.Model.Administrators Administrator(int id)
        {
            return new PelneLor.BLL.Administrators().GetListByColumn("Admin_ID", id)[0];
        }
        #endregion
    }
}
