using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using PelneLor.BLL;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// A category with a sub-category, a brand and three products of it, made through the business layer as the
    /// admin pages make them; the front pages of the tests show them.
    /// </summary>
    public class CatalogueFixture
    {
        public readonly string Tick = Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly int ParentClassID, ClassID, OtherClassID, BrandID, PropertyID;
        public readonly int[] ProductIDs = new int[4];

        public CatalogueFixture()
        {
            Pro_Categories classes = new Pro_Categories();
            classes.Create(new PelneLor.Model.Pro_Categories { ProC_CategroiesID = 0, ProC_CategroiesName = "Cls" + Tick, ProC_Description = "" });
            ParentClassID = classes.GetListByColumn("ProC_Name", "Cls" + Tick)[0].ProC_ID;
            classes.Create(new PelneLor.Model.Pro_Categories { ProC_CategroiesID = ParentClassID, ProC_CategroiesName = "Sub" + Tick, ProC_Description = "Sub class " + Tick });
            ClassID = classes.GetListByColumn("ProC_Name", "Sub" + Tick)[0].ProC_ID;
            classes.Create(new PelneLor.Model.Pro_Categories { ProC_CategroiesID = 0, ProC_CategroiesName = "Oth" + Tick, ProC_Description = "" });
            OtherClassID = classes.GetListByColumn("ProC_Name", "Oth" + Tick)[0].ProC_ID;

            Pro_Brand brands = new Pro_Brand();
            brands.Create(new PelneLor.Model.Pro_Brand { Brand_Name = "Brand" + Tick, Brand_ProCategoriesID = ClassID.ToString(), Brand_WhetherCa = true,
                Brand_Attirbute = "0", Brand_Description = "Brand of the tests " + Tick, Brand_Images = "" });
            BrandID = brands.GetListByColumn("Brand_Name", "Brand" + Tick)[0].Brand_ID;

            // A select property of the category, its values one a line as the admin property page keeps them.
            PelneLor_ProProperty properties = new PelneLor_ProProperty();
            properties.Add(new PelneLor.Model.PelneLor_ProProperty { Pro_ID = ClassID.ToString(), ProP_Filed = "Colour" + Tick, ProP_Value = "Red\r\nBlue", ProP_Type = 1, ProP_Term = 1, ProP_Order = 0 });
            PropertyID = properties.GetAllList().Find(p => p.ProP_Filed == "Colour" + Tick).ProP_ID;

            // Kettle, Teapot and Cup in the sub-category, Mug in another category.
            string[] names = { "Kettle", "Teapot", "Cup", "Mug" };
            string[] colours = { "Red", "Blue", "Blue", "Red" };
            for (int i = 0; i < names.Length; i++)
            {
                ProductIDs[i] = new Product().Create(new PelneLor.Model.Product
                {
                    Pro_Name = names[i] + Tick, Pro_NO = "T" + i + Tick, Pro_CID = (i < 3 ? ClassID : OtherClassID).ToString(), Brand_ID = BrandID, ProU_ID = 1,
                    Pro_ShopPrice = 10m + i, Pro_MarketPrice = 20m + i, Pro_Stock = 5 - i * 2, Pro_Description = "About " + names[i], Pro_Content = "Content of " + names[i],
                    Pro_KeyWord = "kw" + Tick, Pro_SmallImages = "", Pro_MarkPic = "", Pro_Audit = 1, Pro_State = "1|1|1|1|1|1|", Pro_Designation = "1|1|1|1|",
                    Pro_RatingDiscount = "1,2,3|-1,-1,-1", Pro_Integral = 0, Pro_IntegralPrice = 0, Pro_VirtualCurrencies = 0, Pro_PValues = PropertyID + "," + colours[i] + "|", ProP_ID = PropertyID + "," + colours[i] + "|", Pro_onClicks = 0, Pro_RelatingProID = "0", Pro_RelatingArtID = "0", Pro_IsAllowComment = 1,
                    Pro_CreateTime = DateTime.Now, Pro_UpdateTime = DateTime.Now, Pro_AutoUp = DateTime.Now.AddDays(-1), Pro_AutoDown = DateTime.Now.AddYears(1),
                    Pro_MetaKeywords = "", Pro_MetaDescription = "", Pro_MetaTitle = names[i], Pro_Area = "", Pro_IsAuto = 0, Pro_PutoutID = 1, Pro_PutoutTypeId = 0
                });
            }

            // A recharge card sold as the Cup product (point-card listing).
            new OrderCard().Create(new PelneLor.Model.OrderCard { OCW_OCOrPro = 1, Pro_ID = ProductIDs[2], OCW_WhetherSale = 1, OCW_Type = "1", OCW_CardNumber = "C" + Tick,
                OCW_Password = "P" + Tick, OCW_BusinessAgent = "", OCW_FaceValue = 50m, OCW_Point = "500", OCW_Unit = "点", OCW_Appearance = 0, OCW_ExpirationDate = DateTime.Now.AddYears(1),
                OCW_CreateDate = DateTime.Now, OCW_UpdateDate = DateTime.Now, OCW_WhetherRelease = 0, OCW_Price = 45m });
        }
    }

    /// <summary>
    /// The visitor's home page, listings, search and product pages over HTTP against the started site.
    /// </summary>
    public class FrontCatalogueTests : IClassFixture<CatalogueFixture>
    {
        private readonly CatalogueFixture data;

        public FrontCatalogueTests(CatalogueFixture data)
        {
            this.data = data;
        }

        private string Name(int i)
        {
            return new[] { "Kettle", "Teapot", "Cup", "Mug" }[i] + data.Tick;
        }

        [Fact]
        public void VisitorBrowsesHomeCategoryBrandPromotionAndCardListings()
        {
            SiteClient site = new SiteClient();
            string home = site.Get("Default.aspx");
            Assert.Contains("thirdClass.aspx?ID=" + data.ParentClassID + "\">Cls" + data.Tick, home);
            Assert.Contains("BrandList_" + data.BrandID + ".html", home);

            string cls = site.Get("thirdClass.aspx?ID=" + data.ParentClassID);
            Assert.Contains("<h1>Cls" + data.Tick + "</h1>", cls);
            Assert.Contains("thirdClass.aspx?ID=" + data.ClassID + "\">Sub" + data.Tick, cls);
            Assert.Contains(Name(1), cls);
            // the list's pictures load; their onload fits them to the list's size with DrawImage, from the script the page links
            Assert.Contains("/Skins/Skins1/images/compare.gif", cls);
            string script = Regex.Match(cls, "<script [^>]*src=\"([^\"]*DrawImage\\.js)\"").Groups[1].Value;
            using (WebClient web = new WebClient())
                Assert.Contains("function DrawImage(", web.DownloadString(new Uri(site.Url, script)));
            // the pager's 上一页, 下一页 and 跳至 call Up, Down and Go, which the page's script defines: they load the category's
            // list page from PropertyDemand.aspx
            foreach (string pager in new[] { "Up", "Down", "Go" })
                Assert.Contains("function " + pager + "(", cls);
            Assert.Contains(Name(1), site.Post("PropertyDemand.aspx", SiteClient.Form("Option", "PropertyConMain", "OF", "Pro_ID", "CID", data.ParentClassID.ToString(), "ShowMode", "Gls", "Condition", "", "PI", "1")));
            foreach (Match image in Regex.Matches(cls, "<img [^>]*src=['\"]([^'\"]+)['\"]"))
                using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(new Uri(site.Url, image.Groups[1].Value)).GetResponse())
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);

            // The brand page links the brand's detail page and lists its products in its list and picture views (the
            // page script posts ConMain).
            Assert.Contains("<a href=\"BDetail.aspx?brandID=" + data.BrandID + "\">Brand" + data.Tick, site.Get("BrandList_" + data.BrandID + ".html"));
            Assert.DoesNotContain("警告", site.Get("BrandList.aspx"));
            Assert.Contains("<h1>品牌 </h1>", site.Html);
            Assert.Contains("<h1></h1>", site.Get("thirdClass.aspx"));
            Assert.Contains("<h1></h1>", site.Get("BDetail.aspx"));
            foreach (string mode in new[] { "Gls", "Pic" })
                Assert.Contains(Name(2), site.Post("BrandList_" + data.BrandID + ".html", SiteClient.Form("Option", "ConMain", "OF", "Pro_ID", "ID", data.BrandID.ToString(), "ShowMode", mode, "PI", "1")));
            Assert.Contains(Name(0), site.Get("BDetail.aspx?brandID=" + data.BrandID));
            Assert.Contains(Name(0), site.Get("ChuXiao.aspx"));
            Assert.Contains(Name(0), site.Post("special.aspx", SiteClient.Form("Option", "ConMain", "PI", "1")));

            // Only the product a recharge card is sold as is a point-card product.
            string cards = site.Post("PointCard.aspx", SiteClient.Form("Option", "ConMain", "OF", "O.OCW_CreateDate", "CID", data.ClassID.ToString(), "ShowMode", "Gls", "PI", "1"));
            Assert.Contains(Name(2), cards);
            Assert.DoesNotContain(Name(0), cards);
        }

        [Fact]
        public void HomePageShowsHotKeywordsAndTheSurvey()
        {
            SiteClient site = new SiteClient();
            string home = site.Get("Default.aspx");
            Assert.Contains("search_0_30_11_手机.html'>手机</a>", home);

            // a vote through the survey's page method, which its 投票 button's script (tptj) calls, counts on the
            // result page its 查看 button opens
            Assert.Contains("PelneLor.Web.Default.tpd(id, v, Voted)", home);
            string question = Regex.Match(home, @"tpck\((\d+)\)").Groups[1].Value;
            int votes = Votes(site.Get("diaocha.aspx?ID=" + question));
            Assert.Contains("ok", site.Ajax("PelneLor.Web.Default", "tpd", "{\"strid\":" + question + ",\"wz\":\"1\"}"));
            Assert.Equal(votes + 1, Votes(site.Get("diaocha.aspx?ID=" + question)));
        }

        [Fact]
        public void HomePageLabelsFollowTheLanguageSwitch()
        {
            SiteClient site = new SiteClient();
            Assert.Contains(">免费注册</a>", site.Get("Default.aspx"));
            // the home page's English link posts CEswitch to the page, as its Language() script does
            Assert.Contains("javascript:Language('English')", site.Html);
            site.Post("Default.aspx", SiteClient.Form("Option", "CEswitch", "CE", "English"));
            Assert.Contains(">Register</a>", site.Get("Default.aspx"));
        }

        /// <summary>The votes of the first option on a survey result page.</summary>
        private static int Votes(string html)
        {
            return int.Parse(Regex.Match(html, @"(\d+)票").Groups[1].Value);
        }

        [Fact]
        public void VisitorSearchesByKeywordClassAdvancedFormAndProperty()
        {
            SiteClient site = new SiteClient();
            string found = site.Get("search.aspx?ProKeyword=Teapot" + data.Tick + "&ID=0");
            Assert.Contains(Name(1), found);
            Assert.DoesNotContain(Name(0), found);
            Assert.Contains("About Teapot", found);   // a short description is listed as it is
            Assert.Contains("您没有找到信息", site.Get("search.aspx?ProKeyword=none" + data.Tick + "&ID=" + data.ParentClassID));
            // The page script's paging in the picture view, and a hot-search link.
            Assert.Contains(Name(2), site.Post("search.aspx", SiteClient.Form("Option", "ConMain", "OF", "Pro_ID", "CID", "0", "ShowMode", "Pic", "snna", Name(2), "sttid", "0", "PI", "1")));
            Assert.Contains(Name(2), site.Get("search_" + data.ParentClassID + "_30_11_" + Name(2) + ".html"));
            Assert.Contains("您没有找到信息", site.Get("search_0_30_11_" + Name(2) + "&none.html")); // the whole keyword, & too

            // The advanced form sends its fields to the search results: a category with its sub-categories, a brand
            // and a price (the bounds are exclusive).
            string form = site.Get("searchPro.aspx");
            Assert.Contains("<option value=\"" + data.BrandID + "\">Brand" + data.Tick, form);
            string advanced = site.Get("tagPro.aspx?classID=" + data.ParentClassID + "&brandID=" + data.BrandID + "&txtMinPrice=10");
            Assert.Contains(Name(1), advanced);
            Assert.Contains(Name(2), advanced);
            Assert.DoesNotContain(Name(0), advanced);
            Assert.DoesNotContain(Name(3), advanced);

            // Property values link to the products that have them.
            string property = site.Get("PropertyDemand.aspx?ID=" + data.ClassID);
            string link = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(property, "href=\"(\\?ID=[^\"]*)\">Red<").Groups[1].Value);
            string red = site.Get("PropertyDemand.aspx" + link);
            Assert.Contains(Name(0), red);
            Assert.DoesNotContain(Name(1), red);
            // its pager asks for ?page= with the condition, not a post that PropertyDemand.aspx converts as GB2312
            Assert.Contains("\"&page=\" + p", red);

            // a signed-in member searches with the member's prices
            site.SignInMember("s" + data.Tick, "pw" + data.Tick);
            Assert.Contains("￥11</span>", site.Get("search.aspx?ProKeyword=Teapot" + data.Tick + "&ID=0"));
            Assert.Contains(Name(1), site.Post("search.aspx", SiteClient.Form("Option", "ConMain", "OF", "Pro_ID", "CID", "0", "ShowMode", "Pic", "snna", Name(1), "sttid", "0", "PI", "1")));
            Assert.Contains(Name(1), site.Post("PropertyDemand.aspx", SiteClient.Form("Option", "PropertyConMain", "OF", "Pro_ID", "CID", data.ClassID.ToString(), "ShowMode", "Gls", "Condition", "1=1", "PI", "1")));
        }

        [Fact]
        public void VisitorViewsReviewsComparesAndRegistersOutOfStock()
        {
            SiteClient site = new SiteClient();
            int id = data.ProductIDs[1];
            string page = site.Get("ProductContent_" + id + ".html");
            Assert.Contains("<h1>" + Name(1) + "</h1>", page);
            Assert.Contains("品牌：Brand" + data.Tick, page);
            Assert.Contains("Colour" + data.Tick + "：</td><td align=\"left\">Blue", page);
            Assert.Contains("Teapot" + data.Tick + " （T1" + data.Tick + "）", site.Get("ProAlbum.aspx?Id=" + id));

            // A review waits for the administrator's check before it is listed; one without title is refused.
            Assert.Contains("评论成功", site.Post("ProductContent_" + id + ".html?act=coment", SiteClient.Form("Title", "Good" + data.Tick, "comtent", "Pours well", "tag", "tag" + data.Tick, "hiddenName", "1")));
            Assert.Contains("标题不能为空", site.Post("ProductContent_" + id + ".html?act=coment", SiteClient.Form("Title", "", "comtent", "x", "tag", "", "hiddenName", "1")));
            PelneLor.BLL.PelneLor_Comment comments = new PelneLor.BLL.PelneLor_Comment();
            PelneLor.Model.PelneLor_Comment review = comments.GetModel(2, id);
            Assert.Equal("Good" + data.Tick, review.Cmt_Title);
            Assert.DoesNotContain("Good" + data.Tick, site.Post("ProductContent_" + id + ".html", SiteClient.Form("Option", "Commen", "PI", "1", "ProID", id.ToString())));
            comments.operateCom("yes", review.Cmt_ID.ToString());
            Assert.Contains("Good" + data.Tick, site.Post("ProductContent_" + id + ".html", SiteClient.Form("Option", "Commen", "PI", "1", "ProID", id.ToString())));
            Assert.Contains("Good" + data.Tick, site.Get("comment.aspx?ID=" + id));
            Assert.Equal("1", site.Get("operateComment.aspx?act=stand&cmt_ID=" + review.Cmt_ID));
            Assert.Equal(1, comments.GetModel(2, id).Cmt_StandNum);
            Assert.Contains(Name(1), site.Get("tagPro.aspx?tag=tag" + data.Tick));

            // Compare keeps the products compared before.
            site.Get("compare_" + data.ProductIDs[0] + ".html");
            string compared = site.Get("compare_" + id + ".html");
            Assert.Contains(Name(0), compared);
            Assert.Contains(Name(1), compared);

            string stockForm = site.Get("outStock.aspx?ID=" + id);
            Assert.Contains("<option value=\"" + data.ParentClassID + "\">Cls" + data.Tick + "</option>", stockForm.Substring(stockForm.IndexOf("outStock.aspx?act=add")));
            Assert.Contains("提交成功", site.Post("outStock.aspx?act=add", SiteClient.Form("ID", data.ParentClassID.ToString(), "proName", Name(1), "usrName", "Ann" + data.Tick, "telePhone", "1", "Mobile", "2", "QQ", "", "Email", "a@b.c", "MSN", "", "Content", "when?")));
            int rows, pages;
            PelneLor.Model.PelneLor_OutOfStock registered = new PelneLor.BLL.PelneLor_OutOfStock().GetList("", 1, 10, out rows, out pages).Find(o => o.OOS_Name == "Ann" + data.Tick);
            Assert.Equal(data.ParentClassID + "|" + Name(1), registered.OOS_ClassAndName);
        }

        [Fact]
        public void ReviewFormListsOptionsWithAndWithoutAValue()
        {
            // A select field of the review form for all categories: one option as "text|value", one as plain text.
            PelneLor.BLL.PelneLor_CommentBook fields = new PelneLor.BLL.PelneLor_CommentBook();
            fields.Create(new PelneLor.Model.PelneLor_CommentBook { CF_ProClassList = "0", CF_Type = 1, CF_Name = "Size" + data.Tick, CF_Value = "Big|1\nSmall", CF_Text = "Big|1\nSmall", CF_Required = 0, CF_Order = 0 });
            string form = new SiteClient().Get("proComment.aspx?ID=" + data.ProductIDs[3]);
            fields.Delete(fields.GetAll().Find(f => f.CF_Name == "Size" + data.Tick));
            Assert.Contains("<option value=\"1\"", form);
            Assert.Contains(">Small</option>", form);
        }

        [Fact]
        public void OnlySignedInMembersKeepFavouritesAndSetProductsAside()
        {
            SiteClient site = new SiteClient();
            string url = "Collection.aspx?ID=" + data.ProductIDs[0];
            Assert.Contains("您还没登陆", site.Get(url));
            Assert.Contains("\"back\"", site.Ajax("PelneLor.Web.ProductContent", "Temporar", "{\"ProId\":" + data.ProductIDs[1] + "}"));
            site.SignInMember("f" + data.Tick, "pw" + data.Tick);
            Assert.Contains("收藏成功", site.Get(url));
            Assert.Contains("您已收藏此商品", site.Get(url));
            // The product page's own buttons (AjaxPro).
            Assert.Contains("您以收藏此商品", site.Ajax("PelneLor.Web.ProductContent", "Collection", "{\"strId\":\"" + data.ProductIDs[0] + "\"}"));
            Assert.Contains("暂存成功", site.Ajax("PelneLor.Web.ProductContent", "Temporar", "{\"ProId\":" + data.ProductIDs[1] + "}"));
            Assert.Contains("你已经暂存了此商品", site.Ajax("PelneLor.Web.ProductContent", "Temporar", "{\"ProId\":" + data.ProductIDs[1] + "}"));
        }
    }
}
