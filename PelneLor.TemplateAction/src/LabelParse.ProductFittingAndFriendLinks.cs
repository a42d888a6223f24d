/*
 * Renders two template labels into HTML by filling placeholder tokens in the label's template with
 * database rows. ProductFitting reads a product id from the q_productid query string and loads
 * that product's bundle groups. For each group it queries the member products and works out each
 * product's final price: specification price first, then any member discount, then the group's own
 * discount. It then fills product, card, group-buy, auction and action-link tokens and joins the
 * rows per group, optionally as table cells. FriedLink builds a filter and an order from its label
 * parameters, queries link records up to rows times columns, and fills the site name, URL and logo
 * for each. Both methods read settings through GetParamValue and the template through
 * Label_Inserted, and JsStringArg encodes text placed inside single-quoted script arguments.
 */
using System;
using System.Web;
using System.Collections.Generic;
using PelneLor.Common;
using PelneLor.BLL.Product;
using PelneLor.BLL.OrderCard;
using PelneLor.Model.OrderCard;
using PelneLor.Model.Product;
using PelneLor.BLL.SystemSet;
using PelneLor.Model.SystemSet;
using PelneLor.BLL.Accessories;
using PelneLor.Model.Accessories;
using PelneLor.BLL.Column;
using PelneLor.Model.Column;
using PelneLor.BLL.Activities;
using PelneLor.Model.Activities;
using PelneLor.BLL.SystemMsg;
using PelneLor.BLL.SortControl;
using PelneLor.BLL.ArticleNew;
using PelneLor.BLL.Brand;
using PelneLor.Model.Brand;
using PelneLor.BLL.WebSiteSet;
using PelneLor.Model.WebSiteSet;
using PelneLor.BLL.OnlineService;
using PelneLor.Model;
using PelneLor.BLL.OrderByShopping;
using PelneLor.BLL.LetterMsg;
using PelneLor.BLL.News;
using PelneLor.BLL.Help;
using PelneLor.BLL.Member;
using PelneLor.Model.Member;
using PelneLor.BLL.Questionnaire;
using ChangeHope.WebPage;
using ChangeHope.Common;
using ChangeHope.DataBase;
using System.Text;
using System.Text.RegularExpressions;

