/*
 * Builds the HTML for a product-list template tag by turning tag parameters and request values
 * into a SQL where clause and a sort string, loading the matching rows, and filling per-row
 * placeholders. ProductList first appends one " and ..." fragment per active filter: the display
 * mode and its query-string inputs, the store owner, property pairs, brand, state flags, area,
 * designation and the shelf-time window. It then picks a sort, passes sort, row count and where
 * clause to ProductInfo.GetList, and walks the returned DataReader. Each row fills a copy of the
 * tag's inner template, optionally laid out as table cells. EncodeCompareName prepares product
 * names for the comparison script calls.
 */
using System.Web;
using System.Web.Caching;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ChangeHope.Common;
using System.Text;
using System.Collections.Generic;
using PelneLor.Common;
using PelneLor.BLL.Product;
using ChangeHope.WebPage;


namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {
        /// <summary>
        /// 产品清单
        /// </summary>
        /// <returns></returns>
        public string ProductList()
        {
            //标签内容
            string TagContent = Label_Inserted;
            //默认显示方式
            string xmlShowMode = GetParamValue("YX:ShowMode");
            //促销标题
            string xmlShowState = GetParamValue("YX:ShowState");
            //指定显示的商品
            string xmlShowIdentifier = GetParamValue("YX:ShowIdentifier");
            //编排类型
            string xmlCompositorType = GetParamValue("YX:CompositorType");
            //编排字段
            string xmlCompositorField = GetParamValue("YX:CompositorField");
            //显示行数
            string xmlShowRows = GetParamValue("YX:ShowRows");
            //显示列数
            string xmlShowColumns = GetParamValue("YX:ShowColumns");
            //标题字符
            string xmlNameCharacter = GetParamValue("YX:NameCharacter");
            //是否分页
            string xmlWhetherPagination = GetParamValue("YX:WhetherPagination");
            //首页调用
            string xmlShowhome = GetParamValue("YX:Showhome");
            //模板版面
            string xmlTempletLayout = GetParamValue("YX:TempletLayout");
            //是否忽略
            string xmlWhetherOmit = GetParamValue("YX:WhetherOmit");
            //简要字符
            string xmlContentCharacter = GetParamValue("YX:ContentCharacter");
            //是否商品分类筛选
            string xmlIsStoreLabel = GetParamValue("YX:IsStoreLabel");
            //专题模块
            string xmlSpecialModule = GetParamValue("YX:SpecialModule");
            //指定分类
            string xmlParentPageName = GetParamValue("YX:ProductClassId");

            //<YX:ProductList ></YX:ProductList>标签自定义查询语句
            string sql = "";
            //<YX:ProductList ></YX:ProductList>标签自定义查询语句中where后面的查询条件
            string sqlWhere = " 1=1 ";
            //<YX:ProductList ></YX:ProductList>标签输出内容
            StringBuilder sb = new StringBuilder();

            // The clause is reset here, so it always begins with the audit condition, and every
            // later fragment is appended with its own leading " and".
            sqlWhere = " and pro_Audit=1";

            #region 隐形参数：根据类型获取查询获取数据库中的商品

            // The display mode decides which query-string inputs become filters; an empty mode or
            // any value other than "0" to "6" adds nothing here, and the later filters still
            // apply.
            if (!string.IsNullOrEmpty(xmlShowMode))
            {
                switch (xmlShowMode)
                {
                    //默认显示方式
                    case "0":
                        //默认显示方式
                        sqlWhere += "";
                        break;

                    //商品分类
                    case "1":
                        // Mode 1 filters by category: q_cid is used only when IsNumber accepts it,
                        // and the IN list comes from CodStr.
                        string strq_CIDs = ChangeHope.Common.StringHelper.InputTexts(
                            System.Web.HttpContext.Current.Request.QueryString["q_cid"]);
                        if (!string.IsNullOrEmpty(strq_CIDs))
                        {
                            if (ValidateHelper.IsNumber(strq_CIDs))
                            {
                                sqlWhere = sqlWhere + " and cid in (" + PelneLor.Common.Common.CodStr(strq_CIDs.ToString()) + ")";
                            }
                        }
                        break;

                    //商品品牌
                    case "2":
                        // Mode 2 filters by brand: q_bid must pass IsNumber and is compared
                        // directly with pro_BrandID.
                        string strq_BID = ChangeHope.Common.StringHelper.InputTexts(System.Web.HttpContext.Current.Request.QueryString["q_bid"]);
                        if (!string.IsNullOrEmpty(strq_BID))
                        {
                            if (ValidateHelper.IsNumber(strq_BID))
                            {
                                sqlWhere = sqlWhere + " and pro_BrandID=" + strq_BID;
                            }
                        }
                        break;

                    //商品属性
                    case "3":
                        // Mode 3 treats pro_State as a string of flag characters and q_stateid as
                        // a 1-based position; for example q_stateid=3 adds " and
                        // Substring(pro_State, 3, 1) = 1", so only products whose third flag
                        // character is 1 match.
                        string strq_Stateid = ChangeHope.Common.StringHelper.InputTexts(System.Web.HttpContext.Current.Request.QueryString["q_stateid"]);
                        if (!string.IsNullOrEmpty(strq_Stateid))
                        {
                            if (ValidateHelper.IsNumber(strq_Stateid))
                            {
                                sqlWhere = sqlWhere + " and Substring(pro_State, " + strq_Stateid + ", 1) = 1";
                            }
                        }
                        break;

                    //搜索
                    case "4":
                        //搜索关键字
                        #region 搜索关键字
                        string strq_prokey = PageRequest.GetQueryString("q_prokey");
                        // Mode 4 is the search page, and each of its inputs below adds its own
                        // condition, all ANDed together. The keyword is matched as a substring of
                        // the name, full content or synopsis, with single quotes doubled before
                        // being placed in the literal, so O'Brien becomes O''Brien.
                        if (strq_prokey != null && strq_prokey != string.Empty)
                        {
                            string newstrvalue = ChangeHope.Common.StringHelper.InputTexts(strq_prokey);
                            if (!string.IsNullOrEmpty(newstrvalue))
                            {
                                newstrvalue = newstrvalue.Replace("'", "''");
                                sqlWhere = sqlWhere + " and (pro_Name like '%" + newstrvalue + "%' or pro_Content like '%" + newstrvalue + "%' or pro_Synopsis like '%" + newstrvalue + "%')";
                            }
                        }
                        #endregion

                        //搜索商品名关键字
                        #region 搜索商品名关键字
                        string strq_proname = PageRequest.GetQueryString("q_proname");
                        // The name-only search adds a second LIKE on pro_Name, so when both
                        // q_prokey and q_proname are given, a product must match both.
                        if (strq_proname != string.Empty && strq_proname != null)
                        {
                            strq_proname = ChangeHope.Common.StringHelper.InputTexts(strq_proname);

                            if (!string.IsNullOrEmpty(strq_proname))
                            {
                                sqlWhere = sqlWhere + " and pro_Name like '%" + strq_proname.Replace("'", "''") + "%'";
                            }
                        }
                        #endregion

                        //搜索分类
                        #region 搜索分类
                        string strq_proclassid = PageRequest.GetQueryString("q_proclassid");
                        // Search category: applied only when IsNumber accepts the value, then
                        // expanded through CodStr like mode 1.
                        if (strq_proclassid != string.Empty && strq_proclassid != null)
                        {
                            if (ValidateHelper.IsNumber(strq_proclassid))
                            {
                                sqlWhere = sqlWhere + " and cid in (" + PelneLor.Common.Common.CodStr(strq_proclassid.ToString()) + ")";
                            }
                        }
                        #endregion

                        //搜索品牌
                        #region 搜索品牌
                        string strq_probrandid = PageRequest.GetQueryString("q_probrandid");
                        // Search brand: the numeric id is compared directly with pro_BrandID.
                        if (strq_probrandid != string.Empty && strq_probrandid != null)
                        {
                            if (ValidateHelper.IsNumber(strq_probrandid))
                            {
                                sqlWhere = sqlWhere + " and pro_BrandID=" + strq_probrandid;
                            }
                        }
                        #endregion

                        //搜索价格
                        #region 价格
                        string strq_proprice1 = PageRequest.GetQueryString("q_proprice1");
                        string strq_proprice2 = PageRequest.GetQueryString("q_proprice2");
                        double priceValue;
                        // The price filter needs q_proprice1; with both bounds it becomes a
                        // BETWEEN range, and with only the first it becomes an exact match. If
                        // q_proprice1 is missing, q_proprice2 on its own is ignored.
                        if (strq_proprice1 != string.Empty && strq_proprice1 != null)
                        {
                            strq_proprice1 = ChangeHope.Common.StringHelper.InputTexts(strq_proprice1);
                            if (strq_proprice1 != string.Empty && strq_proprice1 != null && strq_proprice2 != string.Empty && strq_proprice2 != null)
                            {
                                strq_proprice2 = ChangeHope.Common.StringHelper.InputTexts(strq_proprice2);
                                // Both bounds must parse as invariant-culture floats before use.
                                // The parsed numbers are discarded and the request text itself is
                                // concatenated, so q_proprice1=10 and q_proprice2=50 add " and
                                // pro_ShopPrice  between 10 and 50".
                                if (double.TryParse(strq_proprice1, NumberStyles.Float, CultureInfo.InvariantCulture, out priceValue) && double.TryParse(strq_proprice2, NumberStyles.Float, CultureInfo.InvariantCulture, out priceValue))
                                {
                                    sqlWhere = sqlWhere + " and pro_ShopPrice  between " + strq_proprice1 + " and " + strq_proprice2;
                                }
                            }
                            else if (!string.IsNullOrEmpty(strq_proprice1) && double.TryParse(strq_proprice1, NumberStyles.Float, CultureInfo.InvariantCulture, out priceValue))
                            {
                                // Only a lower input was usable, so the filter is an exact price,
                                // for example q_proprice1=99 gives " and pro_ShopPrice =99".
                                sqlWhere = sqlWhere + " and pro_ShopPrice =" + strq_proprice1;
                            }
                        }
                        #endregion

                        //属性
                        #region 属性
                        string strq_attribute = PageRequest.GetQueryString("q_attribute");
                        // The search attribute uses the same 1-based flag-position test on
                        // pro_State as mode 3.
                        if (strq_attribute != string.Empty && strq_attribute != null)
                        {
                            strq_attribute = ChangeHope.Common.StringHelper.InputTexts(strq_attribute);
                            if (ValidateHelper.IsNumber(strq_attribute))
                            {
                                sqlWhere = sqlWhere + " and Substring(pro_State, " + strq_attribute + ", 1) = 1";
                            }
                        }
                        #endregion

                        #region 简介
                        // The synopsis search matches pro_Synopsis only, with single quotes
                        // doubled.
                        string strq_procontent = PageRequest.GetQueryString("q_procontent");
                        if (strq_procontent != string.Empty && strq_procontent != null)
                        {
                            strq_procontent = ChangeHope.Common.StringHelper.InputTexts(strq_procontent);
                            if (!string.IsNullOrEmpty(strq_procontent))
                            {
                                sqlWhere = sqlWhere + " and pro_Synopsis like '%" + strq_procontent.Replace("'", "''") + "%'";
                            }
                        }
                        #endregion

                        //搜索货号
                        #region 搜索货号
                        string strq_prono = PageRequest.GetQueryString("q_prono");
                        // The product number must match exactly, not as a substring, with single
                        // quotes doubled.
                        if (strq_prono != string.Empty && strq_prono != null)
                        {
                            strq_prono = ChangeHope.Common.StringHelper.InputTexts(strq_prono);
                            if (!string.IsNullOrEmpty(strq_prono))
                            {
                                sqlWhere = sqlWhere + " and pro_NO = '" + strq_prono.Replace("'", "''") + "'";
                            }
                        }
                        #endregion

                        break;

                    //商品比较
                    case "5":
                        // Mode 5 collects up to three product ids for comparison.
                        string s1 = System.Web.HttpContext.Current.Request.QueryString["s1"];
                        string s2 = System.Web.HttpContext.Current.Request.QueryString["s2"];
                        string s3 = System.Web.HttpContext.Current.Request.QueryString["s3"];
                        // s4 accumulates the accepted ids as a comma-separated list. They are
                        // appended in the order s1, s3, s2, so s1=4, s2=9 and s3=7 give "4,7,9",
                        // and any id that fails IsNumber is dropped.
                        string s4 = string.Empty;
                        //商品一
                        if (s1 != string.Empty && s1 != null)
                        {
                            s1 = ChangeHope.Common.StringHelper.InputTexts(s1);
                            if (!string.IsNullOrEmpty(s1) && ValidateHelper.IsNumber(s1))
                            {
                                if (!string.IsNullOrEmpty(s4))
                                {
                                    s4 = s4 + "," + s1;
                                }
                                else
                                {
                                    s4 = s1;
                                }
                            }
                        }
                        //商品三
                        if (s3 != string.Empty && s3 != null)
                        {
                            s3 = ChangeHope.Common.StringHelper.InputTexts(s3);
                            if (!string.IsNullOrEmpty(s3) && ValidateHelper.IsNumber(s3))
                            {
                                if (!string.IsNullOrEmpty(s4))
                                {
                                    s4 = s4 + "," + s3;
                                }
                                else
                                {
                                    s4 = s3;
                                }
                            }
                        }
                        //商品二
                        if (s2 != string.Empty && s2 != null)
                        {
                            s2 = ChangeHope.Common.StringHelper.InputTexts(s2);
                            if (!string.IsNullOrEmpty(s2) && ValidateHelper.IsNumber(s2))
                            {
                                if (!string.IsNullOrEmpty(s4))
                                {
                                    s4 = s4 + "," + s2;
                                }
                                else
                                {
                                    s4 = s2;
                                }
                            }
                        }
                        // The IN filter is added only if at least one id survived; with none, mode
                        // 5 puts no id restriction on the list.
                        if (!string.IsNullOrEmpty(s4))
                        {
                            sqlWhere = sqlWhere + " and Pro_ID in (" + s4 + ")";
                        }
                        break;
                    //分类信息
                    case "6":
                        // Mode 6 takes the category from the tag's own YX:ProductClassId
                        // parameter, not from the query string, and expands it through CodStr.
                        if (ValidateHelper.IsNumber(xmlParentPageName))
                        {
                            sqlWhere = sqlWhere + " and cid in (" + PelneLor.Common.Common.CodStr(xmlParentPageName) + ")";
                        }
                        break;
                }
            }
            #endregion
            #region 隐形参数：根据个人中心查询用户的产品信息
            // With YX:IsStoreLabel="1", a numeric UserId in the query string limits the list to
            // products whose publisher type is 1 and whose publisher id is that user.
            if (xmlIsStoreLabel == "1")
            {
                string strUserId = PageRequest.GetQueryString("UserId");
                if (!string.IsNullOrEmpty(strUserId) && ValidateHelper.IsNumber(strUserId))
                {
                    sqlWhere = sqlWhere + " and pro_PutoutType=1 and pro_PutoutID=" + strUserId;
                }
            }
            #endregion
            #region 隐形参数：根据搜索分类属性查询
            // q_property holds comma-separated key_value pairs, and each pair adds its own LIKE,
            // so every pair must be present in pro_Property.
            string strProperty = PageRequest.GetQueryString("q_property");
            if (strProperty != "")
            {
                //为属性分段集合赋值
                string[] strAttributeArry = strProperty.Split(',');
                string whereStrProperty = "";
                foreach (string attributeValue in strAttributeArry)
                {
                    // The key is the text before the first underscore and the value is everything
                    // after it, so "size_X_L" gives key "size" and value "X_L". A pair with no
                    // underscore makes IndexOf return -1, and Substring(0, -1) throws
                    // ArgumentOutOfRangeException.
                    string key = attributeValue.Substring(0, attributeValue.IndexOf("_"));
                    string value = attributeValue.Substring(attributeValue.IndexOf("_") + 1, attributeValue.Length - attributeValue.IndexOf("_") - 1);
                    // Both parts have their single quotes doubled and are wrapped in the va_space
                    // and gro_space markers, so "color_red" requires pro_Property to contain
                    // "colorva_space", then "red", then "gro_space", in that order.
                    whereStrProperty = whereStrProperty + " and pro_Property like '%" + key.Replace("'", "''") + "va_space%" + value.Replace("'", "''") + "%gro_space'";
                }
                sqlWhere = sqlWhere + whereStrProperty;
            }
            #endregion

            #region 隐形参数：根据搜索品牌查询
            // This brand filter applies in every display mode; with mode 2 or a search brand it
            // can add a second pro_BrandID condition.
            string strbrand = PageRequest.GetQueryString("q_productbrand");
            //查询分类
            if (!string.IsNullOrEmpty(strbrand) && ValidateHelper.IsNumber(strbrand))
            {
                sqlWhere = sqlWhere + " and pro_BrandID=" + strbrand;
            }
            #endregion
            //显示产品状态
            #region 显示状态(橱窗，推荐，热卖等)和首页调用

            if (!String.IsNullOrEmpty(xmlShowState))
            {
                // ShowState is a 1-based position in Pro_State; "0" or a non-numeric value adds no
                // state filter, while "2" requires the second character to be 1.
                if (ChangeHope.Common.ValidateHelper.IsNumber(xmlShowState))
                {
                    if (xmlShowState != "0")
                    {
                        sqlWhere = sqlWhere + " and Substring(Pro_State," + xmlShowState + ",1)=1";
                    }
                }
            }
            #endregion
            #region 根据参数Showhome判定是否在首页显示
            if (!string.IsNullOrEmpty(xmlShowhome) && ChangeHope.Common.ValidateHelper.IsNumber(xmlShowhome))
            {
                // The home-page filter tests the 11th character of Pro_State. It applies only when
                // Showhome is "1", and it is skipped when ShowState is exactly "0".
                if (xmlShowState != "0" && xmlShowhome == "1")
                {
                    sqlWhere = sqlWhere + " and Substring(Pro_State,11,1)=" + xmlShowhome;
                }
            }

            #endregion

            #region 根据区域查询
            //根据区域查询商品
            if (!string.IsNullOrEmpty(PelneLor.Common.Common.ProvinceStr("pro_Area")))
            {
                // ProvinceStr builds an area condition on pro_Area, and it is called twice: once
                // to test for an empty result and once to append it.
                sqlWhere = sqlWhere + " and " + PelneLor.Common.Common.ProvinceStr("pro_Area");
            }

            #endregion
            //指定显示的限制
            #region 指定显示的标识
            if (!string.IsNullOrEmpty(xmlShowIdentifier) && ChangeHope.Common.ValidateHelper.IsNumber(xmlShowIdentifier))
            {
                // ShowIdentifier is a 1-based position in Pro_Designation; for example "5"
                // requires the fifth character to be 1.
                sqlWhere = sqlWhere + " and Substring(Pro_Designation," + xmlShowIdentifier + ",1)=1";

                // Identifiers 3, 5 and 7 also require the product to have a row in the matching
                // group-buy, auction or card table. The same three values turn on the extra
                // placeholder blocks in the row loop.
                switch (xmlShowIdentifier)
                {
                    case "3":
                        sqlWhere += " and pro_ID in (SELECT [productid] FROM [yxs_productintegratepurchase])";
                        break;
                    case "5":
                        sqlWhere += " and pro_ID in (SELECT [productid] FROM [yxs_productauction])";
                        break;
                    case "7":
                        sqlWhere += " and pro_ID in (SELECT [productid] FROM [yxs_ordercard])";
                        break;
                }
            }

            #endregion
            //产品上架时间
            #region >>指定产品上架时间 2009.4.9

            sqlWhere += " and getdate()>=pro_AutoUp  and getdate()<pro_AutoDown";//增加上架时间限制

            #endregion

            //排序条件
            #region 排序条件
            switch (xmlSpecialModule)
            {
                //热销
                case "1":
                    // Special module "1" sorts by sales count descending, and the check below
                    // makes it override any CompositorType setting.
                    sql = " [order by] pro_SaleNum desc";
                    break;
            }
            // Custom sorting needs a CompositorType. If neither branch below sets sql, for example
            // with a type other than "0" or "1", an empty sort string is passed to GetList.
            if (xmlSpecialModule != "1" && !string.IsNullOrEmpty(xmlCompositorType))
            {
                //自定义排序
                string strSortField = "";
                //如果是联合编排
                if (HttpContext.Current.Request["Link"] != null && Regex.IsMatch(HttpContext.Current.Request["Link"].ToString(), "^\\w+$"))
                {
                    // A Link request value made only of word characters, checked by the ^\w+$
                    // pattern, takes priority over the tag's CompositorField as the sort column.
                    strSortField = HttpContext.Current.Request["Link"].ToString();
                }
                else
                {
                    if (!string.IsNullOrEmpty(xmlCompositorField))
                    {
                        strSortField = xmlCompositorField;
                    }
                }
                //运营商后台给前台传递的排序条件
                if (System.Web.HttpContext.Current.Request.QueryString["q_Sort"] != null && System.Web.HttpContext.Current.Request.QueryString["q_Sort"] != string.Empty && Regex.IsMatch(System.Web.HttpContext.Current.Request.QueryString["q_Sort"], "^\\w+$"))
                {
                    // A word-only q_Sort query value overrides both Link and CompositorField.
                    // CompositorType still chooses the direction, so q_Sort=pro_ID with type "1"
                    // gives " [order by] pro_ID Desc".
                    string SortField = ChangeHope.Common.StringHelper.InputTexts(System.Web.HttpContext.Current.Request.QueryString["q_Sort"].ToString());

                    // "0" means ascending and "1" means descending; any other type leaves sql
                    // unchanged.
                    if (xmlCompositorType == "0")
                    {
                        sql = " [order by] " + SortField + " asc";
                    }
                    else if (xmlCompositorType == "1")
                    {
                        sql = " [order by] " + SortField + " Desc";
                    }
                }
                else
                {
                    // Without q_Sort, the column from Link or CompositorField is used, with the
                    // same rule: "0" ascending, "1" descending.
                    if (xmlCompositorType == "0")
                    {
                        sql = " [order by] " + strSortField + " asc";
                    }
                    else if (xmlCompositorType == "1")
                    {
                        sql = " [order by] " + strSortField + " desc";
                    }
                }
            }
            #endregion

            #region 人性化默认处理
            // Missing or non-numeric row and column counts fall back to 1, so the Convert.ToInt32
            // calls below always get numeric text.
            if (string.IsNullOrEmpty(xmlShowRows) || !ChangeHope.Common.ValidateHelper.IsNumber(xmlShowRows))
            {
                xmlShowRows = "1";
            }
            if (string.IsNullOrEmpty(xmlShowColumns) || !ChangeHope.Common.ValidateHelper.IsNumber(xmlShowColumns))
            {
                xmlShowColumns = "1";
            }
            #endregion

            #region 列表方式, 摸表方式产品排列

            //取得行列总个数
            int temp = Convert.ToInt32(xmlShowRows) * Convert.ToInt32(xmlShowColumns);

            // The product of rows and columns is the row count passed to GetList, for example 3
            // rows × 4 columns = 12, along with the sort string and the where clause built above.
            PelneLor.BLL.Product.ProductInfo bll = new PelneLor.BLL.Product.ProductInfo();
            //产品获取到的结果集DataBypage对象
            ChangeHope.DataBase.DataByPage result = bll.GetList(sql, temp, sqlWhere);
            //循环标记
            int i = 0;

            // With no reader nothing is rendered, but the pagination toolbar below can still be
            // appended and the result is still disposed.
            if (result.DataReader != null)
            {
                //获取URL参数值对象
                SysParameter p = new SysParameter();
                //获取标签里自定义的产品信息
                if (!String.IsNullOrEmpty(TagContent))
                {
                    // The lazy pattern finds each {# ... #} block, and [\s\S] lets a block span
                    // several lines.
                    string tt = "\\{\\#[\\s\\S]*?\\#\\}";

                    string source = TagContent;
                    //根据标签定义好的格式替换模板中的数据
                    MatchCollection mc = Regex.Matches(source, tt);
                    //子循环字串String变量
                    string tt2 = "";
                    //子循环字串StringBuilder变量
                    string flagString = "";
                    // Only the last block survives this loop: tt2 and flagString end up holding
                    // the last match's full text and its inner text, and any earlier blocks stay
                    // in TagContent unchanged.
                    foreach (Match mh in mc)
                    {
                        tt2 = mh.ToString();
                        // The inner text lies between "{#" and "#}"; for example
                        // "{#<li>[#Product_Name]</li>#}" gives "<li>[#Product_Name]</li>".
                        int index = tt2.ToString().IndexOf("{#") + 2;
                        int lastindex = tt2.ToString().IndexOf("#}");
                        if (tt2.ToString().Substring(index, lastindex - index).ToString() != null)
                        {
                            flagString = tt2.ToString().Substring(index, lastindex - index);
                        }
                    }
                    //子循环字串StringBuilder对象
                    StringBuilder sb2 = new StringBuilder();

                    // Each row is rendered into sb2 from a fresh copy of the row template, and i
                    // counts rows, starting at 1, for the column layout.
                    while (result.DataReader.Read())
                    {
                        string tagStrg = string.Empty;
                        //销售价格
                        double pro_ShopPrice;
                        //会员等级比例
                        string pro_RatingDiscount;
                        //产品商品规格
                        string specXN;
                        //产品库存
                        int ProductStock;

                        // With a {# #} block, only its inner text repeats per row; without one,
                        // the whole tag content repeats for every row.
                        if (flagString != "")
                        {
                            tagStrg = flagString;
                        }
                        else
                        {
                            tagStrg = TagContent;
                        }
                        i++;
                        // The database price, member-discount text and stock are the defaults, and
                        // a product with specifications replaces them below.
                        pro_ShopPrice = Convert.ToDouble(result.DataReader["pro_ShopPrice"].ToString());
                        pro_RatingDiscount = result.DataReader["pro_RatingDiscount"].ToString();
                        specXN = "";
                        ProductStock = Convert.ToInt32(result.DataReader["pro_Stock"].ToString());
                        // For a product with specifications, the first entry from GetSpecification
                        // supplies the sale price, member price, specification text and stock. The
                        // specification text later goes into the name tooltip and the cart link.
                        if (!string.IsNullOrEmpty(result.DataReader["pro_Specifications"].ToString()))
                        {
                            ProductSpecification specBll = new ProductSpecification();
                            List<PelneLor.Model.Product.ProductSpecification> specList = specBll.GetSpecification(Convert.ToInt32(result.DataReader["pro_ID"].ToString()));
                            if (specList.Count > 0)
                            {
                                pro_ShopPrice = Convert.ToDouble(specList[0].SalePrice);
                                pro_RatingDiscount = specList[0].MemberPrice;
                                specXN = specList[0].Specifications;
                                ProductStock = specList[0].ProductStock;
                            }
                        }
                        //判断会员是否是登录状态，如果是根据会员的等级判断价格并返回
                        if (HttpContext.Current.Session["MemberID"] != null && !string.IsNullOrEmpty(pro_RatingDiscount.Trim()))
                        {
                            // A logged-in member with a non-blank discount value gets the price
                            // from DiscountedPrice. This runs after the specification override, so
                            // the discount is based on the specification price when there is one.
                            pro_ShopPrice = PelneLor.Common.ProductInfo.DiscountedPrice(int.Parse(HttpContext.Current.Session["MemberID"].ToString()), pro_ShopPrice, pro_RatingDiscount);
                        }
                        //显示简要简介长度
                        int mainData = 30;

                        //产品摸要的长度
                        int showname = 10;

                        // The synopsis is cut to 30 characters and the name to 10 unless the tag
                        // gives numeric ContentCharacter or NameCharacter values.
                        if (!string.IsNullOrEmpty(xmlContentCharacter) && ChangeHope.Common.ValidateHelper.IsNumber(xmlContentCharacter))
                        {
                            mainData = Convert.ToInt32(xmlContentCharacter);
                        }
                        if (!string.IsNullOrEmpty(xmlNameCharacter) && ChangeHope.Common.ValidateHelper.IsNumber(xmlNameCharacter))
                        {
                            showname = Convert.ToInt32(xmlNameCharacter);
                        }

                        //为忽略设定空值初始值
                        string whetherOmit = "...";
                        // Only the exact text "False" removes the "..." suffix added to cut text;
                        // any other value, including empty, keeps it.
                        if (xmlWhetherOmit == "False")
                        {
                            whetherOmit = "";
                        }
                        //<YX:ProductList ></YX:ProductList>标签商品名称字符替换，按标题字符数截取
                        if (tagStrg.Contains("[#Product_Name]"))
                        {
                            string strProSpec = "";
                            if (specXN != "")
                            {
                                strProSpec = "&nbsp;&nbsp;" + specXN;
                            }
                            // The title attribute holds the full HTML-encoded name plus two
                            // non-breaking spaces and the specification text, while the visible
                            // text is the name cut to showname characters with the omit suffix,
                            // then encoded.
                            tagStrg = tagStrg.Replace("[#Product_Name]", "<span title=\"" + HttpUtility.HtmlEncode(result.DataReader["pro_Name"].ToString()) + strProSpec + "\">" + HttpUtility.HtmlEncode(StringHelper.SubStringAndAppend(result.DataReader["pro_Name"].ToString(), showname, whetherOmit)) + "</span>");
                        }
                        //<YX:ProductList ></YX:ProductList>标签产品货号字符替换
                        if (tagStrg.Contains("[#Product_No]"))
                        {
                            // The product number and the fields below are inserted as raw database
                            // text, unlike the name, which is HTML-encoded.
                            tagStrg = tagStrg.Replace("[#Product_No]", result.DataReader["pro_NO"].ToString());
                        }
                        //<YX:ProductList ></YX:ProductList>标签产品关键字字符替换
                        if (tagStrg.Contains("[#Product_Key]"))
                        {
                            if (result.DataReader["pro_KeyWord"].ToString() != null)
                            {
                                tagStrg = tagStrg.Replace("[#Product_Key]", result.DataReader["pro_KeyWord"].ToString());
                            }
                            else
                            {
                                tagStrg = tagStrg.Replace("[#Product_Key]", "");
                            }
                        }
                        //<YX:ProductList ></YX:ProductList>标签产品下架时间字符替换
                        if (tagStrg.Contains("[#Product_PickDownTime]"))
                        {
                            if (result.DataReader["pro_AutoDown"].ToString() != null)
                            {
                                tagStrg = tagStrg.Replace("[#Product_PickDownTime]", result.DataReader["pro_AutoDown"].ToString());
                            }
                            else
                            {
                                tagStrg = tagStrg.Replace("[#Product_PickDownTime]", "");
                            }
                        }

                        //<YX:ProductList ></YX:ProductList>标签产品计量单位字符替换
                        if (tagStrg.Contains("[#Product_MeasureUnit]"))
                        {
                            // A unit stored as "0" is treated as no unit and prints nothing.
                            if (result.DataReader["pro_Unit"].ToString() != null && result.DataReader["pro_Unit"].ToString()!="0")
                            {
                                tagStrg = tagStrg.Replace("[#Product_MeasureUnit]", result.DataReader["pro_Unit"].ToString());
                            }
                            else
                            {
                                tagStrg = tagStrg.Replace("[#Product_MeasureUnit]", "");
                            }
                        }
                        //<YX:ProductList ></YX:ProductList>标签产品摘要介绍字符替换
                        if (tagStrg.Contains("[#Product_Introduction]"))
                        {
                            // The synopsis is cut to mainData characters with the omit suffix; a
                            // null result from SubStringAndAppend becomes an empty string.
                            if (result.DataReader["pro_Synopsis"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_Introduction]", StringHelper.SubStringAndAppend(result.DataReader["pro_Synopsis"].ToString(), mainData, whetherOmit) == null ? "" : StringHelper.SubStringAndAppend(result.DataReader["pro_Synopsis"].ToString(), mainData, whetherOmit));
                            else
                                tagStrg = tagStrg.Replace("[#Product_Introduction]", "");
                        }
                        //<YX:ProductList ></YX:ProductList>标签促销价格字符替换
                        if (tagStrg.Contains("[#Product_ShopPrice]"))
                        {
                            // The shown price is the computed pro_ShopPrice, after specification
                            // and member discount, formatted to two decimals, so 99.5 prints as
                            // "99.50".
                            if (result.DataReader["pro_ShopPrice"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_ShopPrice]", pro_ShopPrice.ToString("f2"));
                            else
                                tagStrg = tagStrg.Replace("[#Product_ShopPrice]", "0");
                        }
                        //<YX:ProductList ></YX:ProductList>标签市场价格字符替换
                        if (tagStrg.Contains("[#Product_MarketPrice]"))
                        {
                            if (result.DataReader["pro_MarketPrice"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_MarketPrice]", result.DataReader["pro_MarketPrice"].ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_MarketPrice]", "");
                        }

                        //<YX:ProductList ></YX:ProductList>标签为价格差价替换
                        if (tagStrg.Contains("[#Product_Spread]"))
                        {
                            // The difference is market price minus the final computed price; for
                            // example a market price of 120 and a price of 99.5 print "20.50".
                            double spread = Convert.ToDouble(result.DataReader["pro_MarketPrice"].ToString());
                            tagStrg = tagStrg.Replace("[#Product_Spread]", (spread - pro_ShopPrice).ToString("f2"));
                        }

                        //<YX:ProductList ></YX:ProductList>标签缩略图片字符替换
                        if (tagStrg.Contains("[#Product_Thumbnails]"))//商品缩略图地址
                        {
                            // Image paths are prefixed with DummyPaht. An empty thumbnail or
                            // big-image field falls back to images/NaughtImages.gif under the same
                            // prefix.
                            if (result.DataReader["pro_Thumbnail"].ToString() != null && result.DataReader["pro_Thumbnail"].ToString() != "")
                                tagStrg = tagStrg.Replace("[#Product_Thumbnails]", p.DummyPaht + result.DataReader["pro_Thumbnail"].ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_Thumbnails]", p.DummyPaht + "images/NaughtImages.gif");
                        }

                        //<YX:ProductList ></YX:ProductList>标签大图片字符替换
                        if (tagStrg.Contains("[#Product_Bigmap]"))//商品大图地址
                        {
                            if (result.DataReader["pro_Images"].ToString() != null && result.DataReader["pro_Images"].ToString() != "")
                                tagStrg = tagStrg.Replace("[#Product_Bigmap]", p.DummyPaht + result.DataReader["pro_Images"].ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_Bigmap]", p.DummyPaht + "images/NaughtImages.gif");
                        }


                        //<YX:ProductList ></YX:ProductList>标签商品重量替换
                        if (tagStrg.Contains("[#Product_Weight]"))
                        {
                            if (result.DataReader["pro_Weight"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_Weight]", result.DataReader["pro_Weight"].ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_Weight]", "");
                            //<YX:ProductList ></YX:ProductList>标签商品重量单位替换
                            if (tagStrg.Contains("[#Product_Units]"))
                            {
                                // The weight-unit placeholder is replaced only inside the weight
                                // block, so it is filled only when the template also has
                                // [#Product_Weight]. A stored "1" gives the kilogram text and any
                                // other value the gram text.
                                if (result.DataReader["pro_WeightUnit"].ToString() != null)
                                {
                                    string Product_WeightUnit = result.DataReader["pro_WeightUnit"].ToString() == "1" ? "千克" : "克";
                                    tagStrg = tagStrg.Replace("[#Product_Units]", Product_WeightUnit);
                                }
                                else
                                    tagStrg = tagStrg.Replace("[#Product_Units]", "");
                            }
                        }

                        //<YX:ProductList ></YX:ProductList>标签商品库存替换
                        if (tagStrg.Contains("[#Product_Stock]"))
                        {
                            if (result.DataReader["pro_Stock"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_Stock]", ProductStock.ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_Stock]", "");
                        }
                        //<YX:ProductList ></YX:ProductList>标签商品上架次数替换
                        if (tagStrg.Contains("[#Product_ShelvesCount]"))
                        {
                            if (result.DataReader["pro_AuditCount"].ToString() != null)
                                tagStrg = tagStrg.Replace("[#Product_ShelvesCount]", result.DataReader["pro_AuditCount"].ToString());
                            else
                                tagStrg = tagStrg.Replace("[#Product_ShelvesCount]", "");
                        }
                        //<YX:ProductList ></YX:ProductList>标签商品购买方式替换
                        string strpro_SaleType = "";
                        // Sale type "1", "2" or "3" maps to its label text; any other value leaves
                        // the placeholder empty.
                        if (result.DataReader["pro_SaleType"].ToString() == "1")
                            strpro_SaleType = "现金购买";
                        else if (result.DataReader["pro_SaleType"].ToString() == "2")
                            strpro_SaleType = "积分购买";
                        else if (result.DataReader["pro_SaleType"].ToString() == "3")
                            strpro_SaleType = "现金或积分均可";
                        if (tagStrg.Contains("[#Product_SellWay]"))
                        {
                            tagStrg = tagStrg.Replace("[#Product_SellWay]", strpro_SaleType);
                        }

                        // The card placeholders are filled only when ShowIdentifier is "7", which
                        // also limited the query to products in the card table.
                        if (xmlShowIdentifier == "7")
                        {
                            //获取点卡详细信息 Product_OrderCard_Inserted
                            PelneLor.BLL.OrderCard.OrderCardInfo proOrderCardBll = new PelneLor.BLL.OrderCard.OrderCardInfo();
                            // Card details are looked up by pro_ID. When no model is found, every
                            // card placeholder is replaced with an empty string.
                            PelneLor.Model.OrderCard.OrderCardInfo proOrderCardModel = proOrderCardBll.GetModelID(Convert.ToInt32(result.DataReader["pro_ID"].ToString()));
                            string FaceValue = string.Empty;
                            string Price = string.Empty;
                            string point = string.Empty;
                            string unit = string.Empty;
                            string ExpirationDate = string.Empty;
                            string BusinessAgent = string.Empty;
                            if (proOrderCardModel != null)
                            {
                                FaceValue = proOrderCardModel.FaceValue.ToString();
                                Price = proOrderCardModel.Price.ToString();
                                point = proOrderCardModel.Point;
                                unit = proOrderCardModel.Unit;
                                ExpirationDate = proOrderCardModel.ExpirationDate.ToString();
                                BusinessAgent = proOrderCardModel.BusinessAgent;
                            }

                            if (tagStrg.Contains("[#card_FaceValue]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_FaceValue]", FaceValue);
                            }
                            if (tagStrg.Contains("[#card_Price]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_Price]", Price);
                            }
                            if (tagStrg.Contains("[#card_Point]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_Point]", point);
                            }
                            if (tagStrg.Contains("[#card_Unit]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_Unit]", unit);
                            }
                            if (tagStrg.Contains("[#card_ExpirationDate]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_ExpirationDate]", ExpirationDate);
                            }
                            if (tagStrg.Contains("[#card_BusinessAgent]"))
                            {
                                tagStrg = tagStrg.Replace("[#card_BusinessAgent]", BusinessAgent);
                            }
                            proOrderCardModel = null;
                        }


                        //<YX:ProductList ></YX:ProductList>标签团购信息替换
                        if (xmlShowIdentifier == "3")
                        {
                            //获取团购详细信息
                            PelneLor.BLL.Product.Product_IntegratePurchas Product_IntegratePurchaseBll = new PelneLor.BLL.Product.Product_IntegratePurchas();
                            // Group-buy details are looked up by pro_ID. Without a model, every
                            // group-buy placeholder becomes empty.
                            PelneLor.Model.Product.Product_IntegratePurchas module = Product_IntegratePurchaseBll.GetModelProductID(Convert.ToInt32(result.DataReader["pro_ID"].ToString()));
                            string GroupBuy_StartTime = string.Empty;
                            string GroupBuy_EndTime = string.Empty;
                            string GroupBuy_Deposit = string.Empty;
                            string GroupBuy_BuyCount = string.Empty;
                            string GroupBuy_DonateIntegral = string.Empty;
                            string GroupBuy_PriceLevel = string.Empty;
                            string GroupBuy_Description = string.Empty;
                            if (module != null)
                            {
                                GroupBuy_StartTime = module.StartTime.ToString();
                                GroupBuy_EndTime = module.EndTime.ToString();
                                GroupBuy_Deposit = module.Deposit.ToString();
                                GroupBuy_BuyCount = module.Count.ToString();
                                GroupBuy_DonateIntegral = module.DonateIntegral.ToString();
                                //团购价格阶梯
                                //团购数量阶梯
                                string[] ladderCounts = module.LadderCount.Split(',');
                                string[] ladderPrice = module.LadderPrice.Split(',');
                                string proUnit = "";
                                if (result.DataReader["pro_Unit"].ToString() != "0")
                                {
                                    proUnit = result.DataReader["pro_Unit"].ToString();
                                }
                                // Counts and prices are paired by index, so LadderPrice needs at
                                // least as many comma-separated entries as LadderCount, or
                                // indexing throws. For example "10,20" and "90,80" with unit X
                                // give two lines: count 10X at price 90, then 20X at 80, each
                                // ending with <br>.
                                for (int n = 0; n < ladderCounts.Length; n++)
                                {
                                    GroupBuy_PriceLevel = GroupBuy_PriceLevel + "团购数量达到：" + ladderCounts[n] + proUnit + "，享受价格为：" + ladderPrice[n] + "<br>";
                                }
                                GroupBuy_Description = module.Description;
                            }
                            if (tagStrg.Contains("[#GroupBuy_StartTime]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_StartTime]", GroupBuy_StartTime);
                            }
                            if (tagStrg.Contains("[#GroupBuy_EndTime]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_EndTime]", GroupBuy_EndTime);
                            }
                            if (tagStrg.Contains("[#GroupBuy_Deposit]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_Deposit]", GroupBuy_Deposit);
                            }
                            if (tagStrg.Contains("[#GroupBuy_BuyCount]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_BuyCount]", GroupBuy_BuyCount);
                            }
                            if (tagStrg.Contains("[#GroupBuy_DonateIntegral]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_DonateIntegral]", GroupBuy_DonateIntegral);
                            }
                            if (tagStrg.Contains("[#GroupBuy_PriceLevel]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_PriceLevel]", GroupBuy_PriceLevel);
                            }
                            if (tagStrg.Contains("[#GroupBuy_Description]"))
                            {
                                tagStrg = tagStrg.Replace("[#GroupBuy_Description]", GroupBuy_Description);
                            }
                        }
                        //<YX:ProductList ></YX:ProductList>标签拍卖信息替换
                        if (xmlShowIdentifier == "5")
                        {
                            //获取拍卖详细信息
                            PelneLor.BLL.Product.ProductAuction productAuctionBll = new PelneLor.BLL.Product.ProductAuction();
                            // Auction details are looked up by pro_ID for ShowIdentifier "5";
                            // without a model, every auction placeholder is replaced with an empty
                            // string.
                            PelneLor.Model.Product.ProductAuction module = productAuctionBll.GetModelProductID(Convert.ToInt32(result.DataReader["pro_ID"].ToString()));
                            string Auction_Name = string.Empty;
                            string Auction_StartTime = string.Empty;
                            string Auction_EndTime = string.Empty;
                            string Auction_StartPrice = string.Empty;
                            string Auction_AddLevel = string.Empty;
                            string Auction_Deposit = string.Empty;
                            string Auction_Description = string.Empty;
                            if (module != null)
                            {
                                Auction_Name = module.AuctionName;
                                Auction_StartTime = module.StartTime.ToString();
                                Auction_EndTime = module.EndTime.ToString();
                                Auction_StartPrice = module.Price.ToString();
                                Auction_AddLevel = module.PriceRange.ToString();
                                Auction_Deposit = module.Deposit.ToString();
                                Auction_Description = module.Description;
                            }

                            if (tagStrg.Contains("[#Auction_Name]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_Name]", Auction_Name);
                            }
                            if (tagStrg.Contains("[#Auction_StartTime]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_StartTime]", Auction_StartTime);
                            }
                            if (tagStrg.Contains("[#Auction_EndTime]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_EndTime]", Auction_EndTime);
                            }
                            if (tagStrg.Contains("[#Auction_StartPrice]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_StartPrice]", Auction_StartPrice);
                            }
                            if (tagStrg.Contains("[#Auction_AddLevel]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_AddLevel]", Auction_AddLevel);
                            }
                            if (tagStrg.Contains("[#Auction_Deposit]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_Deposit]", Auction_Deposit);
                            }
                            if (tagStrg.Contains("[#Auction_Description]"))
                            {
                                tagStrg = tagStrg.Replace("[#Auction_Description]", Auction_Description);
                            }
                        }

                        //<YX:ProductList ></YX:ProductList>标签详细页面链接地址链接替换
                        if (tagStrg.Contains("[#Option_Src]"))
                        {
                            // Detail, group-buy and auction links all come from UrlStr, using a
                            // page name, the q_productid parameter and the "product/" folder.
                            string src = PelneLor.Common.Common.UrlStr("productcontent", "q_productid=" + result.DataReader["pro_ID"].ToString(), "product/");
                            tagStrg = tagStrg.Replace("[#Option_Src]", src);
                        }

                        //团购分类链接URL替换
                        if (tagStrg.Contains("[#Option_GroupBuyURL]"))
                        {
                            string src = PelneLor.Common.Common.UrlStr("product_groupbuy_content", "q_productid=" + result.DataReader["pro_ID"].ToString(), "product/");
                            tagStrg = tagStrg.Replace("[#Option_GroupBuyURL]", src);
                        }

                        //拍卖分类链接URL替换
                        if (tagStrg.Contains("[#Option_AuctionURL]"))
                        {
                            string src = PelneLor.Common.Common.UrlStr("product_auction_content", "q_productid=" + result.DataReader["pro_ID"].ToString(), "product/");
                            tagStrg = tagStrg.Replace("[#Option_AuctionURL]", src);
                        }


                        //<YX:ProductList ></YX:ProductList>标签购买替换
                        if (tagStrg.Contains("[#Option_Buy]"))
                        {
                            // When stock is below 1, the buy link points to "#" instead of the
                            // cart. Otherwise the cart URL carries both the product id and the
                            // specification text, joined by ";".
                            if (ProductStock < 1)
                            {
                                tagStrg = tagStrg.Replace("[#Option_Buy]", "<img  src='" + p.DummyPaht + p.WebSiteTemplatePath + "/images/bottomWheelbarrow.gif' /><span style='COLOR: #666666;'><a href=\"#\">购买</a></span>");
                            }
                            else
                            {
                                tagStrg = tagStrg.Replace("[#Option_Buy]", "<img  src='" + p.DummyPaht + p.WebSiteTemplatePath + "/images/bottomWheelbarrow.gif' /><span style='COLOR: #666666;'><a href=\"" + PelneLor.Common.Common.UrlStr("shoppingcart", "q_productid=" + result.DataReader["pro_ID"].ToString() + ";q_proSpecification=" + specXN, "product/") + "\">购买</a></span>");
                            }
                        }
                        //<YX:ProductList ></YX:ProductList>标签收藏替换
                        if (tagStrg.Contains("[#Option_Favorites]"))
                        {
                            // The favorites link uses the "filehandle/" folder instead of
                            // "product/".
                            tagStrg = tagStrg.Replace("[#Option_Favorites]", "<img  src='" + p.DummyPaht + p.WebSiteTemplatePath + "/images/sC.gif' /><span style='COLOR: #666666;'><a href=\"" + PelneLor.Common.Common.UrlStr("collection", "q_productid=" + result.DataReader["pro_ID"].ToString(), "filehandle/") + "\">收藏</a></span>");
                        }
                        //<YX:ProductList ></YX:ProductList>标签比较替换
                        if (tagStrg.Contains("[#Option_Comparison]"))
                        {
                            // The product name passes through EncodeCompareName because it becomes
                            // a quoted string argument in script inside a double-quoted attribute
                            // and a javascript: URL.
                            tagStrg = tagStrg.Replace("[#Option_Comparison]", "<img  src='" + p.DummyPaht + p.WebSiteTemplatePath + "/images/compare1.gif'  id=\"pcheck_131\" onclick=\"addToCompare(this," + result.DataReader["pro_ID"].ToString() + ",'" + EncodeCompareName(result.DataReader["pro_Name"].ToString()) + "')\"/><span style='COLOR: #666666;'><a href=\"javascript:addToCompare(this," + result.DataReader["pro_ID"].ToString() + ",'" + EncodeCompareName(result.DataReader["pro_Name"].ToString()) + "')\"  id=\"pcheck_131\" >比较</a></span>");
                        }



                        //<YX:ProductList ></YX:ProductList>标签图片站点相对目录和模板相对目录字符替换
                        if (tagStrg.Contains("[#DummyPahtAndTemplatePaht]"))
                        {
                            // This placeholder is replaced after the option markup above, so it
                            // expands only where the template itself uses it.
                            tagStrg = tagStrg.Replace("[#DummyPahtAndTemplatePaht]", p.DummyPaht + p.WebSiteTemplatePath);
                        }

                        if (tagStrg.Contains("[#BuyUrl]"))//购买链接地址
                        {
                            // The bare buy URL follows the same stock rule as [#Option_Buy]: "#"
                            // when stock is below 1, otherwise the cart URL with id and
                            // specification.
                            if (ProductStock < 1)
                            {
                                tagStrg = tagStrg.Replace("[#BuyUrl]", "#");
                            }
                            else
                            {
                                tagStrg = tagStrg.Replace("[#BuyUrl]", PelneLor.Common.Common.UrlStr("shoppingcart", "q_productid=" + result.DataReader["pro_ID"].ToString() + ";q_proSpecification=" + specXN, "product/"));
                            }
                        }
                        if (tagStrg.Contains("[#CollectionUrl]"))//收藏夹链接地址
                        {
                            tagStrg = tagStrg.Replace("[#CollectionUrl]", PelneLor.Common.Common.UrlStr("collection", "q_productid=" + result.DataReader["pro_ID"].ToString(), "filehandle/"));
                        }

                        if (tagStrg.Contains("[#ComparisonUrl]"))//商品比较链接地址
                        {
                            tagStrg = tagStrg.Replace("[#ComparisonUrl]", "javascript:addToCompare(this," + result.DataReader["pro_ID"].ToString() + ",'" + EncodeCompareName(result.DataReader["pro_Name"].ToString()) + "')");
                        }
                        //把替换了标识符的标签内容逐条追加在产品显示的sb
                        sb2.Append(tagStrg);

                        // In table layout a row separator follows every row whose number is a
                        // multiple of the column count, and a cell separator follows every other
                        // row. With 2 columns, row 1 is followed by </td><td> and row 2 by
                        // </tr><tr>. The wrapper added at the end supplies only the table element.
                        if (xmlTempletLayout == "1")
                        {
                            // i is the 1-based row number; xmlShowColumns was already defaulted to
                            // numeric text, so the conversion does not fail.
                            if (i % Convert.ToInt32(xmlShowColumns) == 0)
                            {
                                sb2.Append("</tr><tr>");
                            }
                            else
                            {
                                sb2.Append("</td><td>");
                            }
                        }
                    }
                    //子循环字串StringBuilder和子循环数量大于等于1的时候
                    if (flagString != "")
                    {
                        // The last {# #} block is replaced in the full tag content by the rendered
                        // rows, or removed when there were none, so template text around the block
                        // is kept. Without a block, only the rendered rows are output.
                        if (sb2.ToString() != string.Empty)
                        {
                            TagContent = TagContent.Replace(tt2, sb2.ToString());
                        }
                        else
                        {
                            TagContent = TagContent.Replace(tt2, "");
                        }
                        sb.Append(TagContent);
                    }
                    else
                    {
                        sb.Append(sb2.ToString());
                    }
                }
            }
            //判断用户是否设置产品信息自定义查询语句的翻页导航是否被执行
            if (xmlWhetherPagination == "0")
            {
                // Pagination is requested with "0"; the toolbar from GetList is appended after the
                // list even when no reader was returned.
                sb.Append(result.ReceptionToolBar);
            }
            // Disposing the result must come after both the row loop and the toolbar read, since
            // both use it.
            result.Dispose();
            result = null;

            // Layout "1" wraps the output in a full-width table; any other value returns the
            // rendered text as is.
            if (xmlTempletLayout == "1")
            {
                return "<table width='100%'>" + sb.ToString() + "</table>";
            }
            else
                return sb.ToString();
            #endregion
        }

        /// <summary>
        /// 商品名称作为脚本字符串参数输出到属性中
        /// </summary>
        private static string EncodeCompareName(string name)
        {
            // Backslashes are escaped first so that the backslashes added by the later
            // replacements are not doubled again. Quotes and line breaks are escaped for a
            // single-quoted script string. "<" becomes \x3C, and "%" becomes \x25 so that a
            // javascript: URL does not percent-decode the name. HtmlEncode then lets the result
            // sit inside a double-quoted attribute; for example a"b becomes a\"b, then a\&quot;b.
            string js = name.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3C").Replace("%", "\\x25");
            return HttpUtility.HtmlEncode(js);
        }
    }
}
