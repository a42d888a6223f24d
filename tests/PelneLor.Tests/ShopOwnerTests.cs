using System;
using System.Collections.Generic;
using Xunit;

namespace PelneLor.Tests
{
    /// <summary>
    /// J84–J89 over HTTP: a member applies for a shop, has it opened and renewed and edits it; manages the shop's
    /// products and auctions; processes the shop's orders (payments, refund, return, invoice, transfer); answers the
    /// shop guestbook; the shared area / category pickers and their AJAX helpers; the leftover test pages.
    /// The administrator's approval, buyers' orders and guestbook entries are made through the BLL.
    /// </summary>
    public class ShopOwnerTests
    {
        private static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

        private static SiteClient Member(string name, out int id)
        {
            SiteClient site = new SiteClient();
            site.SignInMember(name, "pw1");
            id = new PelneLor.BLL.UserCommon().GetListByColumn("UserName", name)[0].UID;
            return site;
        }

        /// <summary>Applies for a shop through AddShop.aspx: rank 1 (100 a year), area 海淀区 (5, under 北京市 1).</summary>
        private static string ApplyForShop(SiteClient site, string shopName)
        {
            site.Get("Membercenter/Shop/AddShop.aspx");
            return site.Submit(Form("TextBox1", shopName, "RadioButtonList1", "1,365", "DropDownList2", "2", "tbAddress", "海淀区",
                "ClassID", "5", "TextBox4", "1", "TextBox3", "小店简介", "Button1", "申请"));
        }

        /// <summary>A signed-in member with an approved shop.</summary>
        private static SiteClient Owner(out int id, out PelneLor.Model.PelneLor_Shop shop)
        {
            string name = "so" + DateTime.Now.Ticks;
            SiteClient site = Member(name, out id);
            ApplyForShop(site, name);
            new PelneLor.BLL.PelneLor_Shop().Amend(id, "State", 1);
            shop = new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", id)[0];
            return site;
        }

        /// <summary>A top category, as Admin/Product/Pro_Categories_Add.aspx stores one.</summary>
        private static int NewCategory(string name)
        {
            new PelneLor.BLL.Pro_Categories().Create(new PelneLor.Model.Pro_Categories
            {
                ProC_CategroiesName = name, ProC_CategroiesID = 0, ProC_ParentPath = "0", ProC_OrderID = 0, ProC_Description = "", ProC_RootID = 0
            });
            return new PelneLor.BLL.Pro_Categories().GetListByColumn("ProC_Name", name)[0].ProC_ID;
        }