namespace PelneLor.TemplateAction
{
    #region 标签解析
    /// <summary>
    /// 页面标签解析(主要是标签的替换，判断等功能)
    /// </summary>
    public partial class LabelParse
    {
        #region 搭配套餐
        /// <summary>
        /// 搭配套餐
        /// </summary>
        /// <returns></returns>
        public string ProductFitting()
        {
            // The label template is kept unchanged here. Each bundle group restarts from this
            // copy, so one group's substitutions never carry over into the next group's output.
            string strtemplates = Label_Inserted;//获取定义好的搭配套餐
            // Settings arrive as text from the label's YX: parameters and are compared as strings.
            // Only rows, columns and the two character limits are checked with
            // ValidateHelper.IsNumber before conversion.
            string strShowState = GetParamValue("YX:ShowState");//显示商品的状态
            string strShowIdentifier = GetParamValue("YX:ShowIdentifier");//商品的类型
            string strCompositorType = GetParamValue("YX:CompositorType");//显示的方式
            string strCompositorField = GetParamValue("YX:CompositorField");//显示的字段
            string strShowRows = GetParamValue("YX:ShowRows");//显示行数
            string strShowColumns = GetParamValue("YX:ShowColumns");//显示列数
            string strNameCharacter = GetParamValue("YX:NameCharacter");//向下显示字数
            string strWhetherPagination = GetParamValue("YX:WhetherPagination");//分页
            string strShowhome = GetParamValue("YX:Showhome");//显示样式
            string strTempletLayout = GetParamValue("YX:TempletLayout");//版式
            string strWhetherOmit = GetParamValue("YX:WhetherOmit");//省略号
            string strContentCharacter = GetParamValue("YX:ContentCharacter");//简介字数
            string strIsStoreLabel = GetParamValue("YX:IsStoreLabel");//是否购物车调用
            string strSpecialModule = GetParamValue("YX:SpecialModule");//特性分类

            string strProductClassId = GetParamValue("YX:ProductClassId");//是否根据特性分类
            // Stays empty when neither the sales ordering nor a CompositorType of "0" or "1"
            // applies.
            string strOrderStr = "";//排序
            // Overwritten for each bundle group below before it is passed to GetList.
            string strwhere = " ";
            System.Text.StringBuilder sreasBlock = new System.Text.StringBuilder();
            // SpecialModule "1" fixes the order to highest sales first. Through the check that
            // follows, it also ignores any requested sort field or direction.
            switch (strSpecialModule)
            {
                case "1"://销量信息
                    strOrderStr = " [order by] pro_SaleNum desc";
                    break;
            }
            // A sort column can come from the Link request value, the q_Sort query string or the
            // label's CompositorField. Each request candidate must look like a plain column name
            // before it is pasted into the order text.
            if (strSpecialModule != "1" && !string.IsNullOrEmpty(strCompositorType))
            {
                string strLink = string.Empty;
                // The HttpRequest indexer searches query string, form, cookies and server
                // variables, so Link may arrive from any of them.
                if (HttpContext.Current.Request["Link"] != null)
                {
                    strLink = HttpContext.Current.Request["Link"].ToString();
                    // The pattern needs a letter or underscore first, then letters, digits,
                    // underscores or dots, e.g. "pro_ShopPrice" or "p.pro_ID". "pro_ID desc" fails
                    // on the space, so the label's CompositorField is used instead, or an empty
                    // string when that is null.
                    if (!Regex.IsMatch(strLink, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
                    {
                        strLink = strCompositorField ?? "";
                    }
                }
                else
                {
                    // Without a Link value the label's own field is used. If that is empty too,
                    // strLink stays empty and the order text ends up as " [order by]  asc" or "
                    // [order by]  desc" with no column.
                    if (!string.IsNullOrEmpty(strCompositorField))
                    {
                        strLink = strCompositorField;
                    }
                }
                // A non-empty q_Sort takes precedence over the Link/CompositorField choice. It is
                // first run through StringHelper.InputTexts, then held to the same column-name
                // pattern; if it fails or comes back null, it falls back to strLink.
                if (HttpContext.Current.Request.QueryString["q_Sort"] != null && HttpContext.Current.Request.QueryString["q_Sort"] != string.Empty)
                {
                    string sourt = ChangeHope.Common.StringHelper.InputTexts(HttpContext.Current.Request.QueryString["q_Sort"].ToString());
                    if (sourt == null || !Regex.IsMatch(sourt, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
                    {
                        sourt = strLink;
                    }
                    // CompositorType "0" sorts ascending and "1" descending. Any other value
                    // leaves strOrderStr empty even though a column was chosen.
                    if (strCompositorType == "0")
                    {
                        strOrderStr = " [order by] " + sourt + " asc";
                    }
                    else if (strCompositorType == "1")
                    {
                        strOrderStr = " [order by] " + sourt + " Desc";
                    }
                }
                else
                {
                    if (strCompositorType == "0")
                    {
                        strOrderStr = " [order by] " + strLink + " asc";
                    }
                    else if (strCompositorType == "1")
                    {
                        strOrderStr = " [order by] " + strLink + " desc";
                    }
                }
            }
            // Rows and columns default to 1 when missing or non-numeric, so at least a 1 x 1 grid
            // is assumed.
            if (string.IsNullOrEmpty(strShowRows) || !ValidateHelper.IsNumber(strShowRows))
            {
                strShowRows = "1";
            }
            if (string.IsNullOrEmpty(strShowColumns) || !ValidateHelper.IsNumber(strShowColumns))
            {
                strShowColumns = "1";
            }

            // Per-group row limit handed to GetList: e.g. 2 rows by 3 columns fetches at most 6
            // products for each bundle group.
            int intsum = Convert.ToInt32(strShowRows) * Convert.ToInt32(strShowColumns);
            PelneLor.BLL.Product.ProductInfo bll = new PelneLor.BLL.Product.ProductInfo();
            // Without a positive q_productid no groups are loaded. The method then returns an
            // empty string, or an empty table when TempletLayout is "1".
            int iproductid = PageRequest.GetQueryInt("q_productid");
            string _stes = strtemplates;
            if(iproductid>0)
            {
            PelneLor.BLL.Product.ProductSparepart productsparepart = new PelneLor.BLL.Product.ProductSparepart();
            // Each item is one bundle group attached to the current product, holding its member
            // product ids, its name, its discount settings and its allowed purchase quantities.
            List<PelneLor.Model.Product.ProductSparepart> li = productsparepart.GetSparepart(iproductid);
            
                        if (li.Count > 0)
                        {
                            for (int j = 0; j < li.Count; j++)
                            {
                                // Groups whose product id list is blank are skipped entirely and
                                // render nothing, not even their group name.
                                if (!string.IsNullOrEmpty(li[j].SparepartProduct.Trim()))
                                 {
                                     // The group's discount type and limit, and its min/max
                                     // quantities, apply to every product row of this group. The
                                     // quantities are also written into the checkbox and quantity
                                     // inputs.
                                     double dfavourablelimit = Convert.ToDouble(li[j].FavourableLimit);
                                     int ifavourabletype = li[j].FavourableType;
                                     int ibuymincount = li[j].BuyMinCount;
                                     int ibuymaxcount = li[j].BuyMaxCount;
                                    // Restart from the template as loaded, so the tokens replaced
                                    // for the previous group are present again.
                                    _stes = strtemplates;
                                    if (_stes.Contains("[#Spe_GroupName]"))
                                    {
                                        // The group name token is replaced once per group, outside
                                        // any {#...#} row block. After the name it adds a hidden
                                        // input named SparepartId whose value is the group's id.
                                        _stes = _stes.Replace("[#Spe_GroupName]", li[j].SparepartName + "<input name=\"SparepartId\" id=\"SparepartId\" type=\"hidden\" value=\"" + li[j].Id + "\" />");
                                    }
                                    if (_stes.Contains("[#Buy_SparCount]"))
                                        {
                                            // Shows the allowed quantity range as "min-max", e.g.
                                            // a minimum of 1 and a maximum of 5 gives "1-5".
                                            _stes = _stes.Replace("[#Buy_SparCount]", ibuymincount + "-" + ibuymaxcount);
                                        }
                                    // The bundle's product ids are pasted in as a comma list. Each
                                    // bundle's fragment starts with " and" and replaces the
                                    // previous bundle's condition.
                                    strwhere = " and pro_ID in (" + li[j].SparepartProduct + ")";
                                    // Fetches at most intsum products of this group in the order
                                    // built above. The reader is disposed at the end of this
                                    // group's pass.
                                    DataByPage dph = bll.GetList(strOrderStr, intsum, strwhere);
                                    int jindex = 0;
                                    // A null reader skips rendering for this group, so the group
                                    // contributes nothing to the output.
                                    if (dph.DataReader != null)
                                    {
                                        // SysParameter supplies DummyPaht and WebSiteTemplatePath,
                                        // the prefixes used for images, script calls and links
                                        // below.
                                        PelneLor.Common.SysParameter sp = new PelneLor.Common.SysParameter();

                                        // When the template is empty the reader is never read and
                                        // this group adds nothing.
                                        if (!string.IsNullOrEmpty(_stes))
                                        {
                                            #region 表达式替换

                                            // A {#...#} block marks the part of the template
                                            // repeated once per product. The lazy match stops at
                                            // the first closing #}, so blocks cannot nest.
                                            string pattern = @"\{\#[\s\S]*?\#\}";
                                            string input = _stes;
                                            StringBuilder strgss = new StringBuilder();
                                            System.Text.RegularExpressions.MatchCollection m = Regex.Matches(input, pattern);
                                            string cChildString = "";
                                            string _sa = "";
                                            // When several blocks exist, this loop leaves
                                            // cChildString and _sa holding only the last one, so
                                            // only that block is repeated per product and replaced
                                            // afterwards.
                                            foreach (System.Text.RegularExpressions.Match matchStr in m)
                                            {
                                                _sa = matchStr.ToString();
                                                // j1 skips the two-character "{#" opener and j2
                                                // points at the "#}" closer. The substring is
                                                // therefore the inner text:
                                                // "{#<li>[#Product_Name]</li>#}" yields
                                                // "<li>[#Product_Name]</li>".
                                                int j1 = _sa.ToString().IndexOf("{#") + 2;
                                                int j2 = _sa.ToString().IndexOf("#}");

                                                if (_sa.ToString().Substring(j1, j2 - j1).ToString() != null)
                                                {
                                                    cChildString = _sa.ToString().Substring(j1, j2 - j1);
                                                }
                                            }
                                            System.Text.StringBuilder shao = new System.Text.StringBuilder();
                                            // One pass per product row. Each row produces one
                                            // filled copy of the row template, appended to shao in
                                            // reader order.
                                            while (dph.DataReader.Read())
                                            {
                                                string StrTemplate = string.Empty;
                                                // With a row block, each product's copy is wrapped
                                                // in a div whose id ends in the group id, e.g.
                                                // sparteparGroup12. Without one, the whole group
                                                // template, already carrying the group name, is
                                                // repeated for every product.
                                                if (cChildString != "")
                                                {
                                                    StrTemplate = "<div id='sparteparGroup" + li[j].Id + "'>" + cChildString + "</div>";
                                                }
                                                else
                                                {
                                                    StrTemplate = _stes;
                                                }
                                                // jindex counts this group's rendered rows and
                                                // drives the table cell breaks appended at the end
                                                // of each row.
                                                jindex++;

                                                // Introductions are cut to 30 and names to 10
                                                // characters unless ContentCharacter or
                                                // NameCharacter give a number.
                                                int contentLength = 30;
                                                int nameLength = 10;
                                                if (!string.IsNullOrEmpty(strContentCharacter) && ValidateHelper.IsNumber(strContentCharacter))
                                                {
                                                    contentLength = Convert.ToInt32(strContentCharacter);
                                                }
                                                if (!string.IsNullOrEmpty(strNameCharacter) && ValidateHelper.IsNumber(strNameCharacter))
                                                {
                                                    nameLength = Convert.ToInt32(strNameCharacter);
                                                }

                                                string Hsuperscript = "...";
                                                // Only the exact text "False" turns the ellipsis
                                                // off. Any other value, including an empty one or
                                                // "false", keeps "...".
                                                if (strWhetherOmit == "False")
                                                {
                                                    Hsuperscript = "";
                                                }
                                                string proid = dph.DataReader["pro_ID"].ToString();//产品项目
                                                double dshoprice = Convert.ToDouble(dph.DataReader["pro_ShopPrice"].ToString());//产品的价格
                                                string dmemberdiscount = dph.DataReader["pro_RatingDiscount"].ToString();
                                                string strSpecifications = "";
                                                // Stock later decides whether the buy links are
                                                // active. Convert.ToInt32 expects an integer in
                                                // pro_Stock.
                                                int strStock = Convert.ToInt32(dph.DataReader["pro_Stock"].ToString());
                                                // If the product lists specifications, the first
                                                // specification row returned replaces price, member
                                                // price text, specification label and stock. All
                                                // later price and stock logic then works on that
                                                // specification.
                                                if (!string.IsNullOrEmpty(dph.DataReader["pro_Specifications"].ToString()))
                                                {
                                                    PelneLor.BLL.Product.ProductSpecification productspe = new PelneLor.BLL.Product.ProductSpecification();
                                                    List<PelneLor.Model.Product.ProductSpecification> lispe = productspe.GetSpecification(Convert.ToInt32(dph.DataReader["pro_ID"].ToString()));
                                                    if (lispe.Count > 0)
                                                    {
                                                        dshoprice = Convert.ToDouble(lispe[0].SalePrice);//产品的价格
                                                        dmemberdiscount = lispe[0].MemberPrice;
                                                        strSpecifications = lispe[0].Specifications;
                                                        strStock = lispe[0].ProductStock;
                                                    }
                                                }


                                                // Member pricing applies only when the session holds
                                                // a MemberID and the discount text is not blank.
                                                // Common.ProductInfo.DiscountedPrice computes it
                                                // from the member id, the current price and that
                                                // text.
                                                if (HttpContext.Current.Session["MemberID"] != null && !string.IsNullOrEmpty(dmemberdiscount.Trim()))
                                                {
                                                    dshoprice = PelneLor.Common.ProductInfo.DiscountedPrice(int.Parse(HttpContext.Current.Session["MemberID"].ToString()), dshoprice, dmemberdiscount);
                                                }

                                                // The group discount comes after the member price.
                                                // Type 0 multiplies (e.g. 100 * 0.8 = 80); type 1
                                                // subtracts (e.g. 100 - 15 = 85); a limit of zero or
                                                // less leaves the price unchanged. The result feeds
                                                // the hidden price input, [#Product_ShopPrice] and
                                                // [#Product_Spread].
                                                if (ifavourabletype == 0 && dfavourablelimit > 0)
                                                {
                                                    dshoprice = dshoprice * dfavourablelimit;
                                                }
                                                else if (ifavourabletype == 1 && dfavourablelimit > 0)
                                                {
                                                    dshoprice = dshoprice - dfavourablelimit;
                                                }
                                                // Emits a hidden field carrying the final price
                                                // under a name ending in the product id, plus a
                                                // checkbox whose value is the product id. Clicking
                                                // it calls Sparepar with the product id and the
                                                // group's min and max quantities.
                                                if (StrTemplate.Contains("[#Spe_Check]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Spe_Check]", "<input name=\"SparepartProductPrice" + proid + "\" name=\"SparepartProductPrice" + proid + "\" type=\"hidden\" value=\"" + dshoprice + "\" /><input name=\"SparepartCbx\" id=\"SparepartCbx\" type=\"checkbox\" onclick=\"Sparepar(" + proid + "," + ibuymincount + "," + ibuymaxcount + ")\" value=\"" + proid + "\"/>");
                                                }
                                                // The quantity box starts at the group's minimum
                                                // quantity and calls Sparepar with the same three
                                                // arguments when it loses focus.
                                                if (StrTemplate.Contains("[#Buy_Count]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Buy_Count]", "<input type=\"text\" id=\"SpareparProductCount" + proid + "\" name=\"SpareparProductCount" + proid + "\" size=\"9\" value=\"" + ibuymincount + "\"  onblur=\"Sparepar(" + proid + "," + ibuymincount + "," + ibuymaxcount + ")\"/>");
                                                }

                                                // The name is cut to nameLength with the chosen
                                                // suffix, then the specification is appended in
                                                // brackets: name "Phone" with specification "Black"
                                                // prints "Phone[Black]" after truncation.
                                                if (StrTemplate.Contains("[#Product_Name]"))
                                                {
                                                    string stringguige = "";
                                                    if (strSpecifications != "")
                                                    {
                                                        stringguige = "[" + strSpecifications + "]";
                                                    }
                                                    StrTemplate = StrTemplate.Replace("[#Product_Name]", ChangeHope.Common.StringHelper.SubStringAndAppend(dph.DataReader["pro_Name"].ToString(), nameLength, Hsuperscript) + stringguige);
                                                }

                                                if (StrTemplate.Contains("[#Product_No]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Product_No]", dph.DataReader["pro_NO"].ToString());
                                                }
                                                if (StrTemplate.Contains("[#Product_Key]"))
                                                {
                                                    if (dph.DataReader["pro_KeyWord"].ToString() != null)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Key]", dph.DataReader["pro_KeyWord"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Key]", "");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_PickDownTime]"))
                                                {
                                                    if (dph.DataReader["pro_AutoDown"].ToString() != null)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_PickDownTime]", dph.DataReader["pro_AutoDown"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_PickDownTime]", "");
                                                    }
                                                }

                                                // A unit value of "0" is treated as no unit and
                                                // prints empty.
                                                if (StrTemplate.Contains("[#Product_MeasureUnit]"))
                                                {
                                                    if (dph.DataReader["pro_Unit"].ToString() != null && dph.DataReader["pro_Unit"].ToString() != "0")
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_MeasureUnit]", dph.DataReader["pro_Unit"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_MeasureUnit]", "");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_Introduction]"))
                                                {
                                                    if (dph.DataReader["pro_Synopsis"].ToString() != null)
                                                    {
                                                        // The introduction is trimmed to contentLength with
                                                        // the chosen suffix. A null result from
                                                        // SubStringAndAppend becomes an empty string.
                                                        StrTemplate = StrTemplate.Replace("[#Product_Introduction]", ChangeHope.Common.StringHelper.SubStringAndAppend(dph.DataReader["pro_Synopsis"].ToString(), contentLength, Hsuperscript) ?? "");
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Introduction]", "");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_ShopPrice]"))
                                                {
                                                    if (dph.DataReader["pro_ShopPrice"].ToString() != null)
                                                    {
                                                        // Prints the final computed price with two decimals,
                                                        // e.g. 85 becomes "85.00", rather than the raw
                                                        // pro_ShopPrice column.
                                                        StrTemplate = StrTemplate.Replace("[#Product_ShopPrice]", dshoprice.ToString("f2"));
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_ShopPrice]", "0");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_MarketPrice]"))
                                                {
                                                    if (dph.DataReader["pro_MarketPrice"].ToString() != null)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_MarketPrice]", dph.DataReader["pro_MarketPrice"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_MarketPrice]", "");
                                                    }
                                                }

