/*
 * Drives the Admin/Product pages as an administrator through SiteClient and checks the result in
 * the returned HTML or through the BLL. Categories and products are added by postbacks and found
 * again by name, with 0 standing for "not found" so a refused add or a delete shows as 0. Every
 * name ends in Tick, taken once per test run, and prefixes keep the tests' names apart, so lookups
 * by name meet only this run's rows. Uploads go through PostBackFiles as (file name, content type,
 * bytes) tuples; Files builds empty parts for upload controls a form must post but a test leaves
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// The administrator manages product categories, brands, products, extended properties, units,
    /// reviews and out-of-stock registrations in Admin/Product, over HTTP against the started site.
    /// </summary>
    public class AdminProductTests
    {
        /// <summary>
        /// Prefix of the posted names of controls inside the master page's ContentPlaceHolderMain;
        /// pages and fields without it are posted by their bare names.
        /// </summary>
        private const string P = "ctl00$ContentPlaceHolderMain$";
        /// <summary>
        /// Read once when the class is first used, so every test of one run shares the same suffix.
        /// </summary>
        private static readonly string Tick = DateTime.Now.Ticks.ToString();

        /// <summary>
        /// First category with that name, or 0 when none, as after a refused add or a delete.
        /// </summary>
        private static int CategoryId(string name)
        {
            List<Model.Pro_Categories> list = new BLL.Pro_Categories().GetListByColumn("ProC_Name", name);
            return list.Count == 0 ? 0 : list[0].ProC_ID;
        }

        /// <summary>
        /// Adds a category under parent (0 for top level) through the add page and returns its id
        /// by name, 0 if the page refused it.
        /// </summary>
        private static int AddCategory(SiteClient site, string name, int parent)
        {
            site.Get("Admin/Product/Pro_Categories_Add.aspx");
            site.PostBack(new Dictionary<string, string> { { "tbCategriesName", name }, { "ClassID", parent.ToString() }, { "tbDescription", "" }, { "Button1", "保存" } });
            return CategoryId(name);
        }

        private static int ProductId(string name)
        {
            // Returns the first Pro_ID whose name matches, read from the first column of the
            // result table, or 0.
            DataTable t = new BLL.Product().GetSearchKey(0, "Pro_ID", "PelneLor_Product", "Pro_Name='" + name + "'", "Pro_ID").Tables[0];
            return t.Rows.Count == 0 ? 0 : Convert.ToInt32(t.Rows[0][0]);
        }

        /// <summary>
        /// Each name becomes a file part with an empty file name, a generic content type and no
        /// bytes, which the page sees as an upload control left empty.
        /// </summary>
        private static List<KeyValuePair<string, Tuple<string, string, byte[]>>> Files(params string[] namesAndFiles)
        {
            List<KeyValuePair<string, Tuple<string, string, byte[]>>> files = new List<KeyValuePair<string, Tuple<string, string, byte[]>>>();
            foreach (string name in namesAndFiles)
                files.Add(new KeyValuePair<string, Tuple<string, string, byte[]>>(name, Tuple.Create("", "application/octet-stream", new byte[0])));
            return files;
        }

        /// <summary>A 1x1 PNG picture.</summary>
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

        /// <summary>Adds a product through Admin/Product/Product.aspx (category cid, state "推荐") and returns its id.</summary>
        private static int AddProduct(SiteClient site, string name, int cid, string extraField = null, string extraValue = null)
        {
            // The form fills the fields the add page requires; only the second state box ($1) is
            // ticked, which the product stores as "0|1|0|0|0|0|", and stock 10 is what the
            // batch-edit test expects an untouched product to keep.
            site.Get("Admin/Product/Product.aspx");
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "txtPro_CID", cid.ToString() }, { "fenlei", "1" }, { P + "txtPro_Name", name }, { P + "ddlProU_ID", "1" },
                { P + "txtPro_NO", "NO" + name }, { P + "txtPro_MarketPrice", "120" }, { P + "ddlSaleType", "1" }, { P + "txtPro_ShopPrice", "99.5" },
                { P + "txtPro_IntegralPrice", "0" }, { "txtPro_RatingDiscount", "-1\n-1\n-1" }, { P + "txtPro_VirtualCurrencies", "0" },
                { P + "txtPro_Integral", "5" }, { P + "cblPro_State$1", "推荐" }, { P + "cblPro_Designation$0", "商城" }, { P + "txtPro_Weight", "1" },
                { P + "ddlPro_WeightUnit", "1" }, { P + "txtPro_Stock", "10" }, { P + "txtPro_Alarm", "1" }, { P + "txtPro_AuditCount", "1" },
                { P + "ddlPro_Audit", "1" }, { P + "txtPro_onClicks", "0" }, { P + "rblPro_IsAllowComment", "1" }, { P + "txtPro_CostPrice", "50" },
                { P + "rblPro_IsAuto", "0" }, { P + "txtPro_AutoUp", "2024-01-01" }, { P + "txtPro_AutoDown", "2030-01-01" }, { "description", "" },
                { P + "txtPro_Content", "<p>" + name + "</p>" }, { P + "btnAdd", "添 加" }
            };
            if (extraField != null) form[extraField] = extraValue;
            // The three upload controls are posted empty.
            site.PostBackFiles(form, Files(P + "fuPro_MarkPic", P + "fuPro_SmallImages", P + "File1"));
            // 0 when the page refused the product, as with no category.
            return ProductId(name);
        }

        /// <summary>
        /// Builds a small tree A &gt; B plus C, then moves, recommends, reparents and deletes,
        /// checking the stored order, path and root fields.
        /// </summary>
        [Fact]
        public void CategoriesAreAddedMovedRecommendedAndDeletedWithTheirBranch()
        {
            SiteClient site = SiteClient.Admin();
            // a and c are top level, b sits under a.
            int a = AddCategory(site, "分类A" + Tick, 0), b = AddCategory(site, "分类B" + Tick, a), c = AddCategory(site, "分类C" + Tick, 0);
            Assert.True(a > 0 && b > 0 && c > 0);
            site.Get("Admin/Product/Pro_Categories_List.aspx");
            // The list page embeds each category as "id,name,parent,flag;"; B's record shows
            // parent a and 0, not recommended.
            Assert.Contains(b + ",分类B" + Tick + "," + a + ",0;", site.Html);

            // a category cannot move under its own branch
            site.Get("Admin/Product/Pro_Categories_Add.aspx?id=0_" + a);
            // The id parameter pairs parent and id, 0 for a top category; choosing b, A's own
            // child, as the new parent is refused.
            site.PostBack(new Dictionary<string, string> { { "tbCategriesName", "分类A" + Tick }, { "ClassID", b.ToString() }, { "tbDescription", "" }, { "Button1", "保存" } });
            Assert.Contains("所选择的上级分类不能是当前分类或者当前分类的下级分类", site.Html);

            // C moves up before A
            site.Post("Admin/Product/Pro_Categories_List.aspx", new Dictionary<string, string> { { "Option", "xiangshang" }, { "ID", "0_" + c } });
            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            // After C moves up, its order number is below A's.
            Assert.True(bll.GetId(c)[0].ProC_OrderID < bll.GetId(a)[0].ProC_OrderID);

            // A is recommended; the categories recommended before stay so
            site.Get("Admin/Product/Pro_Categories_List.aspx");
            // The save posts the whole set of recommended categories as parent_id pairs, so A is
            // added to the ones the list already flags with 1.
            List<string> px = new List<string> { "0_" + a };
            // Group 1 is the id and group 2 the parent in each "id,name,parent,1;" record.
            foreach (Match m in Regex.Matches(site.Html, @"(\d+),[^,;]*,(\d+),1;"))
                px.Add(m.Groups[2].Value + "_" + m.Groups[1].Value);
            site.PostBack(new Dictionary<string, string> { { "px", string.Join(",", px) }, { P + "Button1", "保存推荐分类" } });
            Assert.Equal(1, bll.GetId(a)[0].ProC_tuijian);

            // A moves under C, and the path and root of its branch (B) follow it
            site.Get("Admin/Product/Pro_Categories_Add.aspx?id=0_" + a);
            // Reparenting A under C must carry B along.
            site.PostBack(new Dictionary<string, string> { { "tbCategriesName", "分类A" + Tick }, { "ClassID", c.ToString() }, { "tbDescription", "" }, { "Button1", "保存" } });
            Assert.Contains("商品分类修改成功", site.Html);
            // B's path lists every ancestor from 0: 0, then C, then A.
            Assert.Equal("0," + c + "," + a, bll.GetId(b)[0].ProC_ParentPath);
            Assert.Equal(c, bll.GetId(b)[0].ProC_RootID);

            // Deleting A is expected to take its branch (B) with it while C stays.
            site.Post("Admin/Product/Pro_Categories_List.aspx", new Dictionary<string, string> { { "Option", "Del" }, { "ID", "0_" + a } });
            Assert.Equal(0, CategoryId("分类A" + Tick));
            Assert.Equal(0, CategoryId("分类B" + Tick));
            Assert.Equal(c, CategoryId("分类C" + Tick));
        }

        /// <summary>
        /// Adds a category to the home-page navigation, then removes it through the row's delete
        /// link.
        /// </summary>
        [Fact]
        public void HomePageCategoryNavigationIsKeptInLeadXml()
        {
            SiteClient site = SiteClient.Admin();
            int c = AddCategory(site, "导航" + Tick, 0);
            site.Get("Admin/Product/Pro_Categories_fl.aspx");
            // ProductCategories picks the category and TextBox1 sets the 3 shown beside it in the
            // list.
            site.PostBack(new Dictionary<string, string> { { "ProductCategories", c.ToString() }, { "szsz", "1" }, { "TextBox1", "3" }, { "Button1", "保存" } });
            Assert.Contains("<td>导航" + Tick + "</td><td>3</td>", site.Html);

            // Finds the delete link right after the row's edit link and takes the target it hands
            // to __doPostBack.
            Match delete = Regex.Match(site.Html, "YX_ID=" + c + "\">修改</a>\\s*<a[^>]*__doPostBack\\(&#39;([^&]*)&#39;");
            // Posting that target as __EVENTTARGET does what clicking the link does in a browser.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", delete.Groups[1].Value }, { "__EVENTARGUMENT", "" }, { "ProductCategories", c.ToString() }, { "TextBox1", "3" } });
            site.Get("Admin/Product/Pro_Categories_fl.aspx");
            Assert.DoesNotContain("<td>导航" + Tick + "</td>", site.Html);
        }

        /// <summary>
        /// Adds a brand with a logo and a child brand under it, edits the child, checks how names
        /// with markup are encoded and deletes child before parent.
        /// </summary>
        [Fact]
        public void BrandsAreAddedWithALogoEditedAndDeletedLeafFirst()
        {
            SiteClient site = SiteClient.Admin();
            string top = "品牌" + Tick, leaf = "子品牌" + Tick;
            // The logo is the PNG above, sent under the page's FileUpload control.
            var logo = new List<KeyValuePair<string, Tuple<string, string, byte[]>>>
            {
                new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "FileUpload", Tuple.Create("logo.png", "image/png", Png))
            };
            site.Get("Admin/Product/Brand_Add.aspx");
            // ClassID binds the brand to categories 77 and 78, which the picker check below relies
            // on.
            site.PostBackFiles(new Dictionary<string, string> { { "StairCategories", top }, { "rpitchon", "on" }, { "cbType", "on" }, { P + "ClassID", "77,78" }, { P + "tbDescription", "" }, { P + "Button1", "添加" } }, logo);
            Assert.Contains("商品品牌添加成功", site.Html);
            int topId = new BLL.Pro_Brand().GetListByColumn("Brand_Name", top)[0].Brand_ID;
            // the product form's category picker offers the brands of the chosen category (78), not of another (7)
            Assert.Contains(">" + top + "<", site.Post("Admin/Product/CheckProperty.aspx", new Dictionary<string, string> { { "brandID", "78" } }));
            // 7 is part of "77,78" as text but not one of its ids, so the brand must not show up
            // for it.
            Assert.DoesNotContain(">" + top + "<", site.Post("Admin/Product/CheckProperty.aspx", new Dictionary<string, string> { { "brandID", "7" } }));

            // a brand needs its logo
            site.Get("Admin/Product/Brand_Add.aspx");
            // An empty upload control means no logo, so the brand is refused and not stored.
            site.PostBackFiles(new Dictionary<string, string> { { "StairCategories", "无图" + Tick }, { "rpitchon", "on" }, { P + "Button1", "添加" } }, Files(P + "FileUpload"));
            Assert.Contains("尚未选择所要上传的图片", site.Html);
            Assert.Empty(new BLL.Pro_Brand().GetListByColumn("Brand_Name", "无图" + Tick));

            site.Get("Admin/Product/Brand_Add.aspx");
            // StairCategoriesSel names the parent brand, which ends up in Brand_CategoriesID.
            site.PostBackFiles(new Dictionary<string, string> { { "StairCategories", leaf }, { "StairCategoriesSel", topId.ToString() }, { P + "Button1", "添加" } }, logo);
            Model.Pro_Brand child = new BLL.Pro_Brand().GetListByColumn("Brand_Name", leaf)[0];
            Assert.Equal(topId, child.Brand_CategoriesID);
            // Brand_Images holds a path relative to the site folder, where the uploaded logo must
            // exist.
            Assert.True(File.Exists(Path.Combine(SiteRoot(), child.Brand_Images)));

            // The edit page's id is parent_id, as the list pages pass it.
            site.Get("Admin/Product/Brand_Edit.aspx?id=" + topId + "_" + child.Brand_ID);
            // the scripts and style sheets that the edit page links load
            foreach (Match link in Regex.Matches(site.Html, "(?:src|href)=\"([^\"]+\\.(?:js|css))\""))
                using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(new Uri(site.Url, link.Groups[1].Value)).GetResponse())
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The edit page posts bare control names and no new logo.
            site.PostBackFiles(new Dictionary<string, string> { { "StairCategories", leaf }, { "StairCategoriesSel", topId.ToString() }, { "tbDescription", "改过" + Tick }, { "Button1", "修改" } }, Files("FileUpload"));
            Assert.Contains("品牌修改成功", site.Html);
            Assert.Equal("改过" + Tick, new BLL.Pro_Brand().GetListByColumn("Brand_Name", leaf)[0].Brand_Description);

            site.Get("Admin/Product/Brand_List.aspx");
            // The brand list embeds records as "id,name,parent".
            Assert.Contains(child.Brand_ID + "," + leaf + "," + topId, site.Html);
            // a name with markup is shown as text on the edit page and in the parent lists of both forms
            site.Get("Admin/Product/Brand_Edit.aspx?id=" + topId + "_" + child.Brand_ID);
            // Renames the child with a trailing "<b>" to see how each place prints it.
            site.PostBackFiles(new Dictionary<string, string> { { "StairCategories", leaf + "<b>" }, { "StairCategoriesSel", topId.ToString() }, { "tbDescription", "" }, { "Button1", "修改" } }, Files("FileUpload"));
            site.Get("Admin/Product/Brand_Edit.aspx?id=" + topId + "_" + child.Brand_ID);
            // HTML-encoded in the name field's value and, next line, in the option text.
            Assert.Contains("value=\"" + leaf + "&lt;b&gt;\"", site.Html);
            Assert.Contains(" >" + leaf + "&lt;b&gt;</option>", site.Html);
            Assert.Contains(leaf + "&lt;b&gt;\\u003c/option", site.Ajax("PelneLor.Web.Admin.Product.Pro_Brand_Add", "SecondaryCategories", "{\"CatagoriesID\":" + topId + "}"));
            // A brand that still has a child cannot be deleted.
            Assert.Contains("不能删除根模块", site.Post("Admin/Product/Brand_List.aspx", new Dictionary<string, string> { { "Option", "BrandDel" }, { "ID", "0_" + topId } }));
            site.Post("Admin/Product/Brand_List.aspx", new Dictionary<string, string> { { "Option", "BrandDel" }, { "ID", topId + "_" + child.Brand_ID } });
            // With the child gone, deleting the top brand succeeds.
            site.Post("Admin/Product/Brand_List.aspx", new Dictionary<string, string> { { "Option", "BrandDel" }, { "ID", "0_" + topId } });
            Assert.Empty(new BLL.Pro_Brand().GetListByColumn("Brand_Name", top));
        }

        /// <summary>
        /// Adds a product in a two-level category, checks the refused case without category, then
        /// finds it by state and name, exports and reopens it.
        /// </summary>
        [Fact]
        public void ProductIsAddedInItsCategoryAndFoundByStateAndName()
        {
            SiteClient site = SiteClient.Admin();
            int parent = AddCategory(site, "家电" + Tick, 0), cid = AddCategory(site, "冰箱" + Tick, parent);
            // the category picker loads the next level from the page itself
            Assert.Contains(">冰箱" + Tick + "<", site.Post("Admin/Product/Product.aspx", new Dictionary<string, string> { { "Option", "first" }, { "ID", parent.ToString() } }));
            // a product without category is refused
            AddProduct(site, "无分类" + Tick, 0);
            // Category 0 means none chosen, so the page refuses and ProductId finds nothing.
            Assert.Contains("请选择商品分类", site.Html);
            Assert.Equal(0, ProductId("无分类" + Tick));

            string name = "冰箱甲" + Tick;
            int id = AddProduct(site, name, cid);
            Assert.Contains("添加商品信息成功", site.Html);
            Model.Product product = new BLL.Product().GetIdModel(id);
            Assert.Equal(cid.ToString(), product.Pro_CID);
            // The second flag set, from the "推荐" box ticked in AddProduct.
            Assert.Equal("0|1|0|0|0|0|", product.Pro_State);
            Assert.Equal(99.5m, product.Pro_ShopPrice);

            site.Get("Admin/Product/Product_List.aspx");
            // Filter by the "推荐" state with a name containing Tick; the product is listed.
            site.PostBack(new Dictionary<string, string> { { "DropDownList1", "推荐" }, { "DropDownList3", "-1" }, { "DropDownList4", "Name" }, { "TextBox2", Tick }, { "Button2", "搜索" } });
            Assert.Contains(">" + name + "</a>", site.Html);
            // The product was not ticked "热卖", so that filter leaves it out.
            site.PostBack(new Dictionary<string, string> { { "DropDownList1", "热卖" }, { "DropDownList3", "-1" }, { "DropDownList4", "Name" }, { "TextBox2", Tick }, { "Button2", "搜索" } });
            Assert.DoesNotContain(">" + name + "</a>", site.Html);
            // the export, a postback, keeps the search: the product it left out is not written
            ISheet exported = new HSSFWorkbook(new MemoryStream(site.PostBackForBytes(new Dictionary<string, string> { { "DropDownList1", "热卖" }, { "DropDownList3", "-1" }, { "DropDownList4", "Name" }, { "TextBox2", Tick }, { "Button3", "导出Excel" } }))).GetSheet("商品信息");
            // The header is on row 1 (see the export test below), so the data rows start at 2.
            for (int r = 2; r <= exported.LastRowNum; r++)
                Assert.NotEqual(name, exported.GetRow(r).GetCell(0).StringCellValue);

            site.Get("Admin/Product/Product.aspx?ID=" + id);
            Assert.Contains("value=\"" + name + "\"", site.Html);
            // The category shows as parent and child joined by "__".
            Assert.Contains("家电" + Tick + "__冰箱" + Tick, site.Html);
            // 克 is unit 0, as the order's postage (getOrders wieht) and the product page ([#Product_Units]) read it
            Assert.Contains("<option value=\"0\">克</option>", site.Html);
        }

        /// <summary>
        /// Copies a product from its category page, recycles and restores it through the page and
        /// through the BLL, then deletes it.
        /// </summary>
        [Fact]
        public void ProductIsCopiedRecycledRestoredAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "回收" + Tick;
            int id = AddProduct(site, name, AddCategory(site, "回收类" + Tick, 0));
            site.Get("Admin/Product/CategoryPro.aspx?CID=0_" + CategoryId("回收类" + Tick));
            // The copy button's name carries a row index, so it is read from the page.
            string copy = Regex.Match(site.Html, "name=\"(gvProduct\\$ctl\\d+\\$ImageButton1)\"").Groups[1].Value;
            // An image button posts its click as name.x and name.y coordinates.
            site.PostBack(new Dictionary<string, string> { { copy + ".x", "1" }, { copy + ".y", "1" } });
            // Original and copy both listed under the same name.
            Assert.Equal(2, Regex.Matches(site.Html, ">" + name + "</a>").Count);

            // Command 1 puts the product in the recycle bin, which ProReStore then lists.
            new BLL.Product().operatePro(id.ToString(), 1);
            site.Get("Admin/Product/ProReStore.aspx");
            Assert.Contains(name, site.Html);
            // Matches the row of this product by id and name and takes its restore button, across
            // lines.
            Match row = Regex.Match(site.Html, "<td>" + id + "</td><td>" + name + "</td>.*?name=\"(gvProduct\\$ctl\\d+\\$ImageButton2)\"", RegexOptions.Singleline);
            site.PostBack(new Dictionary<string, string> { { row.Groups[1].Value + ".x", "1" }, { row.Groups[1].Value + ".y", "1" } });
            // A restored product has Pro_Audit 1.
            Assert.Equal(1, new BLL.Product().GetIdModel(id).Pro_Audit);
            // the data layer's restore from the recycle bin (command 5) puts the chosen product back as well
            new BLL.Product().operatePro(id.ToString(), 1);
            // Command 5 reports 1 for the one product put back.
            Assert.Equal(1, new BLL.Product().operatePro(id.ToString(), 5));
            Assert.Equal(1, new BLL.Product().GetIdModel(id).Pro_Audit);

            // The delete takes ids each followed by a comma; the answer starts with "1%".
            Assert.StartsWith("1%", site.Post("Admin/Product/Product_List.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", id + "," } }));
            Assert.Equal(0, new BLL.Product().GetId(id).Count);
        }

        [Fact]
        public void BatchDeleteOfACategorysOrBrandsProductsDeletesTheTickedOnes()
        {
            // BetchDel takes the ids with a trailing comma and drops the list's last character, so the pages hand the
            // ticked ids with one; without it two ticked products 5 and 20 deleted 5 and 2
            SiteClient site = SiteClient.Admin();
            // Two products in one new category, deleted together in one call below.
            int cid = AddCategory(site, "批删类" + Tick, 0);
            int a = AddProduct(site, "批删A" + Tick, cid), b = AddProduct(site, "批删B" + Tick, cid);
            // Both list pages must append the comma before calling BetchDel.
            Assert.Contains("CategoryPro.BetchDel(ids + \",\",", site.Get("Admin/Product/CategoryPro.aspx?CID=0_" + cid));
            Assert.Contains("BrandPro.BetchDel(ids + \",\",", site.Get("Admin/Product/BrandPro.aspx?BID=0_1"));
            // Ids "a,b," as the pages send them; both must be gone.
            site.Ajax("PelneLor.Web.Admin.Product.CategoryPro", "BetchDel", "{\"id\":\"" + a + "," + b + ",\"}");
            Assert.Equal(0, new BLL.Product().GetId(a).Count);
            Assert.Equal(0, new BLL.Product().GetId(b).Count);
        }

        /// <summary>
        /// Builds an .xls in memory with two products, imports it and exports the product list
        /// again.
        /// </summary>
        [Fact]
        public void ProductsAreImportedFromExcelAndExported()
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            // Import column headers; the rows below fill name, code, unit, shop price and stock.
            string[] head = { "商品名称", "商品编码", "单位", "商城价", "市场参考价", "重量(Kg)", "库存数量", "库存报警下限", "生产商", "商品简介", "商品介绍", "上架数量" };
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < head.Length; i++) header.CreateCell(i).SetCellValue(head[i]);
            for (int r = 1; r <= 2; r++)
            {
                IRow row = sheet.CreateRow(r);
                row.CreateCell(0).SetCellValue("导入" + r + "_" + Tick);
                row.CreateCell(1).SetCellValue("IMP" + r);
                row.CreateCell(2).SetCellValue("台");
                // 10.5 × r, so the second product costs 21.
                row.CreateCell(3).SetCellValue(10.5 * r);
                // Column 6 is the stock column, 7 for both rows.
                row.CreateCell(6).SetCellValue(7);
            }
            MemoryStream xls = new MemoryStream();
            book.Write(xls);

            SiteClient site = SiteClient.Admin();
            site.Get("Admin/Product/ProductImport.aspx");
            site.PostBackFiles(new Dictionary<string, string> { { P + "Button1", "导入" } }, new List<KeyValuePair<string, Tuple<string, string, byte[]>>>
            {
                new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "File1", Tuple.Create("products.xls", "application/vnd.ms-excel", xls.ToArray()))
            });
            // Both rows imported, the count in the message.
            Assert.Contains("导入成功，共导入2条商品信息", site.Html);
            Model.Product second = new BLL.Product().GetIdModel(ProductId("导入2_" + Tick));
            Assert.Equal(21m, second.Pro_ShopPrice);
            Assert.Equal(7, second.Pro_Stock);
            // The unit given by name maps to the id of the unit with that name.
            Assert.Equal(new BLL.Pro_Unit().GetListByColumn("Unit_Name", "台")[0].ProU_ID, second.ProU_ID);

            site.Get("Admin/Product/Product_List.aspx");
            // Export with the "热卖" filter and no name; the test expects the imported products in
            // the sheet.
            byte[] export = site.PostBackForBytes(new Dictionary<string, string> { { "DropDownList1", "热卖" }, { "DropDownList3", "-1" }, { "DropDownList4", "Name" }, { "TextBox2", "" }, { "Button3", "导出Excel" } });
            ISheet exported = new HSSFWorkbook(new MemoryStream(export)).GetSheet("商品信息");
            // Row 1 holds the headers; row 2 is expected to be the second imported product.
            Assert.Equal("商品名称", exported.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal("导入2_" + Tick, exported.GetRow(2).GetCell(0).StringCellValue);
        }

        /// <summary>
        /// Batch-edits the stock of one of two products, first by ticked id and then by a saved
        /// search, and checks the other keeps 10.
        /// </summary>
        [Fact]
        public void BatchEditChangesOnlyTheChosenProducts()
        {
            SiteClient site = SiteClient.Admin();
            int cid = AddCategory(site, "批量" + Tick, 0);
            int first = AddProduct(site, "批量一" + Tick, cid), second = AddProduct(site, "批量二" + Tick, cid);
            site.Get("Admin/Product/probat.aspx");
            // idlist wraps the chosen ids in commas.
            site.PostBack(new Dictionary<string, string> { { "idlist", "," + first + "," }, { "Button1", "下一步" } });
            Assert.Contains(first.ToString(), site.Html);
            // The tenth box of the field list, value 11, picks the field that the next step fills
            // from TextBox3 and that ends in Pro_Stock.
            site.PostBack(new Dictionary<string, string> { { "CheckBoxList3$9", "11" }, { "Button3", "下一步" } });
            site.PostBack(new Dictionary<string, string> { { "TextBox3", "77" }, { "Button4", "提交修改" } });
            Assert.Contains("批量编辑操作成功", site.Html);
            Assert.Equal(77, new BLL.Product().GetIdModel(first).Pro_Stock);
            // The second product keeps the stock 10 from AddProduct.
            Assert.Equal(10, new BLL.Product().GetIdModel(second).Pro_Stock);

            // the searched products are edited even when another administrator opens the page meanwhile
            site.Get("Admin/Product/probat.aspx");
            site.Submit(new Dictionary<string, string> { { "TextBox2", "批量一" + Tick }, { "Button2", "查询" } });
            // Another admin session opens the same page between the search and the next step; the
            // search must still apply to this session.
            SiteClient.Admin().Get("Admin/Product/probat.aspx");
            site.PostBack(new Dictionary<string, string> { { "Button1", "下一步" } });
            site.PostBack(new Dictionary<string, string> { { "CheckBoxList3$9", "11" }, { "Button3", "下一步" } });
            site.PostBack(new Dictionary<string, string> { { "TextBox3", "55" }, { "Button4", "提交修改" } });
            // Only the searched product gets 55.
            Assert.Equal(55, new BLL.Product().GetIdModel(first).Pro_Stock);
            Assert.Equal(10, new BLL.Product().GetIdModel(second).Pro_Stock);
        }

        /// <summary>
        /// Uploads a gallery picture while editing a product, edits its description and deletes it,
        /// with anonymous tries refused.
        /// </summary>
        [Fact]
        public void GalleryPicturesAreUploadedDescribedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            string name = "相册" + Tick;
            int id = AddProduct(site, name, AddCategory(site, "相册类" + Tick, 0));
            site.Get("Admin/Product/Product.aspx?ID=" + id);
            // Mark and small pictures go empty; the PNG goes to File1 with the description "侧面".
            List<KeyValuePair<string, Tuple<string, string, byte[]>>> files = Files(P + "fuPro_MarkPic", P + "fuPro_SmallImages");
            files.Add(new KeyValuePair<string, Tuple<string, string, byte[]>>(P + "File1", Tuple.Create("side.png", "image/png", Png)));
            site.PostBackFiles(new Dictionary<string, string>
            {
                { "fenlei", "0" }, { P + "txtPro_Name", name }, { P + "txtPro_ShopPrice", "99.5" }, { "txtPro_RatingDiscount", "-1\n-1\n-1" }, { "description", "侧面" }, { P + "btnAdd", "修 改" }
            }, files);
            Assert.Contains("修改商品信息成功", site.Html);
            // The product's first gallery row, its file path relative to the site folder.
            DataRow picture = new BLL.PelneLor_ProGallery().GetList(" Pro_ID=" + id).Tables[0].Rows[0];
            string file = Path.Combine(SiteRoot(), picture["ProG_ImageAddress"].ToString());
            Assert.True(File.Exists(file));

            site.Get("Admin/Product/Product.aspx?ID=" + id);
            // The edit form shows the stored description.
            Assert.Contains("value=\"侧面\"", site.Html);
            // a visitor who is not signed in does not describe it
            Assert.Equal("fail", new SiteClient().Post("Admin/Product/editProImgList.aspx", new Dictionary<string, string> { { "proImg_ID", picture["ProG_ID"].ToString() }, { "proID", id.ToString() }, { "ProG_ImageDescription", "正面" } }));
            // The signed-in admin can change it; ProG_Title then holds the new text.
            Assert.StartsWith("success", site.Post("Admin/Product/editProImgList.aspx", new Dictionary<string, string> { { "proImg_ID", picture["ProG_ID"].ToString() }, { "proID", id.ToString() }, { "ProG_ImageDescription", "背面" } }));
            Assert.Equal("背面", new BLL.PelneLor_ProGallery().GetList(" Pro_ID=" + id).Tables[0].Rows[0]["ProG_Title"].ToString());
            // a visitor who is not signed in does not delete it
            Assert.Equal("fail", new SiteClient().Post("Admin/Product/delProImgList.aspx", new Dictionary<string, string> { { "proImg_ID", picture["ProG_ID"].ToString() }, { "proID", id.ToString() }, { "ProG_ImageAddress", Path.GetFileName(file) } }));
            // The refused anonymous delete leaves the file on disk.
            Assert.True(File.Exists(file));
            // Deleting the only picture removes the file and leaves the product with no gallery.
            Assert.Contains("该商品暂无相册", site.Post("Admin/Product/delProImgList.aspx", new Dictionary<string, string> { { "proImg_ID", picture["ProG_ID"].ToString() }, { "proID", id.ToString() }, { "ProG_ImageAddress", Path.GetFileName(file) } }));
            Assert.False(File.Exists(file));
            // a picture outside the gallery folder is not deleted
            Assert.Equal("fail", site.Post("Admin/Product/delProImgList.aspx", new Dictionary<string, string> { { "proImg_ID", "0" }, { "proID", id.ToString() }, { "ProG_ImageAddress", "../Image/NaughtImages.gif" } }));
        }

        /// <summary>
        /// Opens the product picker with a keyword and checks it offers only the matching product,
        /// writing to the element named by tchid.
        /// </summary>
        [Fact]
        public void ProductPickerFindsProductsByKeyword()
        {
            SiteClient site = SiteClient.Admin();
            string name = "挑选" + Tick;
            int cid = AddCategory(site, "挑选类" + Tick, 0);
            int id = AddProduct(site, name, cid), other = AddProduct(site, "别品" + Tick, cid);
            // gjz carries the keyword, the full name of the first product.
            site.Get("Admin/Product/SelProduct.aspx?type=1&tchid=pCode&tchname=pName&gjz=" + Uri.EscapeDataString(name));
            Assert.Contains("pick('" + id + "', '" + name + "')", site.Html);
            Assert.DoesNotContain("pick('" + other + "'", site.Html);
            // The picked id is written into the element whose id came in as tchid.
            Assert.Contains("getElementById(\"pCode\")", site.Html);
        }

        /// <summary>
        /// Adds an extended property for two categories, reads it back for one, edits it, finds it
        /// on the list's last page and deletes it.
        /// </summary>
        [Fact]
        public void ExtendedPropertiesAreAddedEditedServedForTheirCategoryAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            int cid = AddCategory(site, "属性类" + Tick, 0), other = AddCategory(site, "属性类二" + Tick, 0);
            site.Get("Admin/Product/ProProperty.aspx");
            // the category list posts the chosen categories comma separated
            site.PostBack(new Dictionary<string, string> { { "txtProP_Filed", "颜色" + Tick }, { "ClassID", other + "," + cid }, { "ddlProType", "1" }, { "txtProP_Value", "红\n蓝" }, { "rblProP_Term", "1" }, { "txtProP_Order", "1" }, { "btnAdd", "添 加" } });
            // ClassID "other,cid" binds the property to both categories.
            Assert.Contains("商品扩展属性添加成功", site.Html);
            // Found for cid even though cid is second in the posted list.
            Model.PelneLor_ProProperty property = new BLL.PelneLor_ProProperty().GetModelByClssID(cid.ToString())[0];

            // CheckProperty returns the category's properties as form fields; this one becomes a
            // select named by its id, one option per line of its values.
            string answer = site.Post("Admin/Product/CheckProperty.aspx", new Dictionary<string, string> { { "propertyID", cid.ToString() } });
            Assert.Contains("<select name=\"" + property.ProP_ID + "\"", answer);
            Assert.Contains("<option value=\"蓝\">", answer);

            site.Get("Admin/Product/ProProperty.aspx?ProP_ID=" + property.ProP_ID);
            Assert.Contains("属性类" + Tick, site.Html);
            // Renamed, type 4, no values, order 2.
            site.PostBack(new Dictionary<string, string> { { "txtProP_Filed", "尺码" + Tick }, { "ClassID", cid.ToString() }, { "ddlProType", "4" }, { "txtProP_Value", "" }, { "rblProP_Term", "0" }, { "txtProP_Order", "2" }, { "btnAdd", "修 改" } });
            // the edited property, the newest of the highest order, is on the list's last page (a higher index shows the last page)
            site.Get("Admin/Product/ProProperty_list.aspx");
            // 9999 is past the last page, where the property with the highest order shows.
            site.PostBack(new Dictionary<string, string> { { "Event", "page" }, { "pageIndex", "9999" } });
            Assert.Contains("尺码" + Tick, site.Html);

            // Singdel removes one property by id.
            site.Post("Admin/Product/ProProperty_list.aspx", new Dictionary<string, string> { { "Option", "Singdel" }, { "ID", property.ProP_ID.ToString() } });
            Assert.Empty(new BLL.PelneLor_ProProperty().GetModelByClssID(cid.ToString()));
        }

        /// <summary>
        /// Adds a unit, renames it and reorders it, then deletes it from the list.
        /// </summary>
        [Fact]
        public void UnitsAreAddedEditedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/Product/Pro_Unit_Add.aspx");
            site.PostBack(new Dictionary<string, string> { { P + "txtUnit", "盒" + Tick }, { P + "txtOrder", "8" }, { P + "Button1", "保存" } });
            Assert.Contains("商品单位添加成功", site.Html);
            int id = new BLL.Pro_Unit().GetListByColumn("Unit_Name", "盒" + Tick)[0].ProU_ID;

            site.Get("Admin/Product/Pro_Unit_Add.aspx?id=" + id);
            site.PostBack(new Dictionary<string, string> { { P + "txtUnit", "大盒" + Tick }, { P + "txtOrder", "9" }, { P + "Button1", "保存" } });
            site.Get("Admin/Product/Pro_UnitList.aspx");
            // The list shows name and order in adjacent cells.
            Assert.Contains("<td>大盒" + Tick + "</td><td>9</td>", site.Html);

            site.Post("Admin/Product/Pro_UnitList.aspx", new Dictionary<string, string> { { "Option", "del" }, { "ID", id.ToString() } });
            Assert.Empty(new BLL.Pro_Unit().GetListByColumn("Unit_Name", "大盒" + Tick));
        }

        /// <summary>
        /// Approves a review from the list, checks that an admin without rights can neither reply
        /// nor undo the approval, then replies and deletes.
        /// </summary>
        [Fact]
        public void ReviewsAreAuditedRepliedAndDeleted()
        {
            // Written straight through the BLL, unapproved (state 0).
            new BLL.PelneLor_Comment().Create(new Model.PelneLor_Comment
            {
                Cmt_Type = 1, Cmt_UserName = "会员", Cmt_IsRegUser = 1, Cmt_Content = "很好", Cmt_Title = "评论" + Tick, Cmt_CommentedID = 0, Cmt_AuditingState = 0
            });
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/Product/Comment_List.aspx");
            // The review's checkbox value comes just before its title cell.
            string id = Regex.Match(site.Html, "value=\"(\\d+)\" /></td>\\s*<td>评论" + Tick).Groups[1].Value;

            // Running the action with nothing ticked is refused.
            site.PostBack(new Dictionary<string, string> { { "op", "yes" }, { "btnOpreate", "执行" } });
            Assert.Contains("请选择数据项", site.Html);
            site.Get("Admin/Product/Comment_List.aspx");
            // "yes" with the review ticked approves it, state 1 as checked below.
            site.PostBack(new Dictionary<string, string> { { "op", "yes" }, { "cbID", id }, { "btnOpreate", "执行" } });
            Assert.Contains("操作成功", site.Html);

            // an administrator without rights neither replies nor takes the approval back
            string none = "cn" + DateTime.Now.Ticks;
            // The administrator gets an empty second argument, which the test treats as no rights.
            AdminSettingsTests.CreateAdministrator(none, "");
            SiteClient other = new SiteClient();
            other.SignInAdmin(none, "a");
            other.Get("Admin/Product/comment.aspx?ID=" + id + "&title=" + Uri.EscapeDataString("评论" + Tick));
            // Without CheckBox1 the reply form would post the box unticked; the state must still
            // be 1.
            other.PostBack(new Dictionary<string, string> { { P + "txtContent", "不" + Tick }, { P + "Button1", "回复" } });
            Assert.Equal(1, new BLL.PelneLor_Comment().GetListByWhere(" cmt_ID=" + id)[0].Cmt_AuditingState);

            site.Get("Admin/Product/comment.aspx?ID=" + id + "&title=" + Uri.EscapeDataString("评论" + Tick));
            // The reply page shows the approval box ticked for an approved review.
            Assert.Contains("checked=\"checked\"", site.Html);
            site.PostBack(new Dictionary<string, string> { { P + "txtContent", "谢谢" + Tick }, { P + "CheckBox1", "on" }, { P + "Button1", "回复" } });
            Assert.Contains("商品评论回复成功", site.Html);
            Model.PelneLor_Comment reply = new BLL.PelneLor_Comment().GetListByWhere(" cmt_ID=" + id)[0];
            Assert.Equal("谢谢" + Tick, reply.Cmt_Revert);
            // The reply is signed with the signed-in administrator's name.
            Assert.Equal("admin", reply.Cmt_RevertName);

            // The list page deletes by id from its query string.
            site.Get("Admin/Product/Comment_List.aspx?act=del&ID=" + id);
            Assert.DoesNotContain("评论" + Tick, site.Html);
        }

        /// <summary>
        /// Defines a review form field and deletes it by ajax, then deletes a tag from the tag
        /// list.
        /// </summary>
        [Fact]
        public void ReviewFormFieldsAndTagsAreKeptAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            site.Get("Admin/Product/CommentForm.aspx");
            site.PostBack(new Dictionary<string, string> { { "txtProP_Filed", "外观" + Tick }, { "cbProClass", "1" }, { "ddlProType", "2" }, { "txtProP_Value", "好\n差" }, { "rblProP_Term", "1" }, { "txtProP_Order", "1" }, { "btnAdd", "添 加" } });
            Assert.Contains("商品评论表单定制成功", site.Html);
            site.Get("Admin/Product/CommentForm_List.aspx");
            // The field's id is in the first CF_ID link after its name cell.
            string id = Regex.Match(site.Html, "<td>外观" + Tick + "</td>[\\s\\S]*?CF_ID=(\\d+)").Groups[1].Value;
            // the list page hands its own delete method to the browser
            Assert.Contains("ajaxpro/PelneLor.Web.Admin.Product.CommentForm_List,PelneLor.Web.ashx", site.Html);
            site.Ajax("PelneLor.Web.Admin.Product.CommentForm_List", "PropertyDel", "{\"Prop_ID\":" + id + "}");
            // GetModel for the deleted id returns an empty collection.
            Assert.Empty(new BLL.PelneLor_CommentBook().GetModel(int.Parse(id)));

            new BLL.PelneLor_Tag().Add(new Model.PelneLor_Tag { Tag_Content = "标签" + Tick, Pro_ID = 0, Tag_Time = DateTime.Now, Tag_UserName = "会员" });
            site.Get("Admin/Product/Tag_List.aspx");
            // The tag's checkbox value comes just before its content cell.
            string tag = Regex.Match(site.Html, "value=\"(\\d+)\" /></td>\\s*<td>标签" + Tick).Groups[1].Value;
            site.PostBack(new Dictionary<string, string> { { P + "btnOpreate", "删除选中" }, { "cbID", tag } });
            Assert.Contains("标签删除成功", site.Html);
            site.Get("Admin/Product/Tag_List.aspx");
            Assert.DoesNotContain("标签" + Tick, site.Html);
        }

        /// <summary>
        /// Lists two out-of-stock registrations, deletes both in one postback, then audits and
        /// deletes a shop's registration.
        /// </summary>
        [Fact]
        public void OutOfStockRegistrationsAreListedAndDeleted()
        {
            SiteClient site = SiteClient.Admin();
            // The category whose id the registrations refer to.
            int cid = AddCategory(site, "缺货类" + Tick, 0);
            // a registration holds category ids | product names (the front's form offers the categories)
            BLL.PelneLor_OutOfStock bll = new BLL.PelneLor_OutOfStock();
            bll.Create(new Model.PelneLor_OutOfStock { OOS_ClassAndName = cid + "|冰箱", OOS_Name = "缺货甲" + Tick, OOS_IsRegUser = 0, OOS_Telephone = "123", OOS_Content = "请补货" });
            bll.Create(new Model.PelneLor_OutOfStock { OOS_ClassAndName = cid + "|冰箱", OOS_Name = "缺货乙" + Tick, OOS_IsRegUser = 0, OOS_Telephone = "456", OOS_Content = "请补货" });
            // a condition keeps the other registrations out of the list
            Assert.Equal("缺货甲" + Tick, Assert.Single(bll.GetList("OOS_Name='缺货甲" + Tick + "'", 1, 10, out int rows, out int pages)).OOS_Name);
            site.Get("Admin/Product/outStock_List.aspx");
            // The list turns the stored "id|name" into the category name, "==》", then the product
            // name.
            Assert.Contains("缺货类" + Tick + "==》冰箱", site.Html);
            string first = Regex.Match(site.Html, "value=\"(\\d+)\" /></td>\\s*<td>缺货甲" + Tick).Groups[1].Value;
            string second = Regex.Match(site.Html, "value=\"(\\d+)\" /></td>\\s*<td>缺货乙" + Tick).Groups[1].Value;
            // An empty match would mean the row was not found.
            Assert.NotEqual("", first);

            // Deleting with nothing ticked is refused.
            site.PostBack(new Dictionary<string, string> { { P + "btnOpreate", "删除选中" } });
            Assert.Contains("请选择数据项", site.Html);
            site.Get("Admin/Product/outStock_List.aspx");
            // Both ids in one comma-separated cbID.
            site.PostBack(new Dictionary<string, string> { { P + "btnOpreate", "删除选中" }, { "cbID", first + "," + second } });
            Assert.Contains("缺货登记信息删除成功", site.Html);
            site.Get("Admin/Product/outStock_List.aspx");
            Assert.DoesNotContain("缺货甲" + Tick, site.Html);
            Assert.DoesNotContain("缺货乙" + Tick, site.Html);

            // shops' out-of-stock registrations: audited, then deleted
            int shop = new BLL.PelneLor_QueHuoShop().Add(new Model.PelneLor_QueHuoShop { Qshop_Type = 0, Qshop_Shopname = "shop" + Tick, Qshop_isShenHe = 0, Qshop_Tiem = DateTime.Now });
            // isshen=0 with the id audits the record, setting isShenHe to 1.
            site.Get("Admin/Product/Pro_QueHuoMange.aspx?isshen=0&Qshop_ID=" + shop);
            Assert.Equal(1, new BLL.PelneLor_QueHuoShop().GetModel(shop).Qshop_isShenHe);
            // delid deletes it, and the returned list no longer shows it.
            site.Get("Admin/Product/Pro_QueHuoMange.aspx?delid=" + shop);
            Assert.DoesNotContain("shop" + Tick, site.Html);
        }

        /// <summary>The site's root folder (PelneLor.Web/src), for the uploaded files.</summary>
        private static string SiteRoot()
        {
            // Walks up from the test output folder until one holds PelneLor.Web; without any such
            // ancestor GetDirectoryName returns null at the root and Path.Combine throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "PelneLor.Web")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(dir, "PelneLor.Web", "src");
        }
    }
}
