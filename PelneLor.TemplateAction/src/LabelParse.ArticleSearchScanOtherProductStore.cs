/*
 * Fills a label's template text (Label_Inserted) by replacing [#...] placeholders with values from
 * business-layer objects, request values and label options read through GetParamValue.
 * ArticleContent checks the article channel's Power list against the session member's user group,
 * raises the browse count and fills article fields. Search builds the product search form, and
 * ScanInfo renders products seen by people who viewed or bought the current product, using two
 * private helpers that walk scan and order records. OtherProduct handles breadcrumbs, meta text
 * and the picture album. StoreInfo fills shop fields. Each public method returns the finished HTML
 * string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Collections.Generic;
using ChangeHope.Common;
using ChangeHope.WebPage;
using ChangeHope.DataBase;
using PelneLor.Model.Product;
using PelneLor.DALFactory;
using PelneLor.BLL.GroupBuy;
using System.Text;
using PelneLor.BLL.Order;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 解析公共标签
    /// </summary>
    public partial class LabelParse
    {
        /// <summary>
        /// 文章通用标签
        /// </summary>
        /// <returns></returns>
        public string ArticleContent()
        {
            // Label_Inserted is the template inside the label; when it is null or empty, sValue
            // stays "" and the method returns an empty string without reading the article or the
            // session.
            string str = Label_Inserted;
            string sValue = "";
            PelneLor.BLL.SystemInfo.ArticleChannel objArticleChannel = new PelneLor.BLL.SystemInfo.ArticleChannel();
            int MemberId = 0;
            if (!string.IsNullOrEmpty(str))
            {
                sValue = str;
                // The article is chosen by the Id query value; a missing or non-numeric Id skips
                // all lookups and yields an empty string through the else branch at the end.
                string Id = PageRequest.GetQueryString("Id");
                if (ValidateHelper.IsNumber(Id))
                {
                    PelneLor.BLL.SystemInfo.Article ob = new PelneLor.BLL.SystemInfo.Article();
                    PelneLor.Model.SystemInfo.Article SystemArticleModel = ob.GetModel(Convert.ToInt32(Id));
                    if (SystemArticleModel != null)
                    {
                        // Access check for a logged-in visitor: the article's channel Power is a
                        // comma-separated list of user groups, and the member passes only if their
                        // UserGroup matches one entry. For example, Power "1,3" lets UserGroup 3
                        // through and returns the restriction message to UserGroup 2. An empty
                        // Power means the channel is open to every member.
                        if (HttpContext.Current.Session["MemberID"] != null)
                        {
                            MemberId = Convert.ToInt32(HttpContext.Current.Session["MemberID"]);
                            if (ValidateHelper.IsNumber(SystemArticleModel.Channel))
                            {
                                PelneLor.BLL.Member.MemberAccount objMemberAccount = new PelneLor.BLL.Member.MemberAccount();
                                PelneLor.Model.Member.MemberAccount objMemberAccountModel = objMemberAccount.GetModel(MemberId);
                                PelneLor.Model.SystemInfo.ArticleChannel objArticleChannelModel = objArticleChannel.GetModel(SystemArticleModel.Channel);
                                if (objArticleChannelModel != null)
                                {
                                    // Power is converted to a string so that an unset value reads
                                    // as "" and skips the group test entirely.
                                    string Power = objArticleChannelModel.Power.ToString();
                                    if (Power != "")
                                    {
                                        string[] tempPower = Power.Split(',');
                                        // returnValue works as a found flag, -1 for no match and 1
                                        // for a match; the loop keeps running after a match, which
                                        // does not change the result.
                                        int returnValue = -1;
                                        for (int i = 0; i < tempPower.Length; i++)
                                        {
                                            // The match is exact string equality, so an entry with
                                            // surrounding spaces, such as " 3" in "1, 3", does not
                                            // match UserGroup 3.
                                            if (tempPower[i].ToString() == objMemberAccountModel.UserGroup.ToString())
                                            {
                                                returnValue = 1;
                                            }
                                        }
                                        if (!(returnValue > 0))
                                        {
                                            return "您的访问权限受限制";
                                        }
                                    }
                                }
                            }
                        }
                        else if (ValidateHelper.IsNumber(SystemArticleModel.Channel))
                        {
                            // For a visitor with no MemberID in session, any non-empty Power
                            // blocks the article, so restricted channels can only be read after
                            // login.
                            PelneLor.Model.SystemInfo.ArticleChannel objArticleChannelModel = objArticleChannel.GetModel(SystemArticleModel.Channel);
                            if (objArticleChannelModel != null && objArticleChannelModel.Power.ToString() != "")
                            {
                                return "您的访问权限受限制";
                            }
                        }
                        // The browse count is written only after the access checks pass, so
                        // refused visits are not counted. The in-memory model is not reloaded, so
                        // [#Articles_OnClick] shows the value from before this visit: a stored
                        // count of 41 is saved as 42 but shown as 41.
                        ob.Amend(SystemArticleModel.Id, "BrowseCount", Convert.ToInt32(SystemArticleModel.BrowseCount + 1));
                        // Replace swaps every occurrence of a placeholder; placeholders not listed
                        // here are left in the output unchanged.
                        if (sValue.IndexOf("[#Articles_Title]") > -1) sValue = sValue.Replace("[#Articles_Title]", SystemArticleModel.Title.ToString());
                        if (sValue.IndexOf("[#Articles_SubTitle]") > -1) sValue = sValue.Replace("[#Articles_SubTitle]", SystemArticleModel.SubTitle.ToString());
                        if (sValue.IndexOf("[#Articles_Author]") > -1) sValue = sValue.Replace("[#Articles_Author]", SystemArticleModel.Author.ToString());
                        if (sValue.IndexOf("[#Articles_SouesURL]") > -1) sValue = sValue.Replace("[#Articles_SouesURL]", SystemArticleModel.LinkUrl.ToString());
                        if (sValue.IndexOf("[#Articles_Synopsis]") > -1) sValue = sValue.Replace("[#Articles_Synopsis]", SystemArticleModel.Introduction.ToString());
                        if (sValue.IndexOf("[#Articles_Content]") > -1) sValue = sValue.Replace("[#Articles_Content]", SystemArticleModel.Content.ToString());
                        if (sValue.IndexOf("[#Articles_UpdateTime]") > -1) sValue = sValue.Replace("[#Articles_UpdateTime]", SystemArticleModel.UpdateTime.ToString());
                        if (sValue.IndexOf("[#Articles_CreateTime]") > -1) sValue = sValue.Replace("[#Articles_CreateTime]", SystemArticleModel.CreateTime.ToString());
                        if (sValue.IndexOf("[#Articles_Source]") > -1) sValue = sValue.Replace("[#Articles_Source]", SystemArticleModel.CopyFrom.ToString());
                        if (sValue.IndexOf("[#Articles_OnClick]") > -1) sValue = sValue.Replace("[#Articles_OnClick]", SystemArticleModel.BrowseCount.ToString());
                    }
                    else
                    {
                        // A numeric Id that matches no article also gives an empty string rather
                        // than the raw template.
                        sValue = "";
                    }
                }
                else
                {
                    sValue = "";
                }
            }
            return sValue.ToString();
        }
        /// <summary>
        /// 搜索栏标签-<uc1:Cond_*与uc1:Button_*系列标签
        /// </summary>
        /// <returns></returns>
        public string Search()
        {
            // Only the "ProductSearch" option produces output; any other or missing YX:Option
            // value falls through the switch and returns an empty string.
            string strRe = string.Empty;
            string str = Label_Inserted;
            string opt = GetParamValue("YX:Option");
            switch (opt)
            {
                case "ProductSearch"://商品搜索栏
                    {
                        string str1 = str;
                        if (!string.IsNullOrEmpty(str))
                        {
                            if (!string.IsNullOrEmpty(str))
                            {
                                if (str1.IndexOf("[#Cond_Key]") > -1)
                                {
                                    // The input names (q_prokey, q_proname and so on) are the form
                                    // fields submitted with the search, so changing a name changes
                                    // what the receiving page gets.
                                    str1 = str1.Replace("[#Cond_Key]", "<input type=\"text\" name=\"q_prokey\" id=\"q_prokey\"></input>");
                                }
                                if (str1.IndexOf("[#Cond_ProName]") > -1)
                                {
                                    str1 = str1.Replace("[#Cond_ProName]", "<input type=\"text\" name=\"q_proname\" id=\"q_proname\"></input>");
                                }
                                if (str1.IndexOf("[#Cond_ProClass]") > -1)
                                {
                                    // The category list is built from GetFatherList(0), the
                                    // parent-level classes, using the cid column as the option
                                    // value; its first option has an empty value, meaning every
                                    // category.
                                    StringBuilder proClass = new StringBuilder();
                                    proClass.Append("<select id=\"q_proclassid\" name=\"q_proclassid\">");
                                    proClass.Append("<option value=\"\">所有分类</option>");
                                    PelneLor.BLL.Product.Productclass bllproClass = new PelneLor.BLL.Product.Productclass();
                                    //获取商品父级分类
                                    DataTable dt = bllproClass.GetFatherList(0);
                                    if (dt.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        {
                                            proClass.Append("<option value=\"" + dt.Rows[i]["cid"].ToString() + "\">" + dt.Rows[i]["name"].ToString() + "</option>");
                                        }
                                    }
                                    proClass.Append("</select>");
                                    str1 = str1.Replace("[#Cond_ProClass]", proClass.ToString());
                                }
                                if (str1.IndexOf("[#Cond_ProBrand]") > -1)
                                {
                                    StringBuilder probrand = new StringBuilder();
                                    probrand.Append("<select id=\"q_probrandid\" name=\"q_probrandid\">");
                                    // Unlike the category list, the brand list uses "0" as its
                                    // value for "all brands", so the two fields need different
                                    // empty checks on the receiving side.
                                    probrand.Append("<option value=\"0\">所有品牌</option>");
                                    PelneLor.BLL.Product.ProductBrand probll = new PelneLor.BLL.Product.ProductBrand();
                                    DataByPage data = probll.GetList();
                                    // Brand rows are read forward through the DataReader until
                                    // Read returns false; with a null reader only the "all brands"
                                    // option is written.
                                    if (data.DataReader != null)
                                    {
                                        while (data.DataReader.Read())
                                        {
                                            probrand.Append("<option value=\"" + data.DataReader["bid"] + "\">" + data.DataReader["name"] + "</option>");
                                        }
                                    }
                                    probrand.Append("</select>");
                                    str1 = str1.Replace("[#Cond_ProBrand]", probrand.ToString());
                                }
                                if (str1.IndexOf("[#Cond_Price]") > -1)
                                {
                                    str1 = str1.Replace("[#Cond_Price]", "<input type=\"text\" name=\"q_proprice1\" id=\"q_proprice1\" width='50px'></input>&nbsp;至&nbsp;<input type=\"text\" name=\"q_proprice2\" id=\"q_proprice2\" width='50px'></input>");
                                }
                                if (str1.IndexOf("[#Cond_State]") > -1)
                                {
                                    // The four radio buttons share the name q_attribute and send
                                    // 1, 3, 5 or 9 for recommended, hot, special-price and newest
                                    // products; when none is picked the field is not sent.
                                    string attribute = "<input type=\"radio\" name=\"q_attribute\" value=\"1\">推荐商品  <input type=\"radio\" name=\"q_attribute\" value=\"3\">热卖商品<input type=\"radio\" name=\"q_attribute\" value=\"5\"> 特价商品<input type=\"radio\" name=\"q_attribute\" value=\"9\">最新商品</ul>";
                                    str1 = str1.Replace("[#Cond_State]", attribute);
                                }
                                if (str1.IndexOf("[#Cond_Content]") > -1)
                                {
                                    str1 = str1.Replace("[#Cond_Content]", "<input type=\"text\" name=\"q_procontent\" id=\"q_procontent\"></input>");
                                }
                                if (str1.IndexOf("[#Cond_No]") > -1)
                                {
                                    str1 = str1.Replace("[#Cond_No]", "<input type=\"text\" name=\"q_prono\" id=\"q_prono\"></input>");
                                }
                                // [#Option_Src] becomes the submit button and [#Option_Reste] the
                                // reset button; both work on whatever form the template wraps
                                // around the label.
                                if (str1.IndexOf("[#Option_Src]") > -1)
                                {
                                    str1 = str1.Replace("[#Option_Src]", "<input id=\"Submit1\" Class=\"SubSearch\" type=\"submit\" value=\"搜 索\" />");
                                }
                                if (str1.IndexOf("[#Option_Reste]") > -1)
                                {
                                    str1 = str1.Replace("[#Option_Reste]", "<input id=\"Reset1\" type=\"reset\" value=\"重 写\" />");
                                }
                            }
                        }
                        strRe = str1;
                    }
                    break;
            }
            return strRe;
        }

        /// <summary>
        /// 商品浏览与购买记录标签
        /// </summary>
        /// <returns></returns>
        public string ScanInfo()
        {
            // Options: ShowNumber limits how many products are shown ("all" or a number),
            // TempletLayout chooses plain concatenation ("0") or table cells, ScanType chooses
            // browse ("0") or purchase history, and WhetherOmit with NameCharacter control name
            // shortening.
            string str = Label_Inserted;
            string showNumber = GetParamValue("YX:ShowNumber");//商品列表显示的条数
            string templetLayout = GetParamValue("YX:TempletLayout"); //模板显示方式，0表示ul显示，1表示table显示
            string showRows = GetParamValue("YX:ShowRows");//table显示的行数
            string scanType = GetParamValue("YX:ScanType");//扫描类型 0：浏览记录    1:购买记录
            string whetherOmit = GetParamValue("YX:WhetherOmit");//是否省略
            string nameCharacter = GetParamValue("YX:NameCharacter");//名称字符数
            int RowsInt = 1;
            if (!string.IsNullOrEmpty(showRows))
            {
                if (ValidateHelper.IsNumber(showRows))
                {
                    RowsInt = Convert.ToInt32(showRows);
                }
            }
            string showColumns = GetParamValue("YX:ShowColumns");//table显示的列数
            // ColumnsInt defaults to 1 when YX:ShowColumns is missing or not numeric; it decides
            // where table rows are closed in the table layout.
            int ColumnsInt = 1;
            if (!string.IsNullOrEmpty(showColumns))
            {
                if (ValidateHelper.IsNumber(showColumns))
                {
                    ColumnsInt = Convert.ToInt32(showColumns);
                }
            }

            // The current product comes from q_productid; when it is empty the method returns an
            // empty string without any lookup.
            string productId = PageRequest.GetQueryString("q_productid");//商品ID
            StringBuilder strBuilder = new StringBuilder();
            int showlimit = 0;
            string strReturn = string.Empty;

            if (productId != "")
            {
                List<PelneLor.Model.Product.ProductInfo> productList = null;
                // ScanType "0" selects browse history; any other value, including a missing one,
                // selects purchase history.
                if (scanType == "0")//浏览
                {
                    productList = GetListByScanProductId(Convert.ToInt32(productId));
                }
                else//购买记录
                {
                    productList = GetScanBuyListByProductId(Convert.ToInt32(productId));
                }
                int i = 0;
                if (productList != null && productList.Count > 0)
                {
                    // showlimit is the number of products rendered: "all" shows the whole list,
                    // otherwise the smaller of ShowNumber and the list size. ShowNumber 5 with 3
                    // products gives 3, and with 12 products gives 5.
                    if (showNumber == "all")
                    {
                        showlimit = productList.Count;
                    }
                    else
                    {
                        if (Convert.ToInt32(showNumber) > productList.Count)
                        {
                            showlimit = productList.Count;
                        }
                        else
                        {
                            showlimit = Convert.ToInt32(showNumber);
                        }
                    }
                    PelneLor.Common.SysParameter sysParameter = new PelneLor.Common.SysParameter();
                    for (int k = 0; k < showlimit; k++)
                    {
                        // Each product starts from a fresh copy of the template, and the filled
                        // copies are appended one after another.
                        strReturn = str;
                        if (strReturn.IndexOf("[#Product_No]") > -1) strReturn = strReturn.Replace("[#Product_No]", productList[k].pro_NO.ToString());
                        if (strReturn.IndexOf("[#Product_Unit]") > -1) strReturn = strReturn.Replace("[#Product_Unit]", productList[k].pro_Unit.ToString());
                        // Names are cut to 8 characters unless YX:NameCharacter gives a numeric
                        // length.
                        int name = 8;
                        if (!string.IsNullOrEmpty(nameCharacter))
                        {
                            if (ValidateHelper.IsNumber(nameCharacter))
                            {
                                name = Convert.ToInt32(nameCharacter);
                            }
                        }
                        // The "..." suffix is used unless WhetherOmit is exactly "False", so a
                        // missing option still shortens with an ellipsis.
                        string strAppend = "...";
                        if (whetherOmit == "False")
                            strAppend = "";
                        if (strReturn.Contains("[#Product_Name]")) strReturn = strReturn.Replace("[#Product_Name]", StringHelper.SubStringAndAppend(productList[k].pro_Name.ToString(), name, strAppend) ?? "");
                        if (strReturn.IndexOf("[#Product_ShopPrice]") > -1)
                            strReturn = strReturn.Replace("[#Product_ShopPrice]", "￥" + Convert.ToDouble(productList[k].pro_ShopPrice).ToString("f2"));
                        if (strReturn.IndexOf("[#Product_MarketPrice]") > -1)
                            strReturn = strReturn.Replace("[#Product_MarketPrice]", "￥" + Convert.ToDouble(productList[k].pro_MarketPrice).ToString("f2"));
                        // Thumbnail paths are stored relative and get the site's DummyPaht prefix;
                        // [#DummyPahtAndTemplatePaht] joins that prefix with the template folder.
                        if (strReturn.IndexOf("[#Product_Thumbnails]") > -1) strReturn = strReturn.Replace("[#Product_Thumbnails]", sysParameter.DummyPaht + productList[k].pro_Thumbnail.ToString());
                        if (strReturn.Contains("[#DummyPahtAndTemplatePaht]")) strReturn = strReturn.Replace("[#DummyPahtAndTemplatePaht]", sysParameter.DummyPaht + sysParameter.WebSiteTemplatePath);
                        if (strReturn.IndexOf("[#Product_Url]") > -1)
                        {
                            // The product link points at the productcontent page with q_productid,
                            // built by Common.UrlStr under the "product/" folder.
                            string strProduct = Common.UrlStr("productcontent", "q_productid=" + productList[k].pro_ID, "product/");
                            strReturn = strReturn.Replace("[#Product_Url]", strProduct);
                        }
                        // In the table layout a "</tr><tr>" is written after every ColumnsInt
                        // products: with 3 columns and 7 products, breaks follow the 3rd and 6th
                        // items. Layout "0" writes no row markup.
                        if (templetLayout == "0")
                        {
                            strBuilder.Append(strReturn);
                        }
                        else
                        {
                            i++;
                            strBuilder.Append(strReturn);
                            if (ColumnsInt > 0 && i % ColumnsInt == 0) strBuilder.Append("</tr><tr>");
                        }
                    }
                }

            }
            return strBuilder.ToString();
        }

        #region 获取商品浏览记录
        /// <summary>
        /// 获取商品浏览记录
        /// </summary>
        /// <param name="productId">商品ID</param>
        private List<PelneLor.Model.Product.ProductInfo> GetListByScanProductId(int productId)
        {
            // Builds "viewers of this product also viewed": it collects the uid of each scan
            // record for productId, then reads each of those users' scan records and gathers the
            // other products they looked at.
            PelneLor.BLL.Product.ScanInfo bllScan = new BLL.Product.ScanInfo();
            List<PelneLor.Model.Product.ScanInfo> ilist = bllScan.GetListByWhere(" productId=" + productId);
            PelneLor.BLL.Product.ProductInfo bllProduct = new BLL.Product.ProductInfo();
            List<PelneLor.Model.Product.ProductInfo> listProduct = new List<ProductInfo>();
            List<int> UidList = new List<int>();
            if (ilist != null && ilist.Count > 0)
            {
                foreach (var item1 in ilist)
                {
                    // A uid is added once per scan record, so a user with several records for this
                    // product has their history read several times; later reads add nothing new
                    // only if the Contains check below matches.
                    UidList.Add(item1.Uid);
                }
            }
            List<PelneLor.Model.Product.ScanInfo> modelList;
            PelneLor.Model.Product.ProductInfo proModel;
            if (UidList != null && UidList.Count > 0)
            {
                foreach (int uid in UidList)
                {
                    modelList = bllScan.GetListByWhere(" uid=" + uid);
                    if (modelList != null && modelList.Count > 0)
                    {
                        foreach (var item in modelList)
                        {
                            // The current product is left out, so it never appears in its own
                            // related list.
                            if (item.ProductId != productId)
                            {
                                proModel = bllProduct.GetModel(item.ProductId);
                                if (proModel != null)
                                {
                                    // Contains skips a product that compares equal, by
                                    // ProductInfo's own Equals, to one already collected;
                                    // otherwise it is appended in the order users and scan records
                                    // were read.
                                    if (listProduct.Contains(proModel))
                                        continue;
                                    listProduct.Add(proModel);
                                }
                            }

                        }
                    }
                }
            }
            // With no scan records for the product, the list is returned empty, and ScanInfo then
            // renders nothing.
            return listProduct;
        }
        #endregion

        #region 获取商品购买记录
        /// <summary>
        /// 获取商品购买记录
        /// </summary>
        /// <param name="productId">商品ID</param>
        private List<PelneLor.Model.Product.ProductInfo> GetScanBuyListByProductId(int productId)
        {
            PelneLor.BLL.Product.ScanInfo bllScan = new BLL.Product.ScanInfo();
            PelneLor.BLL.Order.Orders bllOrder = new BLL.Order.Orders();
            PelneLor.BLL.Order.OrderProduct bllProduct = new BLL.Order.OrderProduct();

            // Purchase version of the same idea: order lines for ProId lead to orders, orders to
            // buyers, and buyers' scan records to the other products they viewed.
            DataByPage data = bllProduct.GetListByPage(" and ProId=" + productId);
            List<int> UidList = new List<int>();
            PelneLor.BLL.Product.ProductInfo bllProductInfo = new BLL.Product.ProductInfo();
            List<PelneLor.Model.Product.ProductInfo> listProduct = new List<ProductInfo>();
            if (data.DataReader != null)
            {
                while (data.DataReader.Read())
                {
                    int orderId = Convert.ToInt32(data.DataReader["OrderId"]);
                    PelneLor.Model.Order.Orders orderModel = bllOrder.GetModel(orderId);
                    if (orderModel != null)
                    {
                        // Only orders whose OrderStatus is 5, a successful trade according to the
                        // status comment, count as purchases; other orders are skipped.
                        if (Convert.ToInt32(orderModel.OrderStatus) == 5)//交易成功
                        {
                            PelneLor.BLL.Member.MemberAccount bllMember = new BLL.Member.MemberAccount();
                            // The order's UserId is resolved to a member so that its UID, the key
                            // used by scan records, can be collected; orders whose member is not
                            // found add nothing.
                            PelneLor.Model.Member.MemberAccount memberModel = bllMember.GetModel(orderModel.UserId);
                            if (memberModel != null)
                                UidList.Add(memberModel.UID);
                        }
                    }
                }
            }
            // From here the walk matches the browse helper: read each buyer's scan records, drop
            // the current product and collect the rest.
            if (UidList != null && UidList.Count > 0)
            {
                List<PelneLor.Model.Product.ScanInfo> modelList;
                PelneLor.Model.Product.ProductInfo proModel;
                foreach (int uid in UidList)
                {
                    modelList = bllScan.GetListByWhere(" uid=" + uid);
                    if (modelList != null && modelList.Count > 0)
                    {
                        foreach (var item in modelList)
                        {
                            if (item.ProductId != productId)
                            {
                                proModel = bllProductInfo.GetModel(item.ProductId);
                                if (proModel != null)
                                {
                                    if (listProduct.Contains(proModel))
                                        continue;
                                    listProduct.Add(proModel);
                                }

                            }
                        }
                    }
                }
            }
            return listProduct;
        }
        #endregion

        /// <summary>
        /// 商品标签-商品导航标签\其它商品标签
        /// </summary>
        /// <returns></returns>
        public string OtherProduct()
        {
            string strRe = string.Empty;
            string str = Label_Inserted;
            string opt = GetParamValue("YX:Option");
            PelneLor.BLL.Product.ProductInfo ob = new PelneLor.BLL.Product.ProductInfo();
            PelneLor.Model.Product.ProductInfo m = null;
            // A missing YX:Option returns an empty string; an option not listed in the switch also
            // leaves strRe empty.
            if (!string.IsNullOrEmpty(opt))
            {
                PelneLor.Common.SysParameter sysParameter = new PelneLor.Common.SysParameter();
                switch (opt)
                {
                    // Breadcrumb for a product page: the product's class gives Parentpath, a
                    // comma-separated chain of ancestor ids. The loop skips the first and last
                    // pieces of the split, so if Parentpath were "0,3,17," the split is
                    // ["0","3","17",""] and classes 3 and 17 are linked. The product's own class
                    // link is appended last.
                    case "ProductNav"://商品导航
                        string q_productid = PageRequest.GetQueryString("q_productid");
                        if (!string.IsNullOrEmpty(q_productid))
                        {
                            if (ValidateHelper.IsNumber(q_productid))
                            {
                                m = ob.GetModel(Convert.ToInt32(q_productid));
                                if (m != null)
                                {
                                    // pro_CID holds the class id as text; it is converted to an
                                    // int only when it is not empty.
                                    if (m.pro_CID != string.Empty)
                                    {
                                        PelneLor.BLL.Product.Productclass bllclass = new PelneLor.BLL.Product.Productclass();
                                        PelneLor.Model.Product.Productclass classmodel = bllclass.GetModelID(Convert.ToInt32(m.pro_CID));
                                        if (classmodel != null)
                                        {
                                            string id = classmodel.Parentpath;
                                            string[] idPart = id.Split(',');
                                            string endInfo = string.Empty;
                                            string a = string.Empty;
                                            a = Common.UrlStr("productlist", "q_cid=" + classmodel.ID, "product/");
                                            // The product's own class link is built before the
                                            // loop because classmodel is reused for each ancestor
                                            // inside it.
                                            endInfo = ">> <a href=\"" + a + "\">" + classmodel.Name + "</a> ";
                                            for (int i = 1; i < idPart.Length - 1; i++)
                                            {
                                                classmodel = bllclass.GetModelID(Convert.ToInt32(idPart[i]));
                                                if (classmodel != null)
                                                {
                                                    a = Common.UrlStr("productlist", "q_cid=" + classmodel.ID, "product/");
                                                    strRe = strRe + ">> <a href=\"" + a + "\">" + classmodel.Name + "</a> ";
                                                }
                                            }
                                            strRe += endInfo;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "ProductClassNav"://商品分类导航
                        // The class-page breadcrumb reads q_cid through PageRequest.GetString and,
                        // unlike the product breadcrumb, ends with the current class name as plain
                        // text rather than a link.
                        string id1 = PageRequest.GetString("q_cid");
                        string endInfo1 = string.Empty;
                        if (id1 != "")
                        {
                            PelneLor.BLL.Product.Productclass bllclass = new PelneLor.BLL.Product.Productclass();
                            PelneLor.Model.Product.Productclass classmodel = bllclass.GetModelID(Convert.ToInt32(id1));
                            if (classmodel != null)
                            {
                                string[] idPart = classmodel.Parentpath.Split(',');
                                endInfo1 = classmodel.Name;
                                for (int i = 1; i < idPart.Length - 1; i++)
                                {
                                    classmodel = bllclass.GetModelID(Convert.ToInt32(Convert.ToInt32(idPart[i])));
                                    if (classmodel != null)
                                    {
                                        string a = Common.UrlStr("productlist", "q_cid=" + classmodel.ID, "product/");
                                        strRe = strRe + ">> <a href=\"" + a + "\">" + classmodel.Name + "</a> ";
                                    }
                                }
                            }
                        }
                        strRe = strRe + endInfo1;
                        break;
                    // The three meta options each use the product's own meta field and fall back
                    // to pro_Name when that field is empty, so pages never get a blank keyword,
                    // description or title for a found product.
                    case "ProductMetaKeyWords"://商品关键字
                        string prokeys = PageRequest.GetQueryString("q_productid");
                        if (prokeys != "")
                        {
                            m = ob.GetModel(Convert.ToInt32(prokeys));
                            if (m != null)
                            {
                                if (m.pro_MetaKeywords != string.Empty)
                                {
                                    strRe = m.pro_MetaKeywords;
                                }
                                else
                                {
                                    strRe = m.pro_Name;
                                }
                            }
                        }
                        break;
                    case "ProductMetaDescription":
                        string proMeta = PageRequest.GetQueryString("q_productid");
                        if (proMeta != "")
                        {
                            m = ob.GetModel(Convert.ToInt32(proMeta));
                            if (m != null)
                            {
                                if (m.pro_MetaDescription != string.Empty)
                                {
                                    strRe = m.pro_MetaDescription;
                                }
                                else
                                {
                                    strRe = m.pro_Name;
                                }
                            }
                        }
                        break;
                    case "ProductMetaTitle":
                        string id2 = PageRequest.GetQueryString("q_productid");
                        if (id2 != "")
                        {
                            m = ob.GetModel(Convert.ToInt32(id2));
                            if (m != null)
                            {
                                if (m.pro_MetaTitle != string.Empty)
                                {
                                    strRe = m.pro_MetaTitle;
                                }
                                else
                                {
                                    strRe = m.pro_Name;
                                }
                            }

                        }
                        break;
                    // Album: images are grouped into divs of n = 6, with Show1 visible and later
                    // groups hidden. When the product exists its main image is first and takes a
                    // slot, so the first break comes after 5 album images (ctemp % 5), then ctemp
                    // is bumped so later breaks come every 6 images.
                    case "ProductAlbum"://商品相册标签
                        {
                            int n = 6;
                            StringBuilder imgAlbum = new StringBuilder();
                            // The album reads the product from the "id" query value, not
                            // q_productid as the other options do.
                            string id = PageRequest.GetQueryString("id");
                            PelneLor.BLL.Product.ProductAlbum bllalbum = new PelneLor.BLL.Product.ProductAlbum();
                            DataTable data = bllalbum.GetProAlbumAll(Convert.ToInt32(id), -1, 0);
                            PelneLor.BLL.Product.ProductInfo bllpro = new BLL.Product.ProductInfo();
                            PelneLor.Model.Product.ProductInfo infomodel = bllpro.GetModel(Convert.ToInt32(id));
                            imgAlbum.Append("<div id=\"Show1\">");
                            int ctemp = 0;
                            int ks = 2;
                            int iorder = 0;
                            bool first = false;
                            if (infomodel != null)
                            {
                                // Each img name holds its sequence number and the full-size image
                                // path joined by "||", so the index and large image can be read
                                // back from the thumbnail.
                                imgAlbum.Append("<img src=\"" + sysParameter.DummyPaht + infomodel.pro_Images + "\" name=\"" + iorder + "||" + sysParameter.DummyPaht + infomodel.pro_Original + "\" width='80' height='46'/>&nbsp;");
                                first = true;
                                iorder++;
                            }
                            for (int k = 0; k < data.Rows.Count; k++)
                            {
                                imgAlbum.Append("<img src=\"" + sysParameter.DummyPaht + data.Rows[k]["thumbnailaddress"].ToString() + "\" name=\"" + iorder + "||" + sysParameter.DummyPaht + data.Rows[k]["originaladdress"].ToString() + "\" width='80' height='46'/>&nbsp;");
                                ctemp = ctemp + 1;
                                iorder = iorder + 1;
                                if (first)
                                {
                                    // Worked case: main image plus 8 album images. After the 5th
                                    // album image ctemp is 5, so Show2 opens, first becomes false
                                    // and ctemp becomes 6; the next 3 images bring it to 9 with no
                                    // further break. Show1 holds 6 images and Show2 holds 3.
                                    int nk = n - 1;
                                    if (ctemp % nk == 0)
                                    {
                                        imgAlbum.Append("</div><div id=\"Show" + ks + "\" style='display:none'>");
                                        ks++;
                                        first = false;
                                        ctemp++;
                                    }
                                }
                                else
                                {
                                    if (ctemp % n == 0)
                                    {
                                        imgAlbum.Append("</div><div id=\"Show" + ks + "\" style='display:none'>");
                                        ks++;
                                    }
                                }
                            }
                            // tCounts records ks - 1, the number of groups opened; in the 9-image
                            // case above ks is 3, so tCounts is 2. The hidden input sits inside
                            // the last group's div, which is closed here.
                            imgAlbum.Append("<input name=\"tCounts\" id=\"tCounts\" type=\"hidden\" value=\"" + (ks - 1) + "\" /></div>");
                            // The album returns its own markup directly, bypassing strRe.
                            return imgAlbum.ToString();
                        }
                }
            }
            return strRe;
        }

        /// <summary>
        /// 店铺类标签-店铺名称、店铺简介、店铺联系方式、店铺简要信息、店铺所在地区
        /// </summary>
        /// <returns></returns>
        public string StoreInfo()
        {
            string str = Label_Inserted;//标签内容
            string templetLayout = GetParamValue("YX:TempletLayout");//模板显示方式，0表示ul显示，1表示table显示
            string whetherOmit = GetParamValue("YX:WhetherOmit");//是否省略
            string contentCharacter = GetParamValue("YX:ContentCharacter");//字符的数量（该属性对店铺简介标签适用）
            // A negative StoreId replaces the template with the not-found message, which has no
            // placeholders, so it comes back unchanged whether or not a shop is found.
            int storeId = PageRequest.GetInt("StoreId");
            PelneLor.BLL.Product.Productclass bllclass = new PelneLor.BLL.Product.Productclass();
            PelneLor.BLL.Product.ProductInfo bllProduct = new PelneLor.BLL.Product.ProductInfo();
            PelneLor.Common.SysParameter sysParameter = new PelneLor.Common.SysParameter();
            if (storeId < 0)
            {
                str = "该店铺不存在.";
            }
            if (!string.IsNullOrEmpty(str))
            {
                PelneLor.BLL.Shop.Shop bllShop = new BLL.Shop.Shop();
                PelneLor.Model.Shop.Shop shopModel = bllShop.GetModelById(storeId);
                // When no shop matches, the template is returned with its placeholders still in
                // it.
                if (shopModel != null)
                {
                    if (str.IndexOf("[#StoreName]") > -1)
                    {
                        str = str.Replace("[#StoreName]", HttpUtility.HtmlEncode(shopModel.Shopname));
                    }
                    if (str.IndexOf("[#BusinessProduct]") > -1)//主营产品
                    {
                        // Categories holds a product class id; the placeholder becomes that
                        // class's name, or an empty string when the class is not found.
                        string strProClass = shopModel.Categories.ToString();
                        PelneLor.Model.Product.Productclass productClsssModel = bllclass.GetModelID(Convert.ToInt32(strProClass));
                        string strClassName = string.Empty;
                        if (productClsssModel != null)
                        {
                            strClassName = productClsssModel.Name;
                        }
                        str = str.Replace("[#BusinessProduct]", strClassName);
                    }
                    if (str.IndexOf("[#StoreLogo]") > -1)//商店logo
                    {
                        // An empty shop sign falls back to images/NaughtImages.gif under
                        // DummyPaht.
                        string strShopSign = shopModel.Shopsign;
                        if (strShopSign != "")
                        {
                            str = str.Replace("[#StoreLogo]", sysParameter.DummyPaht + strShopSign);
                        }
                        else
                        {
                            str = str.Replace("[#StoreLogo]", sysParameter.DummyPaht + "images/NaughtImages.gif");
                        }
                    }
                    if (str.IndexOf("[#StoreContent]") > -1)//商店简介
                    {
                        string strContent = shopModel.Content;

                        // The intro is cut to 4 characters unless ContentCharacter is numeric. The
                        // ellipsis is added only when WhetherOmit is exactly "True", the opposite
                        // default to ScanInfo, where it is added unless the value is "False".
                        int contentNum = 4;
                        if (!string.IsNullOrEmpty(contentCharacter))
                        {
                            if (ValidateHelper.IsNumber(contentCharacter))
                            {
                                contentNum = Convert.ToInt32(contentCharacter);
                            }
                        }
                        if (whetherOmit == "True")
                        {
                            strContent = StringHelper.SubStringAndAppend(strContent, contentNum, "...");
                        }
                        else
                        {
                            strContent = StringHelper.SubStringAndAppend(strContent, contentNum, "");
                        }
                        if (strContent != "")
                        {
                            str = str.Replace("[#StoreContent]", strContent);
                        }
                        else
                        {
                            str = str.Replace("[#StoreContent]", strContent);
                        }
                    }
                    if (str.IndexOf("[#StoreAffiche]") > -1)//商店公告
                    {
                        string strContent = shopModel.Affiche;

                        // The notice follows the same length and ellipsis rules as the intro and
                        // shares the ContentCharacter option with it.
                        int contentNum = 4;
                        if (!string.IsNullOrEmpty(contentCharacter))
                        {
                            if (ValidateHelper.IsNumber(contentCharacter))
                            {
                                contentNum = Convert.ToInt32(contentCharacter);
                            }
                        }
                        if (whetherOmit == "True")
                        {
                            strContent = StringHelper.SubStringAndAppend(strContent, contentNum, "...");
                        }
                        else
                        {
                            strContent = StringHelper.SubStringAndAppend(strContent, contentNum, "");
                        }
                        if (strContent != "")
                        {
                            str = str.Replace("[#StoreAffiche]", strContent);
                        }
                        else
                        {
                            str = str.Replace("[#StoreAffiche]", strContent);
                        }
                    }
                    if (str.IndexOf("[#CreateStoreTime]") > -1)
                    {
                        // Addtime goes through its string form back into a DateTime and is shown
                        // as yyyy-MM-dd, for example 2010-03-05.
                        string strContent = Convert.ToDateTime(shopModel.Addtime.ToString()).ToString("yyyy-MM-dd");
                        if (strContent != "")
                        {
                            str = str.Replace("[#CreateStoreTime]", strContent);
                        }
                        else
                        {
                            str = str.Replace("[#CreateStoreTime]", strContent);
                        }
                    }
                    if (str.IndexOf("[#StoreLevel]") > -1)//店铺等级
                    {
                        PelneLor.BLL.Shop.ShopLevel bllLevel = new PelneLor.BLL.Shop.ShopLevel();
                        // Shoprank is a level id; it is shown as that level's name, or as empty
                        // when no level record is found.
                        string levelStr = shopModel.Shoprank.ToString();
                        if (levelStr != "")
                        {
                            PelneLor.Model.Shop.ShopLevel levelModel = bllLevel.GetModelByID(Convert.ToInt32(levelStr));
                            string name = string.Empty;
                            if (levelModel != null)
                            {
                                name = levelModel.Name;
                            }
                            str = str.Replace("[#StoreLevel]", name);

                        }
                        else
                        {
                            str = str.Replace("[#StoreLevel]", "");
                        }
                    }
                    if (str.IndexOf("[#StoreHost]") > -1)//掌柜名称
                    {
                        PelneLor.BLL.Member.MemberAccount bllAccount = new PelneLor.BLL.Member.MemberAccount();
                        // The shop's Uid is resolved to the member's login name (UserId), which is
                        // HTML-encoded before insertion.
                        string userIdStr = shopModel.Uid.ToString();
                        if (userIdStr != "")
                        {
                            PelneLor.Model.Member.MemberAccount memberModel = bllAccount.GetModel(Convert.ToInt32(userIdStr));
                            string strUserId = string.Empty;
                            if (memberModel != null)
                            {
                                strUserId = memberModel.UserId;
                            }
                            str = str.Replace("[#StoreHost]", HttpUtility.HtmlEncode(strUserId));

                        }
                        else
                        {
                            str = str.Replace("[#StoreHost]", "");
                        }
                    }
                    if (str.IndexOf("[#StoreProductCount]") > -1)//宝贝数量
                    {
                        string userIdStr = shopModel.Uid.ToString();
                        if (userIdStr != "")
                        {
                            // The count is the number of rows returned for products whose
                            // pro_PutoutID is the shop owner's uid and whose pro_PutoutType is 1;
                            // no rows gives 0.
                            DataTable dt = bllProduct.DTGetListWhere(" and pro_PutoutID=" + userIdStr + " and pro_PutoutType=1");
                            int Count = 0;
                            if (dt.Rows.Count > 0)
                            {
                                Count = dt.Rows.Count;
                            }
                            str = str.Replace("[#StoreProductCount]", Count.ToString());

                        }
                        else
                        {
                            str = str.Replace("[#StoreProductCount]", "");
                        }
                    }
                    if (str.IndexOf("[#StoreArea]") > -1)//店铺地区
                    {
                        PelneLor.BLL.Member.MemberInfo memberInfoBll = new PelneLor.BLL.Member.MemberInfo();
                        string userIdStr = shopModel.Uid.ToString();
                        // The area comes from the owner's member info Address; if no member info
                        // is found, the [#StoreArea] placeholder stays in the output.
                        PelneLor.Model.Member.MemberInfo memberInfoModel = memberInfoBll.GetModel(Convert.ToInt32(userIdStr));
                        if (memberInfoModel != null)
                        {
                            str = str.Replace("[#StoreArea]", HttpUtility.HtmlEncode(memberInfoModel.Address));
                        }
                    }
                }
            }
            return str;

        }
    }
}