                                                // The saving is market price minus final price, e.g.
                                                // 120 - 85 prints "35.00". It goes negative when the
                                                // final price exceeds the market price.
                                                if (StrTemplate.Contains("[#Product_Spread]"))
                                                {
                                                    double mp = Convert.ToDouble(dph.DataReader["pro_MarketPrice"].ToString());
                                                    StrTemplate = StrTemplate.Replace("[#Product_Spread]", (mp - dshoprice).ToString("f2"));
                                                }

                                                // Image paths are prefixed with DummyPaht. An empty
                                                // path falls back to images/NaughtImages.gif under
                                                // the same prefix; the same rule applies to the
                                                // large image below.
                                                if (StrTemplate.Contains("[#Product_Thumbnails]"))
                                                {
                                                    if (dph.DataReader["pro_Thumbnail"].ToString() != null && dph.DataReader["pro_Thumbnail"].ToString() != "")
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Thumbnails]", sp.DummyPaht + dph.DataReader["pro_Thumbnail"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Thumbnails]", sp.DummyPaht + "images/NaughtImages.gif");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_Bigmap]"))
                                                {
                                                    if (dph.DataReader["pro_Images"].ToString() != null && dph.DataReader["pro_Images"].ToString() != "")
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Bigmap]", sp.DummyPaht + dph.DataReader["pro_Images"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Bigmap]", sp.DummyPaht + "images/NaughtImages.gif");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_Weight]"))
                                                {

                                                    if (dph.DataReader["pro_Weight"].ToString() != null)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Weight]", dph.DataReader["pro_Weight"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Weight]", "");
                                                    }
                                                    // [#Product_Units] is only filled when the template
                                                    // also contains [#Product_Weight]. A WeightUnit of
                                                    // "1" prints "千克"; any other value prints "克".
                                                    if (StrTemplate.Contains("[#Product_Units]"))
                                                    {
                                                        if (dph.DataReader["pro_WeightUnit"].ToString() != null)
                                                        {
                                                            string unit = dph.DataReader["pro_WeightUnit"].ToString() == "1" ? "千克" : "克";
                                                            StrTemplate = StrTemplate.Replace("[#Product_Units]", unit);
                                                        }
                                                        else
                                                        {
                                                            StrTemplate = StrTemplate.Replace("[#Product_Units]", "");
                                                        }
                                                    }

                                                }
                                                // Prints strStock, which may come from the first
                                                // specification rather than the pro_Stock column.
                                                if (StrTemplate.Contains("[#Product_Stock]"))
                                                {
                                                    if (dph.DataReader["pro_Stock"].ToString() != null)
                                                   {
                                                       StrTemplate = StrTemplate.Replace("[#Product_Stock]", strStock.ToString());
                                                   }
                                                   else
                                                   {
                                                        StrTemplate = StrTemplate.Replace("[#Product_Stock]", "");
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#Product_ShelvesCount]"))
                                                {
                                                    if (dph.DataReader["pro_AuditCount"].ToString() != null)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_ShelvesCount]", dph.DataReader["pro_AuditCount"].ToString());
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Product_ShelvesCount]", "");
                                                    }
                                                }

                              
                                                // ShowIdentifier "7" fills the card tokens from this
                                                // product's card record.
                                                if (strShowIdentifier == "7")//代金券
                                                {
                                                    PelneLor.BLL.OrderCard.OrderCardInfo _ordcordinfosbll = new PelneLor.BLL.OrderCard.OrderCardInfo();//产品代表卡对象
                                                    PelneLor.Model.OrderCard.OrderCardInfo modelinfo = _ordcordinfosbll.GetModelID(Convert.ToInt32(dph.DataReader["pro_ID"].ToString()));
                                                    string _facevalue = string.Empty;
                                                    string _price = string.Empty;
                                                    string _point = string.Empty;
                                                    string _unit = string.Empty;
                                                    string _expirationdate = string.Empty;
                                                    string _agent = string.Empty;


                                                    // Each card value stays an empty string unless a
                                                    // card record exists, so its tokens then print
                                                    // nothing.
                                                    if (modelinfo != null)
                                                    {
                                                        _facevalue = modelinfo.FaceValue.ToString();
                                                        _price = modelinfo.Price.ToString();
                                                        _point = modelinfo.Point;
                                                        _unit = modelinfo.Unit;
                                                        _expirationdate = modelinfo.ExpirationDate.ToString();
                                                        _agent = modelinfo.BusinessAgent;
                                                    }

                                                    if (StrTemplate.Contains("[#card_FaceValue]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_FaceValue]", _facevalue);
                                                    }
                                                    if (StrTemplate.Contains("[#card_Price]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_Price]", _price);
                                                    }
                                                    if (StrTemplate.Contains("[#card_Point]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_Point]", _point);
                                                    }
                                                    if (StrTemplate.Contains("[#card_Unit]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_Unit]", _unit);
                                                    }
                                                    if (StrTemplate.Contains("[#card_ExpirationDate]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_ExpirationDate]", _expirationdate);
                                                    }
                                                    if (StrTemplate.Contains("[#card_BusinessAgent]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#card_BusinessAgent]", _agent);
                                                    }

                                                    modelinfo = null;
                                                }


                                                // ShowIdentifier "3" fills the group-buy tokens from
                                                // this product's group-buy record. Without a record
                                                // every token prints empty.
                                                if (strShowIdentifier == "3")//团购信息
                                                {
                                                    PelneLor.BLL.Product.Product_IntegratePurchas ptBll = new PelneLor.BLL.Product.Product_IntegratePurchas();//产品的团购
                                                    PelneLor.Model.Product.Product_IntegratePurchas modelPrclinTedIn = ptBll.GetModelProductID(Convert.ToInt32(dph.DataReader["pro_ID"].ToString()));
                                                    string stringstarttime = string.Empty; //时间字符串
                                                    string stringendtime = string.Empty;  //时间字符串
                                                    string stringjbj = string.Empty;
                                                    string stringcount = string.Empty;
                                                    string stringtuangoujifen = string.Empty;
                                                    string stringtuangouprice = string.Empty;
                                                    string stringDescription = string.Empty;  //数据信息

                                                    if (modelPrclinTedIn != null)
                                                    {
                                                        stringstarttime = modelPrclinTedIn.StartTime.ToString();
                                                        stringendtime = modelPrclinTedIn.EndTime.ToString();
                                                        stringjbj = modelPrclinTedIn.Deposit.ToString();
                                                        stringcount = modelPrclinTedIn.Count.ToString();
                                                        stringtuangoujifen = modelPrclinTedIn.DonateIntegral.ToString();
                                                        string strCount = modelPrclinTedIn.LadderCount;
                                                        // Tier counts and tier prices are two
                                                        // comma-separated lists paired by position, so the
                                                        // nth count belongs to the nth price.
                                                        string[] strCounts = strCount.Split(',');
                                                        string strPrice = modelPrclinTedIn.LadderPrice;
                                                        string[] strPrices = strPrice.Split(',');
                                                        string stringdanwei = "";
                                                        // A unit of "0" is dropped from the tier lines.
                                                        if (dph.DataReader["pro_Unit"].ToString() != "0")
                                                        {
                                                            stringdanwei = dph.DataReader["pro_Unit"].ToString();
                                                        }
                                                        // One line per tier states the count with its unit
                                                        // and the price, each ending in <br>. E.g. counts
                                                        // "10,20" and prices "90,80" give two lines, for 10
                                                        // at 90 and for 20 at 80.
                                                        for (int o = 0; o < strCounts.Length; o++)
                                                        {
                                                            stringtuangouprice = stringtuangouprice + "团购数量达到：" + strCounts[o] + stringdanwei + "，享受价格为：" + strPrices[o] + "<br>";
                                                        }
                                                        stringDescription = modelPrclinTedIn.Description;
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_StartTime]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_StartTime]", stringstarttime);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_EndTime]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_EndTime]", stringendtime);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_Deposit]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_Deposit]", stringjbj);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_BuyCount]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_BuyCount]", stringcount);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_DonateIntegral]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_DonateIntegral]", stringtuangoujifen);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_PriceLevel]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_PriceLevel]", stringtuangouprice);
                                                    }
                                                    if (StrTemplate.Contains("[#GroupBuy_Description]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#GroupBuy_Description]", stringDescription);
                                                    }
                                                }

                                                // ShowIdentifier "5" fills the auction tokens from
                                                // the auction record. The local names mirror the
                                                // group-buy branch: stringjbj holds the start price,
                                                // stringcount the price step and stringtuangoujifen
                                                // the deposit.
                                                if (strShowIdentifier == "5")//拍卖信息
                                                {
                                                    PelneLor.BLL.Product.ProductAuction hcBll = new PelneLor.BLL.Product.ProductAuction();
                                                    PelneLor.Model.Product.ProductAuction hiinfo = hcBll.GetModelProductID(Convert.ToInt32(dph.DataReader["pro_ID"].ToString()));

                                                    string stringmincount = string.Empty;
                                                    string stringstarttime = string.Empty; //时间字符串
                                                    string stringendtime = string.Empty;  //时间字符串
                                                    string stringjbj = string.Empty;
                                                    string stringcount = string.Empty;
                                                    string stringtuangoujifen = string.Empty;
                                                    string stringDescription = string.Empty;  //数据信息

                                                    if (hiinfo != null)
                                                    {
                                                        stringmincount = hiinfo.AuctionName;
                                                        stringstarttime = hiinfo.StartTime.ToString();
                                                        stringendtime = hiinfo.EndTime.ToString();
                                                        stringjbj = hiinfo.Price.ToString();
                                                        stringcount = hiinfo.PriceRange.ToString();
                                                        stringtuangoujifen = hiinfo.Deposit.ToString();
                                                        stringDescription = hiinfo.Description;
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_Name]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_Name]", stringmincount);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_StartTime]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_StartTime]", stringstarttime);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_EndTime]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_EndTime]", stringendtime);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_StartPrice]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_StartPrice]", stringjbj);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_AddLevel]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_AddLevel]", stringcount);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_Deposit]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_Deposit]", stringtuangoujifen);
                                                    }
                                                    if (StrTemplate.Contains("[#Auction_Description]"))
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Auction_Description]", stringDescription);
                                                    }
                                                }

                                                // Detail, group-buy and auction links are built by
                                                // Common.UrlStr from a page key, the q_productid
                                                // parameter and the product/ folder.
                                                if (StrTemplate.Contains("[#Option_Src]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Option_Src]", Common.UrlStr("productcontent", "q_productid=" + dph.DataReader["pro_ID"].ToString(), "product/"));//详细地址
                                                }

                                                if (StrTemplate.Contains("[#Option_GroupBuyURL]"))//团购详情
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Option_GroupBuyURL]", Common.UrlStr("product_groupbuy_content", "q_productid=" + dph.DataReader["pro_ID"].ToString(), "product/"));//详细地址
                                                }
                                                if (StrTemplate.Contains("[#Option_AuctionURL]"))//拍卖活动详情
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#Option_AuctionURL]", Common.UrlStr("product_auction_content", "q_productid=" + dph.DataReader["pro_ID"].ToString(), "product/"));//详细地址
                                                }
                                                // Stock below 1 (the specification stock when
                                                // present) leaves the buy link pointing at "#".
                                                // Otherwise the link calls FittingShopCar.
                                                if (StrTemplate.Contains("[#Option_Buy]"))
                                                {
                                                    if (strStock < 1)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#Option_Buy]", "<img  src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/bottomWheelbarrow.gif' /><span style='COLOR: #666666;'><a href=\"#\">购买</a></span>");//购买
                                                    }
                                                    else
                                                    {
                                                        // FittingShopCar gets DummyPaht, the product id and
                                                        // the specification text. The specification is
                                                        // passed through JsStringArg because it sits inside
                                                        // a single-quoted script argument within an href.
                                                        StrTemplate = StrTemplate.Replace("[#Option_Buy]", "<img  src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/bottomWheelbarrow.gif' /><span style='COLOR: #666666;'><a href=\"javascript:FittingShopCar('" + sp.DummyPaht + "'," + dph.DataReader["pro_ID"].ToString() + ",'" + JsStringArg(strSpecifications) + "')\">购买</a></span>");//购买
                                                    }

                                                }
                                                if (StrTemplate.Contains("[#Option_Favorites]"))
                                                {
                                                    // The favorites link points at the collection page
                                                    // in filehandle/, built by UrlStr with the product
                                                    // id.
                                                    StrTemplate = StrTemplate.Replace("[#Option_Favorites]", "<img  src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/sC.gif' /><span style='COLOR: #666666;'><a href=\"" + Common.UrlStr("collection", "q_productid=" + dph.DataReader["pro_ID"].ToString(), "filehandle/") + "\">收藏</a></span>");//收藏
                                                }

                                                if (StrTemplate.Contains("[#Option_Comparison]"))
                                                {
                                                    // Both the image's onclick and the link call
                                                    // addToCompare with the product id and the
                                                    // JsStringArg-encoded name.
                                                    StrTemplate = StrTemplate.Replace("[#Option_Comparison]", "<img  src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/compare1.gif'  id=\"pcheck_131\" onclick=\"addToCompare(this," + dph.DataReader["pro_ID"].ToString() + ",'" + JsStringArg(dph.DataReader["pro_Name"].ToString()) + "')\"/><span style='COLOR: #666666;'><a href=\"javascript:addToCompare(this," + dph.DataReader["pro_ID"].ToString() + ",'" + JsStringArg(dph.DataReader["pro_Name"].ToString()) + "')\"  id=\"pcheck_131\" >比较</a></span>");//比较
                                                }

                                                if (StrTemplate.Contains("[#DummyPahtAndTemplatePaht]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#DummyPahtAndTemplatePaht]", sp.DummyPaht + sp.WebSiteTemplatePath);//模板路径
                                                }
                                                // Same stock rule as [#Option_Buy], but yields only
                                                // the URL, so the template supplies its own markup.
                                                if (StrTemplate.Contains("[#BuyUrl]"))
                                                {
                                                    if (strStock < 1)
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#BuyUrl]", "#");//购买
                                                    }
                                                    else
                                                    {
                                                        StrTemplate = StrTemplate.Replace("[#BuyUrl]", "javascript:FittingShopCar('" + sp.DummyPaht + "'," + dph.DataReader["pro_ID"].ToString() + ",'" + JsStringArg(strSpecifications) + "')");//购买
                                                    }
                                                }
                                                if (StrTemplate.Contains("[#CollectionUrl]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#CollectionUrl]", Common.UrlStr("collection", "q_productid=" + dph.DataReader["pro_ID"].ToString(), "filehandle/"));//收藏
                                                }
                                                if (StrTemplate.Contains("[#ComparisonUrl]"))
                                                {
                                                    StrTemplate = StrTemplate.Replace("[#ComparisonUrl]", "javascript:addToCompare(this," + dph.DataReader["pro_ID"].ToString() + ",'" + JsStringArg(dph.DataReader["pro_Name"].ToString()) + "')");//比较
                                                }

                                                shao.Append(StrTemplate);
                                                // TempletLayout "1" lays rows out as table cells.
                                                // With 3 columns, rows 1 and 2 are followed by
                                                // "</td><td>" and row 3 by "</tr><tr>", then the
                                                // pattern repeats; the enclosing table tag is added
                                                // at the very end.
                                                if (strTempletLayout == "1")
                                                {
                                                    if (jindex % Convert.ToInt32(strShowColumns) == 0)
                                                    {
                                                        shao.Append("</tr><tr>");
                                                    }
                                                    else
                                                    {
                                                        shao.Append("</td><td>");
                                                    }
                                                }
                                            }

                                            // With a row block, the last matched block's full text
                                            // in the group template is replaced by all rendered
                                            // rows, or removed when the group had no rows. Without
                                            // a block, only the concatenated per-row copies are
                                            // output.
                                            if (cChildString != "")
                                            {
                                                if (shao.ToString() != string.Empty)
                                                {
                                                    _stes = _stes.Replace(_sa, shao.ToString());
                                                
                                                }
                                                else
                                                {

                                                    _stes = _stes.Replace(_sa, "");
                                                }

                                             // The whole group template, including its group name
                                             // and quantity range, is appended once for each
                                             // group.
                                             sreasBlock.Append(_stes);
                                            }
                                            else
                                            {
                                                sreasBlock.Append(shao.ToString());
                                            }

                                            #endregion
                                        }

                                    }

                                    // The reader is released after each group's query; the next
                                    // group opens a fresh one.
                                    dph.Dispose();
                                    dph = null;
                                 }
                            }

                        }

            }

          

            // Only layout "1" wraps the combined output of all groups in a full-width table; other
            // layouts return the groups joined as they are.
            if (strTempletLayout == "1")
            {
               return "<table width='100%'>" + sreasBlock.ToString() + "</table>";
            }
            else
                return sreasBlock.ToString();
        }




        #endregion


        /// <summary>
        /// 生成可放入单引号脚本参数(含属性及javascript:地址)的字符串
        /// </summary>
        private static string JsStringArg(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value ?? "").Replace("%", "\\u0025");
        }

        #region 友情链接
        /// <summary>
        /// 友情链接
        /// </summary>
        /// <returns></returns>
        public string FriedLink()
        {
            string strTemplates = Label_Inserted;
            string strShowMode = GetParamValue("YX:ShowMode");              //显示形式
            string strNameCharacter = GetParamValue("YX:NameCharacter");//标题字符
            string strCompositorType = GetParamValue("YX:CompositorType");  //排序方法
            string strShowRows = GetParamValue("YX:ShowRows");              //显示行数
            string strShowColumns = GetParamValue("YX:ShowColumns");        //显示列数
            string strFriedLinkShowType = GetParamValue("YX:FriedLinkShowType");//找谁

            // Site names default to 4 characters and the grid to 1 x 1 when the parameters are not
            // numbers. Rows times columns caps how many links are fetched.
            int nameLength = 4;
            if (ValidateHelper.IsNumber(strNameCharacter))
            {
                nameLength = Convert.ToInt32(strNameCharacter);
            }
            int rows = 1;
            if (ValidateHelper.IsNumber(strShowRows))
            {
                rows = Convert.ToInt32(strShowRows);
            }

            int columns = 1;
            if (ValidateHelper.IsNumber(strShowColumns))
            {
                columns = Convert.ToInt32(strShowColumns);
            }
            string tempLetLayout = GetParamValue("YX:TempletLayout");//版式
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
            // FormatException for other text, so WhetherOmit must hold one of those.
            bool Hsuperscript = Convert.ToBoolean(GetParamValue("YX:WhetherOmit"));//省略号
            string strwhere = "";
            // ShowMode "1" limits the list to links with sitestate=1. "2" and any other value add
            // no condition.
            if (!string.IsNullOrEmpty(strShowMode))
            {
                switch (strShowMode)
                {
                    case "2":
                        strwhere = strwhere ?? "";
                        break;
                    case "1":
                        strwhere = strwhere + " and sitestate=1";
                        break;
                    default:
                        break;
                }
            }
            // FriedLinkShowType "1" selects links with putouttyid=0. "2" selects putouttyid=1
            // links whose putoutid equals the UserId query value, which GetQueryInt reads as an
            // integer before it is appended.
            if (!string.IsNullOrEmpty(strFriedLinkShowType))
            {
                if (strFriedLinkShowType == "1")
                {
                    strwhere = strwhere + " and putouttyid=0";
                }
                else if (strFriedLinkShowType == "2")
                {
                    int ivs = PageRequest.GetQueryInt("UserId");

                    strwhere = strwhere + " and putouttyid=1 and putoutid=" + ivs.ToString();
                }
            }
            String strOrderStr = string.Empty;
            // Only the exact text "desc" sorts by ID descending. Any other non-empty value sorts
            // ascending, and an empty one sends no order text.
            if (!string.IsNullOrEmpty(strCompositorType))
            {
                if (strCompositorType.Equals("desc"))
                {
                    strOrderStr += " [order by] ID desc";
                }
                else
                {
                    strOrderStr += " [order by] ID asc";
                }
            }
            StringBuilder builder = new StringBuilder();
            PelneLor.BLL.Accessories.Hailhellowlink zipBll = new PelneLor.BLL.Accessories.Hailhellowlink();//友情链接
            // Fetches at most rows * columns links, e.g. 2 x 5 = 10.
            DataByPage dph = zipBll.GetList(strOrderStr, rows * columns, strwhere);
            string _strtemplate = "";
            int j = 0;

            // A null reader returns a fixed no-information message. A reader with no rows returns
            // an empty string instead.
            if (dph.DataReader != null)
            {
                while (dph.DataReader.Read())
                {
                    // Each row starts again from the untouched label template.
                    _strtemplate = Label_Inserted;
                    if (Label_Inserted.IndexOf("[#SiteName]") > -1)
                    {
                        // With WhetherOmit true, SubStringAndAppend appends "..." to the truncated
                        // name. Otherwise SubString cuts it with no suffix.
                        if (Hsuperscript)
                        {
                            _strtemplate = _strtemplate.Replace("[#SiteName]", ChangeHope.Common.StringHelper.SubStringAndAppend(dph.DataReader["sitename"].ToString(), nameLength, "..."));
                        }
                        else
                        {
                            _strtemplate = _strtemplate.Replace("[#SiteName]", ChangeHope.Common.StringHelper.SubString(dph.DataReader["sitename"].ToString(), nameLength));
                        }

                    }
                    // The URL token uses curly braces, {#SiteUrl}, unlike the square-bracket name
                    // token.
                    if (_strtemplate.Contains("{#SiteUrl}"))
                    {
                        _strtemplate = _strtemplate.Replace("{#SiteUrl}", dph.DataReader["siteurl"].ToString());
                    }
                    // The logo accepts both {#SiteLogo} and [#SiteLogo], and both are replaced
                    // with the same path.
                    if (_strtemplate.Contains("{#SiteLogo}") || _strtemplate.Contains("[#SiteLogo]"))
                    {
                        string lAsf = sp.DummyPaht + dph.DataReader["sitelogo"].ToString();
                        string sfNameUrl = dph.DataReader["sitelogo"].ToString();

                        if (!string.IsNullOrEmpty(sfNameUrl.Trim()))
                        {
                            if (sfNameUrl.Contains("http://") || sfNameUrl.Contains("HTTP://"))
                            {
                                lAsf = dph.DataReader["sitelogo"].ToString();
                            }
                        }
                        _strtemplate = _strtemplate.Replace("[#SiteLogo]", lAsf).Replace("{#SiteLogo}", lAsf);
                    }
                    builder.Append(_strtemplate);
                    j++;
                    // After every columns-th link a "</tr><tr>" break is appended unless
                    // TempletLayout is "0". No table tag is added here: 3 columns and 7 links give
                    // breaks after the 3rd and 6th.
                    if (j % columns == 0)
                    {
                        if (!tempLetLayout.Equals("0"))
                        {
                            builder.Append("</tr><tr>");
                        }
                    }
                }
            }
            else
            {
                return "暂无信息。";
            }

            return builder.ToString();

           

        }
        #endregion


    }
    #endregion
}