        [Fact]
        public void J84_MemberAppliesForOpensRenewsAndEditsTheShop()
        {
            string name = "so" + DateTime.Now.Ticks;
            int id;
            SiteClient site = Member(name, out id);
            Assert.Contains("普通店铺", site.Get("Membercenter/Shop/AddShop.aspx"));
            ApplyForShop(site, name);
            Assert.Contains("店铺创建成功", site.Html);
            PelneLor.Model.PelneLor_Shop shop = Assert.Single(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", id));
            Assert.Equal("0,1,5", shop.AreatID);
            Assert.Equal(2, shop.ShopType);
            Assert.Equal(0, shop.State);
            Assert.Equal(2, new PelneLor.BLL.UserCommon().GetListByColumn("UID", id)[0].UserType);

            // the same shop name again is refused
            int other;
            SiteClient second = Member(name + "b", out other);
            Assert.Contains("该店铺已经存在", ApplyForShop(second, name));
            Assert.Empty(new PelneLor.BLL.PelneLor_Shop().GetListByColumn("UID", other));

            // opening waits for the administrator's approval
            Assert.Contains("你还没有通过审核", site.Get("Membercenter/Shop/OpenShop.aspx"));
            PelneLor.BLL.PelneLor_Shop shops = new PelneLor.BLL.PelneLor_Shop();
            shops.Amend(id, "State", 1);
            shops.Amend(id, "EndDate", DateTime.Today.AddDays(-1));
            new PelneLor.BLL.MemberInfo().addUserMoney(id, 150m);

            // an expired shop opens again from the chosen date for the rent of its rank
            Assert.Contains("以过期", site.Get("Membercenter/Shop/OpenShop.aspx"));
            site.Submit(Form("dpStart", "2030-01-01", "rblShopType", "1", "btnSubmit", "开通"));
            Assert.Contains("申请成功", site.Html);
            shop = shops.GetListByColumn("UID", id)[0];
            Assert.Equal(new DateTime(2031, 1, 1), shop.EndDate);
            Assert.Equal(50m, new PelneLor.BLL.MemberInfo().GetListByColumn("UID", id)[0].fSurplusCapital);

            // renewing the running shop needs another year's rent, which the balance no longer holds
            shops.Amend(id, "StartDate", DateTime.Today.AddDays(-1));
            Assert.Contains("未过期", site.Get("Membercenter/Shop/OpenShop.aspx"));
            site.Submit(Form("btnSubmit", "续 费"));
            Assert.Contains("你的帐户余额不足", site.Html);
            Assert.Equal(new DateTime(2031, 1, 1), shops.GetListByColumn("UID", id)[0].EndDate);

            // the owner edits the shop: the name stays, the description changes
            Assert.Contains("修改我的店铺", site.Get("Membercenter/Shop/AddShop.aspx?ID=1"));
            Assert.Contains("海淀区", site.Html);
            site.Submit(Form("TextBox3", "新的简介", "Button1", "修改"));
            Assert.Contains("店铺信息已经更新", site.Html);
            shop = shops.GetListByColumn("UID", id)[0];
            Assert.Equal("新的简介", shop.Discription);
            Assert.Equal(name, shop.ShopName);

            // the style chooser lists the shop styles of the active themes
            Assert.Contains("onclickvalue('ShopCaregory_1')", site.Get("Controls/AjaxCaregory.ashx"));
            Assert.Contains("默认风格", site.Html);
        }

        [Fact]
        public void J85_OwnerPublishesEditsCopiesAuctionsAndDeletesShopProducts()
        {
            int id;
            PelneLor.Model.PelneLor_Shop shop;
            SiteClient site = Owner(out id, out shop);
            string name = "货" + DateTime.Now.Ticks;
            site.Get("Membercenter/Dynamic/Product.aspx");
            site.Submit(Form("txtPro_CID", NewCategory(name + "类").ToString(), "txtPro_Name", name, "txtPro_ShopPrice", "25", "txtPro_Stock", "8", "txtPro_AutoUp", "2030-01-01",
                "txtPro_AutoDown", "2030-12-31", "btnAdd", "添 加"));
            Assert.Contains("添加商品信息成功", site.Html);
            PelneLor.Model.Product product = Assert.Single(new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id));
            Assert.Equal(name, product.Pro_Name);
            Assert.Equal(25m, product.Pro_ShopPrice);

            // the shop's list shows the owner's products only; a copy is a second product of the owner
            Assert.Contains(name, site.Get("Membercenter/Shop/ProductList.aspx"));
            Assert.DoesNotContain("TestGoods", site.Html);
            site.PostBack(Form("Productlists$ctl01$ImageButton1.x", "1", "Productlists$ctl01$ImageButton1.y", "1"));
            List<PelneLor.Model.Product> products = new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id);
            Assert.Equal(2, products.Count);
            Assert.Contains(name, site.Get("Membercenter/Dynamic/ProductList.aspx"));

            // auctions take the administrator's rights: a plain owner is turned away, an owner who is also signed in as
            // administrator puts the product up for auction as the shop's
            string auction = "拍" + DateTime.Now.Ticks;
            Assert.Contains("你没有添加拍卖项的权限", site.Get("Membercenter/Dynamic/PaypalProduct.aspx"));
            site.SignInAdmin("admin", "admin888");
            site.Get("Membercenter/Dynamic/PaypalProduct.aspx");
            site.Submit(Form("txtpmc", auction, "SelectProduct1Code", products[0].Pro_ID.ToString(), "SelectProduct1Name", name,
                "dpStart", "2030-01-01", "dpEnd", "2030-02-01", "txtqpj", "10", "txtjjfd", "1", "Button1", "保存"));
            Assert.Contains("拍卖商品添加成功", site.Html);
            PelneLor.Model.Pro_Auction added = new PelneLor.BLL.Pro_Auction().GetAll().Find(a => a.Auc_ActName == auction);
            Assert.Equal(id, added.PutoutID);
            Assert.Equal(products[0].Pro_ID, added.Pro_ID);

            // the owner edits one, deletes one from the published list and the other through BetchDel
            site.Get("Membercenter/Dynamic/Product.aspx?ID=" + products[1].Pro_ID);
            site.Submit(Form("txtPro_Name", name + "改", "btnAdd", "修改"));
            Assert.Contains("修改商品信息成功", site.Html);
            Assert.Equal(name + "改", new PelneLor.BLL.Product().GetIdModel(products[1].Pro_ID).Pro_Name);
            Assert.StartsWith("1%", site.Post("Membercenter/Dynamic/ProductList.aspx", Form("Option", "del", "ID", products[1].Pro_ID + ",")));
            site.Get("Membercenter/Shop/ProductList.aspx");
            site.Ajax("PelneLor.Web.Membercenter.Shop.ProductList", "BetchDel", "{\"id\":\"" + products[0].Pro_ID + ",\"}");
            Assert.Empty(new PelneLor.BLL.Product().getcolumn("Pro_PutoutID", id));
        }
    }
}
