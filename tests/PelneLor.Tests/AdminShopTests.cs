/*
 * Drives the administrator's shop pages over HTTP through a SiteClient signed in as admin, posting
 * the fields each WebForms page expects and then checking both the returned HTML and the rows read
 * back through the BLL classes. Every name gets a DateTime.Now.Ticks suffix so that searches and
 * Assert.Single find only the rows made by the current run. Most tests remove what they made
 * through the page's own delete action. Checked and Target scrape row ids and post-back targets
 * out of list pages, and NewShop, AddShopType and AddTheme fill the create forms that several
 * tests share. Each PostBack is preceded by a Get of the page it posts to, except where
 * AddShopType posts onto an edit page the caller has already loaded.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator keeps payment platforms and bank accounts, creates and edits shops, their
    /// categories and types, moderates shop announcements and second-level domains, and keeps the shop themes with
    /// their page templates and style sheets. Members come from the quick registration, shops from Admin/Shop/AddShop.
    /// </summary>
    public class AdminShopTests
    {
        /// <summary>
        /// Naming-container prefix of controls inside the master page's ContentPlaceHolderMain;
        /// fields that are posted bare, such as the list search boxes, sit outside it.
        /// </summary>
        private const string M = "ctl00$ContentPlaceHolderMain$";

        [Fact]
        public void AdminAddsFindsAndDeletesPaymentPlatformsAndBankAccounts()
        {
            // A unique name, so that the search on the list page returns exactly one row for
            // Assert.Single.
            string name = "pay" + DateTime.Now.Ticks;
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/PayTerrace/TerraceManageADD.aspx");
            // The add form; the list search below expects the platform kind chosen by ddPayment
            // "1" to appear in its row.
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "txtptmc", name }, { M + "ddPayment", "1" }, { M + "tbAccount", "pay@example.com" }, { M + "txtshid", "1200" },
                { M + "txtmy", "key" }, { M + "txtssfl", "1.5" }, { M + "TextBox1", "3" }, { M + "szsz", "0" }, { M + "Button1", "保存" }
            });
            Assert.Contains("添加支付平台信息成功", admin.Html);
            admin.Get("Admin/PayTerrace/TerraceManagelist.aspx");
            // The list page's search controls carry no M prefix; blank publisher and kind filters
            // leave the name as the only criterion.
            admin.PostBack(new Dictionary<string, string> { { "txtptmc", name }, { "txtfbr", "" }, { "DropDownList1", "" }, { "Button2", "搜索" } });
            Assert.Contains("财付通", admin.Html);
            // Checked returns the select-box id of every row shown, and the name search has
            // narrowed them to one.
            string id = Assert.Single(Checked(admin.Html));
            // A delete post with Option=del and an ID gets a plain reply of the form
            // "count%message", here one row removed.
            Assert.Equal("1%成功删除1条支付！", admin.Post("Admin/PayTerrace/TerraceManagelist.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", id } }));
            // The test expects GetId to return an empty model with a null TM_name, rather than
            // null, once the row is gone.
            Assert.Null(new PelneLor.BLL.TerraceManage().GetId(int.Parse(id)).TM_name);

            // a bank account with its logo, which goes into the upload folder the page names
            string bank = "bank" + DateTime.Now.Ticks;
            // The bank-account form is loaded first so that the file post-back goes to this page.
            admin.Get("Admin/PayTerrace/BankAccount.aspx");
            // PostBackFiles sends multipart data; each file is a (file name, content type, bytes)
            // tuple keyed by the FileUpload control's name.
            admin.PostBackFiles(new Dictionary<string, string>
            {
                { M + "txtzhmc", "张三" }, { M + "txtkhx", bank }, { M + "txtzh", "acc-1" }, { M + "txtkh", "6222" }, { M + "szsz", "0" },
                { M + "TextBox1", "2" }, { M + "txtjzsm", "" }, { M + "Button1", "保存" }
            }, new List<KeyValuePair<string, Tuple<string, string, byte[]>>> { new KeyValuePair<string, Tuple<string, string, byte[]>>(M + "FileUpload1",
                Tuple.Create("bank.png", "image/png", Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"))) });
            Assert.Contains("添加银行帐户信息成功", admin.Html);
            int total, pages;
            // Paged lookup: page 1 of size 10, with total and pages returned as out values; the
            // unique bank name leaves a single match.
            string icon = Assert.Single(new PelneLor.BLL.BankAccount().GetListByColumn("BC_Bankac", bank, 1, 10, out total, out pages)).BC_Icon;
            // The stored icon path is relative to the site root, so it can be fetched straight
            // back through the client.
            Assert.StartsWith("YXUploadFile/PayTerrace/", icon);
            Assert.StartsWith("\uFFFDPNG", admin.Get(icon)); // the stored picture (its first byte read as UTF-8)
            admin.Get("Admin/PayTerrace/BankAccount_list.aspx");
            // TextBox3 filters by the publishing administrator; the later search leaves it blank
            // so that only the bank name decides.
            admin.PostBack(new Dictionary<string, string> { { "TextBox1", bank }, { "TextBox2", "" }, { "TextBox3", "admin" }, { "Button1", "搜索帐号" } });
            Assert.Contains("张三", admin.Html);
            id = Assert.Single(Checked(admin.Html));
            Assert.Equal("1%成功删除1条支付！", admin.Post("Admin/PayTerrace/BankAccount_list.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", id } }));
            admin.Get("Admin/PayTerrace/BankAccount_list.aspx");
            admin.PostBack(new Dictionary<string, string> { { "TextBox1", bank }, { "TextBox2", "" }, { "TextBox3", "" }, { "Button1", "搜索帐号" } });
            // The account is gone under any publisher, so no select boxes are rendered.
            Assert.Empty(Checked(admin.Html));

            // a picture of 5 MB reaches the page, which refuses it (ImagesMaxSize, 2048 KB) with its message
            admin.Get("Admin/PayTerrace/BankAccount.aspx");
            // Only the fields the page checks before saving are posted; the upload is refused
            // before any row is written.
            admin.PostBackFiles(new Dictionary<string, string> { { M + "txtzhmc", "李四" }, { M + "txtkhx", bank }, { M + "szsz", "0" }, { M + "Button1", "保存" } },
                new List<KeyValuePair<string, Tuple<string, string, byte[]>>> { new KeyValuePair<string, Tuple<string, string, byte[]>>(M + "FileUpload1",
                Tuple.Create("big.png", "image/png", new byte[5 << 20])) });
            Assert.Contains("大于了2048KB", admin.Html);
        }

        [Fact]
        public void AdminCreatesAShopForAMemberAuditsAndDeletesIt()
        {
            SiteClient admin = SiteClient.Admin();
            string name = "店" + DateTime.Now.Ticks;
            PelneLor.BLL.ShopCategory categories = new PelneLor.BLL.ShopCategory();
            // The category is made directly through the BLL as a top-level entry (scPath "0") in
            // use, so the shop edit form can offer it.
            categories.Create(new PelneLor.Model.ShopCategory { scName = "c" + name, IsUse = 1, AddDate = DateTime.Now, scPath = "0" });
            int category = categories.GetListByColumn("scName", "c" + name)[0].scID;
            // Each call registers a fresh member, so the second NewShop below belongs to another
            // member and clashes only on the shop name.
            int uid = NewShop(admin, name, "d" + DateTime.Now.Ticks);
            Assert.Contains("店铺创建成功", admin.Html);
            PelneLor.Model.PelneLor_Shop shop = Assert.Single(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("ShopName", name));
            Assert.Equal(uid, shop.UID);
            // ShopNum is the member id padded to six digits: uid 42 gives "000042".
            Assert.Equal(uid.ToString("000000"), shop.ShopNum);
            // A shop created by the administrator starts unaudited (State 0), and its owner's
            // UserType becomes 2.
            Assert.Equal(0, shop.State);
            Assert.Equal(2, new PelneLor.BLL.UserCommon().GetListByColumn("UID", uid)[0].UserType);
            NewShop(admin, name, "e" + DateTime.Now.Ticks);
            // Same name with a different domain and owner is refused, so the name alone must be
            // unique.
            Assert.Contains("该店铺已经存在", admin.Html);

            // The shop edit page posts its controls without the M prefix; CheckBoxList1$n is the
            // n-th checkbox item.
            admin.Get("Admin/Shop/Shop.aspx?ID=" + shop.SID);
            admin.PostBack(new Dictionary<string, string>
            {
                { "DropDownList1", category.ToString() }, { "TextBox1", "5" }, { "TextBox2", "7" },
                { "CheckBoxList1$0", "推荐店铺" }, { "CheckBoxList1$3", "已审核" }, { "Btn1", "修改" }
            });
            Assert.Contains("店铺信息修改成功", admin.Html);
            shop = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", shop.SID)[0];
            // Attribute is a comma list of six flags; checking item 0 sets position 0, while item
            // 3, the audit box, is stored as State 1 and not in Attribute.
            Assert.Equal("1,0,0,0,0,0", shop.Attribute);
            Assert.Equal(1, shop.State);
            Assert.Equal(category, shop.ShopType);
            // the list's filter: audited, recommended, any other attribute
            admin.Get("Admin/Shop/ShopManager.aspx");
            // Filtering by recommended plus audited must include the shop.
            admin.PostBack(new Dictionary<string, string> { { M + "CheckBoxList1$0", "推荐店铺" }, { M + "CheckBoxList1$3", "已审核" }, { M + "Button5", "分类查询" } });
            Assert.Contains(name, admin.Html);
            // Asking for item 1, which the shop lacks, together with audited must leave it out, so
            // the filter requires every checked attribute.
            admin.PostBack(new Dictionary<string, string> { { M + "CheckBoxList1$1", "旺铺" }, { M + "CheckBoxList1$3", "已审核" }, { M + "Button5", "分类查询" } });
            Assert.DoesNotContain(name, admin.Html);

            // ShopManager answers the same Option=del post format as the payment lists.
            Assert.Equal("1%成功删除1条数据！", admin.Post("Admin/Shop/ShopManager.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", shop.SID.ToString() } }));
            Assert.Empty(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("ShopName", name));
        }

        [Fact]
        public void AdminAddsRenamesSwitchesOffAndDeletesAShopCategory()
        {
            string name = "cat" + DateTime.Now.Ticks;
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/Shop/ShopCategoryOperation.aspx");
            // The category form's controls use the M prefix; rblIsUse "1" creates it in use.
            admin.PostBack(new Dictionary<string, string> { { M + "txtName", name }, { M + "rblIsUse", "1" }, { M + "btnSubmit", "保存" } });
            Assert.Contains("添加成功", admin.Html);
            int id = Assert.Single(new PelneLor.BLL.ShopCategory().GetListByColumn("scName", name)).scID;
            // The SCID query puts the same form into edit mode, so the same button now updates the
            // row.
            admin.Get("Admin/Shop/ShopCategoryOperation.aspx?SCID=" + id);
            Assert.Contains(name, admin.Html);
            admin.PostBack(new Dictionary<string, string> { { M + "txtName", name + "x" }, { M + "rblIsUse", "1" }, { M + "btnSubmit", "保存" } });
            Assert.Contains("修改成功", admin.Html);

            admin.Get("Admin/Shop/ShopCategory.aspx");
            // Posting only __EVENTTARGET fires the row's lbtUse link button, which toggles IsUse
            // from 1 to 0.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name + "x", "lbtUse") } });
            Assert.Contains("改变状态成功", admin.Html);
            Assert.Equal(0, new PelneLor.BLL.ShopCategory().GetListByColumn("scID", id)[0].IsUse);
            admin.Get("Admin/Shop/ShopCategory.aspx");
            // The list is loaded again so that Target reads the current rows before the delete
            // link is fired.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name + "x", "lbtDel") } });
            Assert.Contains("删除店铺类型成功", admin.Html);
            Assert.Empty(new PelneLor.BLL.ShopCategory().GetListByColumn("scID", id));
        }

        [Fact]
        public void AdminAddsEditsAndDeletesShopTypesAndNamesAreUnique()
        {
            string name = "type" + DateTime.Now.Ticks;
            SiteClient admin = SiteClient.Admin();
            AddShopType(admin, name, "100");
            Assert.Contains("添加栏目成功", admin.Html);
            // A second type with the same name is refused, and Assert.Single on the next line
            // confirms that no second row was written.
            AddShopType(admin, name, "200");
            Assert.Contains("类型名称已经存在", admin.Html);
            PelneLor.Model.PelneLor_ShopType type = Assert.Single(new PelneLor.BLL.PelneLor_ShopType().GetListByColumn("STName", name));
            admin.Get("Admin/Shop/ShopTypeManager.aspx");
            // Asking the pager for page 999 lands on the last page, where the test expects the
            // newest type.
            admin.PostBack(SiteClient.Form(M + "PageNavigator1$tbPage", "999", M + "PageNavigator1$btnGo", "GO"));
            Assert.Contains(name, admin.Html);

            admin.Get("Admin/Shop/ShopType.aspx?ID=" + type.STID);
            Assert.Contains(name, admin.Html);
            // With add false no Get is made, so the form goes to the ShopType.aspx?ID= edit page
            // already loaded and its button reads 修改.
            AddShopType(admin, name, "88.5", false);
            Assert.Contains("修改栏目成功", admin.Html);
            // The price string "88.5" is stored as the decimal 88.5.
            Assert.Equal(88.5m, new PelneLor.BLL.PelneLor_ShopType().GetListByColumn("STID", type.STID)[0].STPrice);

            // The type list sends ids as a comma-terminated list, so one id is posted with a
            // trailing comma.
            Assert.Equal("1%成功删除1条数据！", admin.Post("Admin/Shop/ShopTypeManager.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", type.STID + "," } }));
            Assert.Empty(new PelneLor.BLL.PelneLor_ShopType().GetListByColumn("STID", type.STID));
        }

        [Fact]
        public void AdminEditsAndDeletesAShopAnnouncement()
        {
            SiteClient admin = SiteClient.Admin();
            string name = "店" + DateTime.Now.Ticks;
            NewShop(admin, name, "a" + DateTime.Now.Ticks);
            // SID is nullable on the model, so .Value is read.
            int sid = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("ShopName", name)[0].SID.Value;
            // The announcement editor takes the shop id and list page from the query string, and
            // its fields carry no prefix.
            admin.Get("Admin/Shop/AfficheOperation.aspx?ID=" + sid + "&page=1");
            admin.PostBack(new Dictionary<string, string> { { "txtAffiche", "全场八折" }, { "btnSubmit", "保存" } });
            Assert.Contains("修改公告成功", admin.Html);
            Assert.Equal("全场八折", new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0].Affiche);

            admin.Get("Admin/Shop/Affiche.aspx");
            Assert.Contains("全场八折", admin.Html);
            // The LBT link in the shop's row on the announcement list clears the announcement.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name, "LBT") } });
            Assert.True(string.IsNullOrEmpty(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0].Affiche));
        }

        [Fact]
        public void AdminChangesAuditsAndDeletesASecondLevelDomainAndDomainsAreUnique()
        {
            SiteClient admin = SiteClient.Admin();
            // taken becomes the domain of a first shop, so the second shop may not claim it.
            string name = "店" + DateTime.Now.Ticks, taken = "t" + DateTime.Now.Ticks;
            NewShop(admin, "店" + taken, taken);
            NewShop(admin, name, "b" + DateTime.Now.Ticks);
            int sid = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("ShopName", name)[0].SID.Value;
            admin.Get("Admin/Shop/TWODomainNameOperation.aspx?ID=" + sid + "&page=1");
            admin.PostBack(new Dictionary<string, string> { { "txtTWODomainName", taken }, { "rbtUse", "1" }, { "btnSubmit", "保存" } });
            // A domain that another shop holds is refused.
            Assert.Contains("二级域名以存在", admin.Html);
            admin.PostBack(new Dictionary<string, string> { { "txtTWODomainName", "n" + taken }, { "rbtUse", "1" }, { "btnSubmit", "保存" } });
            Assert.Contains("修改二级域名成功", admin.Html);
            PelneLor.Model.PelneLor_Shop shop = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0];
            Assert.Equal("n" + taken, shop.TWODomainName);
            // Saving a domain with rbtUse "1" sets position 5 of Attribute, the domain-in-use
            // flag.
            Assert.Equal("0,0,0,0,0,1", shop.Attribute);

            admin.Get("Admin/Shop/TWODomainName.aspx");
            // LBTUse in the shop's row turns that flag back to 0 and leaves the domain itself in
            // place.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name, "LBTUse") } });
            Assert.Equal("0,0,0,0,0,0", new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0].Attribute);
            // the status alone is changed, the shop keeping its own domain
            admin.Get("Admin/Shop/TWODomainNameOperation.aspx?ID=" + sid + "&page=1");
            // Saving the shop's own domain again passes the uniqueness check and sets the flag
            // once more.
            admin.PostBack(new Dictionary<string, string> { { "txtTWODomainName", "n" + taken }, { "rbtUse", "1" }, { "btnSubmit", "保存" } });
            Assert.Equal("0,0,0,0,0,1", new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0].Attribute);
            admin.Get("Admin/Shop/TWODomainName.aspx");
            // LBT clears the domain.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name, "LBT") } });
            Assert.True(string.IsNullOrEmpty(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("SID", sid)[0].TWODomainName));
        }

        [Fact]
        public void AdminAddsAThemeWithAPageTemplateAndAStyleSheetThatIsWrittenWhereShopsReadIt()
        {
            // dec is the theme's folder name, which must be unique, as the second AddTheme shows.
            string dec = "t" + DateTime.Now.Ticks;
            SiteClient admin = SiteClient.Admin();
            AddTheme(admin, dec);
            Assert.Contains("创建成功", admin.Html);
            AddTheme(admin, dec);
            Assert.Contains("文件夹名称已经存在", admin.Html);
            int tid = Assert.Single(new PelneLor.BLL.PelneLor_ShopThemes().GetListByColumn("TDec", dec)).TID;
            Assert.Contains(dec, admin.Get("Admin/ShopThemes/Themes.aspx"));

            // The TID query preselects the theme; sltTID is posted bare and the other fields carry
            // the M prefix.
            admin.Get("Admin/ShopThemes/TemplatesOperation.aspx?TID=" + tid);
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "ddlThemes", tid.ToString() }, { "sltTID", "6" }, { M + "txtSTName", "介绍" + dec },
                { M + "txtSTContent", "<link href=\"[#ShopThemes#]\" rel=\"stylesheet\" />" }, { M + "rbtSTState", "1" }, { M + "btnSubmit", "保存" }
            });
            Assert.Contains("添加成功", admin.Html);
            Assert.Contains("介绍" + dec, admin.Get("Admin/ShopThemes/Templates.aspx?TID=" + tid));

            admin.Get("Admin/ShopThemes/CssOperation.aspx?TID=" + tid);
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "ddlThemes", tid.ToString() }, { M + "txtSCName", "蓝色" }, { M + "txtSCPath", "blue" },
                { M + "txtSCContent", "body { color: blue; }" }, { M + "rbtSCState", "1" }, { M + "btnSubmit", "保存" }
            });
            Assert.Contains("添加成功", admin.Html);
            Assert.Contains("蓝色", admin.Get("Admin/ShopThemes/Css.aspx?TID=" + tid));
            // The style sheet is written to Skins/ShopThemes/{folder}/{txtSCPath}/style.css and
            // served back unchanged.
            Assert.Equal("body { color: blue; }", admin.Get("Skins/ShopThemes/" + dec + "/blue/style.css"));
        }

        [Fact]
        public void SwitchingOnAShopTemplateSwitchesOffTheOtherTemplatesOfItsThemeAndPage()
        {
            string name = "tpl" + DateTime.Now.Ticks;
            PelneLor.BLL.PelneLor_ShopThemes themes = new PelneLor.BLL.PelneLor_ShopThemes();
            // The theme and templates are made through the BLL, so only the switching is done
            // through the page.
            themes.Create(new PelneLor.Model.PelneLor_ShopThemes { TName = name, TInfo = "", TDec = name, TState = 1 });
            int tid = themes.GetListByColumn("TDec", name)[0].TID;
            PelneLor.BLL.PelneLor_ShopTemplates templates = new PelneLor.BLL.PelneLor_ShopTemplates();
            // Templates a and b share page 1 and c is on page 2; b starts switched off, so
            // switching it on must turn a off and leave c alone.
            foreach (string t in new[] { "a", "b", "c" })
                templates.Create(new PelneLor.Model.PelneLor_ShopTemplates { TID = tid, StPageID = t == "c" ? 2 : 1, STName = name + t, STContent = t, STState = t == "b" ? 0 : 1 });
            SiteClient admin = SiteClient.Admin();
            admin.Get("Admin/ShopThemes/Templates.aspx?TID=" + tid);
            // lbtUse in template b's row switches b on.
            admin.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", Target(admin.Html, name + "b", "lbtUse") } });
            Assert.Contains("修改使用状态成功", admin.Html);
            Assert.Equal(0, templates.GetListByColumn("STName", name + "a")[0].STState);
            Assert.Equal(1, templates.GetListByColumn("STName", name + "b")[0].STState);
            Assert.Equal(1, templates.GetListByColumn("STName", name + "c")[0].STState);

            // the storefront renders the last template in use of each page, whatever its theme, so the test takes its own away
            foreach (PelneLor.Model.PelneLor_ShopTemplates t in templates.GetListByColumn("TID", tid))
                templates.Delect(t);
        }

        /// <summary>Ids of the rows' select boxes on a list page.</summary>
        private static List<string> Checked(string html)
        {
            // Collected in page order; an empty list when no row is rendered.
            List<string> ids = new List<string>();
            // Matches a selectbox input whose numeric value follows the name within the same tag,
            // so the name must come before the value.
            foreach (Match m in Regex.Matches(html, "name=\"selectbox\"[^>]*value=\"(\\d+)\""))
                ids.Add(m.Groups[1].Value);
            return ids;
        }

        /// <summary>Post-back target of the link button <paramref name="id"/> in the list row that shows <paramref name="text"/>.</summary>
        private static string Target(string html, string text, string id)
        {
            // Takes the first <tr>…</tr> containing the text without crossing a closing </tr>;
            // Singleline lets it span lines, and an absent text yields "".
            string row = Regex.Match(html, "<tr>(?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // The href holds __doPostBack('…') with quotes encoded as &#39;, and the capture is
            // the control's full unique name ending in $id; with no match it returns "".
            return Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value;
        }

        /// <summary>Creates a shop type and a shop through Admin/Shop/AddShop for a new member; returns the member's id.</summary>
        private static int NewShop(SiteClient admin, string name, string domain)
        {
            // A fresh member per call, so every shop gets its own owner.
            string member = "so" + DateTime.Now.Ticks;
            new SiteClient().SignInMember(member, "pass123");
            int uid = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", member)[0].UID;
            PelneLor.BLL.PelneLor_ShopType types = new PelneLor.BLL.PelneLor_ShopType();
            // A 30-day shop type made for this member, whose id and day count the AddShop radio
            // list names as "stid,30".
            types.Create(new PelneLor.Model.PelneLor_ShopType { STName = "st" + member, STPrice = 10, ExpendDays = 30, ProCount = 5, ShopSpace = 100, Taxis = 0, Content = "", Attribute = "" });
            int stid = types.GetListByColumn("STName", "st" + member)[0].STID.Value;
            admin.Get("Admin/Shop/AddShop.aspx");
            admin.PostBack(new Dictionary<string, string>
            {
                { "ctl00_ContentPlaceHolderMain_SelectMembers1Code", uid.ToString() }, { M + "TextBox1", name }, { M + "ClassID", "4" },
                { M + "tbAddress", "中关村1号" }, { M + "TextBox4", "1" }, { M + "TextBox2", domain }, { M + "RadioButtonList1", stid + ",30" },
                { M + "TextBox3", "数码" }, { M + "Button1", "创建店铺" }
            });
            return uid;
        }

        /// <summary>
        /// With add true the empty form is loaded first; with false the post goes to whatever
        /// ShopType page the caller loaded and the button reads 修改.
        /// </summary>
        private static void AddShopType(SiteClient admin, string name, string price, bool add = true)
        {
            if (add) admin.Get("Admin/Shop/ShopType.aspx");
            admin.PostBack(new Dictionary<string, string>
            {
                { M + "TextBox1", name }, { M + "TextBox2", price }, { M + "TextBox3", "365" }, { M + "TextBox4", "1024" }, { M + "TextBox5", "50" },
                { M + "TextBox6", "1" }, { M + "TextBox7", "说明" }, { M + "TextBox8", "" }, { M + "Button1", add ? "添加" : "修改" }
            });
        }

        private static void AddTheme(SiteClient admin, string dec)
        {
            admin.Get("Admin/ShopThemes/ThemesOperation.aspx");
            // The theme form's controls are posted bare; TDec is the folder name checked for
            // duplicates.
            admin.PostBack(new Dictionary<string, string> { { "txtTName", "风格" + dec }, { "txtTInfo", "说明" }, { "txtTDec", dec }, { "rbtTState", "1" }, { "btnSubmit", "保存" } });
        }
    }
}
