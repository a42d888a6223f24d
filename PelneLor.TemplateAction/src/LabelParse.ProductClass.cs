/*
 * Renders a list of product categories from a template body. Filters built from the ShowMode
 * parameter and the query string select the top-level categories, and each one is written out with
 * its name, product count and link. An optional {#...#} block inside the body is repeated for the
 * child categories of each top-level row when Showlevel is "2". Filter fragments are collected
 * into one condition string and passed, with an optional sort clause, to Productclass.GetList,
 * whose reader is read through once and then disposed.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using PelneLor.BLL.Product;
using PelneLor.Model.Product;
using PelneLor.Common;
using PelneLor.Web;
using ChangeHope.DataBase;
using ChangeHope.Common;
using PelneLor.Model.Order;
using System.Data;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 商品分类(productclass)
    /// </summary>
    public partial class LabelParse
    {
        #region 商品分类(成功)(productclass)
        /// <summary>
        /// 商品分类
        /// </summary>
        /// <returns></returns>
        public string ProductClass()
        {
            string ReParam = Label_Inserted;//得到[YX:Loop]和[/YX:Loop]中的参数
            string getShowMode = GetParamValue("YX:ShowMode");//展示模式
            string getShowType = GetParamValue("YX:ShowType");//是否推荐显示分类(0:(当ShowMode为1时)|(0:全部,为1时为仅显示推荐,为NULL时为仅显示推荐))
            string getShowlevel = GetParamValue("YX:Showlevel");//显示二级分类级别(0:只显示顶级分类,1:只显示二级分类)
            string getCompositorType = GetParamValue("YX:CompositorType");//是否有规则地排序分类(0:按升序排,1:按降序排,2:按照随机排序)
            string getCompositorField = GetParamValue("YX:CompositorField");//根据什么字段排序分类(这些字段为productclass表里的对象)
            string getStairShowRows = GetParamValue("YX:StairShowRows");//顶级分类显示行数
            // Numeric settings fall back to defaults when missing or not numeric. With the
            // defaults, 4 rows by 1 column give 4 top-level categories, and 4 by 4 give 16 child
            // categories.
            int StairShowRows = 4;
            if (ValidateHelper.IsNumber(getStairShowRows))
            {
                StairShowRows = Convert.ToInt32(getStairShowRows);
            }
            string getStairShowColumns = GetParamValue("YX:StairShowColumns");//顶级分类显示列数
            int StairShowColumns = 1;
            if (ValidateHelper.IsNumber(getStairShowColumns))
            {
                StairShowColumns = Convert.ToInt32(getStairShowColumns);
            }
            string getTowShowRows = GetParamValue("YX:TowShowRows");//二级分类显示行数
            int TowShowRows = 4;
            if (ValidateHelper.IsNumber(getTowShowRows))
            {
                TowShowRows = Convert.ToInt32(getTowShowRows);
            }
            string getTowShowColumns = GetParamValue("YX:TowShowColumns");//二级分类显示列数
            int TowShowColumns = 4;
            if (ValidateHelper.IsNumber(getTowShowColumns))
            {
                TowShowColumns = Convert.ToInt32(getTowShowColumns);
            }
            string getStairCharacter = GetParamValue("YX:StairCharacter");//顶级分类字数
            // StairCharacter and TowCharacter set how many characters of a top-level or child name
            // are kept.
            int StairCharacter = 4;
            if (ValidateHelper.IsNumber(getStairCharacter))
            {
                StairCharacter = Convert.ToInt32(getStairCharacter);
            }
            string getTowCharacter = GetParamValue("YX:TowCharacter");//二级分类字数
            int TowCharacter = 4;
            if (ValidateHelper.IsNumber(getTowCharacter))
            {
                TowCharacter = Convert.ToInt32(getTowCharacter);
            }
            string getWhetherOmit = GetParamValue("YX:WhetherOmit");//是否忽略后面字符(true:忽略,false:不忽略)
            string getTempletLayout = GetParamValue("YX:TempletLayout");//分类模板布局(0:(当ShowMode为1时)1:(当ShowMode为2时)不推荐)
            string sqlOrder = "";
            StringBuilder sbReparam = new StringBuilder();
            // Each filter below is appended as a fragment starting with "and", so any number of
            // fragments chain onto this string.
            string blurProduct = " ";//条件
            PelneLor.BLL.Product.Productclass prClass = new PelneLor.BLL.Product.Productclass();
            // An unknown or missing mode adds no category filter.
            if (!string.IsNullOrEmpty(getShowMode))
            {
                switch (getShowMode)
                {
                    case "NoneLimit"://不带URL参数 (获取所有)
                        // Selects only categories whose fatherid is 0, that is the top level.
                        blurProduct += " and fatherid=0 ";
                        break;
                    case "Parameter"://带URL参数 (分类ID)
                        // q_cid is used only when it is numeric; otherwise this mode adds no
                        // filter.
                        string getClassId = StringHelper.InputTexts(HttpContext.Current.Request.QueryString["q_cid"]);//从URL中获取参数分类ID
                        if (!string.IsNullOrEmpty(getClassId))
                        {
                            if (ValidateHelper.IsNumber(getClassId))
                            {
                                blurProduct += " and fatherid=" + getClassId;
                            }
                        }
                        break;
                    case "SisterParameter"://显示当前分类的同级
                        string StrClassId = StringHelper.InputTexts(HttpContext.Current.Request.QueryString["q_cid"]);
                        if (!string.IsNullOrEmpty(StrClassId))
                        {
                            if (ValidateHelper.IsNumber(StrClassId))
                            {
                                //取同级分类
                                PelneLor.Model.Product.Productclass curPro = prClass.GetModelID(Convert.ToInt32(StrClassId));
                                if (curPro != null)
                                {
                                    // Uses the current category's own parent id, so all categories
                                    // under the same parent are listed, the current one included.
                                    blurProduct += " and fatherid=" + curPro.Fatherid + "";
                                }
                            }
                        }
                        break;
                    case "ProID":
                        // This id is used only when it parses as an int; otherwise no filter is
                        // added.
                        string getProID = HttpContext.Current.Request.QueryString["ProID"];//从URL中获取参数商品ID
                        int proID;
                        if (!string.IsNullOrEmpty(getProID) && int.TryParse(getProID, out proID))
                        {
                            PelneLor.BLL.Product.ProductInfo pro = new PelneLor.BLL.Product.ProductInfo();
                            PelneLor.Model.Product.ProductInfo prom = pro.GetModel(proID);//通过商品ID得到商品Model
                            if (prom != null)
                            {
                                // A product whose pro_CID is "0", or whose category is not found,
                                // adds no filter. Otherwise the children of the product's category
                                // are listed.
                                if (prom.pro_CID != "0")
                                {
                                    PelneLor.Model.Product.Productclass cla = prClass.GetModelID(Convert.ToInt32(prom.pro_CID));//通过分类表ID得到分类Model
                                    if (cla != null)
                                    {
                                        if (cla.ID != 0)
                                        {
                                            blurProduct += " and fatherid=" + cla.ID + "";
                                        }
                                        else
                                        {
                                            blurProduct += " and fatherid=" + cla.ID + "";
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "ClassID":
                        string getcid = StringHelper.InputTexts(HttpContext.Current.Request.QueryString["q_cid"]);//从URL中获取参数分类ID
                        if (!string.IsNullOrEmpty(getcid))
                        {
                            if (ValidateHelper.IsNumber(getcid))
                            {
                                // Unlike the other modes, this filters on cid, which selects the
                                // category itself rather than its children.
                                blurProduct += " and cid=" + getcid;
                            }
                        }
                        break;
                    case "ProductClassID"://带固定参数
                        // A fixed category id taken from the template instead of the URL.
                        string ProductClassID = GetParamValue("YX:ProductClassID");
                        if (ValidateHelper.IsNumber(ProductClassID))
                        {
                            blurProduct += " and fatherid=" + ProductClassID;
                        }
                        break;
                }
            }
            if (!string.IsNullOrEmpty(getShowType))//是否推荐显示分类
            {
                // Any ShowType other than "1" adds no recommendation filter.
                if (getShowType == "1")//显示推荐
                {
                    blurProduct += " and isrecommend=1";
                }
            }
            // CompositorType "0" sorts ascending and "1" sorts descending. Any other value, or a
            // field name with anything besides letters, digits and underscores, leaves the order
            // empty.
            if (!string.IsNullOrEmpty(getCompositorType) && getCompositorType == "0")//是否有规则地排序分类
            {
                if (!string.IsNullOrEmpty(getCompositorField) && Regex.IsMatch(getCompositorField, @"^\w+$"))
                {
                    sqlOrder = " [order by] " + getCompositorField + " asc";
                }
            }
            else if (!string.IsNullOrEmpty(getCompositorType) && getCompositorType == "1")
            {
                if (!string.IsNullOrEmpty(getCompositorField) && Regex.IsMatch(getCompositorField, @"^\w+$"))
                {
                    sqlOrder = " [order by] " + getCompositorField + " desc";
                }
            }
            // These products cap how many rows are fetched for each level.
            int totalStairData = StairShowRows * StairShowColumns;//循环一级分类的总条数
            int totalTowData = TowShowRows * TowShowColumns;//循环二级分类的总条数
            if (!string.IsNullOrEmpty(ReParam))
            {
                // The lazy match finds each {#...#} block, but the loop keeps only the last one:
                // match holds it with its markers and matchString holds its inside. Example:
                // "<li>[#StairName]{#<a>[#SecondName]</a>#}</li>" gives match
                // "{#<a>[#SecondName]</a>#}" and matchString "<a>[#SecondName]</a>".
                string str = @"\{\#[\s\S]*?\#\}";//取{#   #}中的数据
                string ParamString = ReParam;
                StringBuilder sb = new StringBuilder();
                MatchCollection mactoSecond = Regex.Matches(ParamString, str);//正则两个标签里面的数据
                string matchString = "";
                string match = "";
                foreach (Match getMatch in mactoSecond)
                {
                    match = getMatch.ToString();
                    int startIndex = match.ToString().IndexOf("{#") + 2;
                    int endIndex = match.ToString().IndexOf("#}");
                    if (match.ToString().Substring(startIndex, endIndex - startIndex).ToString() != null)
                    {
                        matchString = match.ToString().Substring(startIndex, endIndex - startIndex);//term
                    }
                }
                DataByPage dbpStair = prClass.GetList(sqlOrder, totalStairData, blurProduct);//返回一级分类
                if (dbpStair.DataReader != null)
                {
                    while (dbpStair.DataReader.Read())//大循环
                    {
                        StringBuilder sbMatchString = new StringBuilder();
                        // Child categories are rendered only when Showlevel is "2" and the body
                        // holds a {#...#} block.
                        if (getShowlevel == "2")//显示二级分类
                        {
                            if (matchString != "")
                            {
                                // Children are the categories whose fatherid equals the current
                                // top-level cid, limited to the child total and using the same
                                // sort.
                                DataByPage dbpTow = prClass.GetList(sqlOrder, totalTowData, " and fatherid=" + dbpStair.DataReader["cid"].ToString());//返回二级分类
                                if (dbpTow.DataReader != null)
                                {
                                    while (dbpTow.DataReader.Read())//子循环
                                    {
                                        string matchStringTow = matchString;
                                        int proCount = 0;//二级分类里面的商品数目
                                        // The count covers the child itself and every category
                                        // that GetBlurList returns for the child's parentpath plus
                                        // a trailing comma. Their ids are joined into a list such
                                        // as "12,15,16", and the matching product rows are
                                        // counted.
                                        if (matchStringTow.Contains("[#ProductCount]"))//二级分类里面的商品数目
                                        {
                                            string parentid = dbpTow.DataReader["cid"].ToString();
                                            DataTable dtProductCount = prClass.GetBlurList(dbpTow.DataReader["parentpath"].ToString() + ",");//通过分类ID寻找所有子ID
                                            if (dtProductCount.Rows.Count > 0)
                                            {
                                                for (int j = 0; j < dtProductCount.Rows.Count; j++)
                                                {
                                                    parentid = parentid + "," + dtProductCount.Rows[j]["cid"].ToString();
                                                }
                                            }
                                            if (parentid != "")
                                            {
                                                PelneLor.BLL.Product.ProductInfo prodinfo = new PelneLor.BLL.Product.ProductInfo();
                                                DataTable dtProductInfo = prodinfo.DTGetListWhere(" and cid in (" + parentid + ")");
                                                proCount = dtProductInfo.Rows.Count;
                                            }
                                            matchStringTow = matchStringTow.Replace("[#ProductCount]", proCount.ToString());
                                        }
                                        // A child is appended only when the block contains
                                        // [#SecondName], and its [#URL] is filled only in that
                                        // case, pointing at the product list for the child's cid.
                                        if (matchStringTow.IndexOf("[#SecondName]") > -1)//二级分类名称
                                        {
                                            string conTow = dbpTow.DataReader["name"].ToString().Trim();
                                            if (ValidateHelper.IsNumber(StairCharacter.ToString()))
                                            {
                                                string dotted = "";//省略号
                                                if (getWhetherOmit == "true")//是否忽略字数后面字符(忽略显示...,不忽略显示省略)
                                                {
                                                    dotted = "...";
                                                }
                                                // Cut to TowCharacter characters; the suffix passed
                                                // is "..." only when WhetherOmit is "true",
                                                // otherwise empty.
                                                conTow = StringHelper.SubStringAndAppend(conTow, Convert.ToInt32(TowCharacter), dotted);
                                            }
                                            matchStringTow = matchStringTow.Replace("[#SecondName]", conTow);
                                            if (matchStringTow.IndexOf("[#URL]") > -1)//超级连接
                                            {
                                                string lnkUrlFir = Common.UrlStr("productlist", "q_cid=" + dbpTow.DataReader["cid"].ToString(), "product/");
                                                matchStringTow = matchStringTow.Replace("[#URL]", lnkUrlFir);
                                            }
                                            sbMatchString.Append(matchStringTow);
                                        }
                                    }
                                    // Disposed once all child rows are read, before the next
                                    // top-level row runs its own query.
                                    dbpTow.Dispose();
                                    dbpTow = null;
                                }
                            }
                        }
                        // Each top-level row starts again from the whole body, so substitutions
                        // from earlier rows never carry over.
                        string result = ReParam;
                        if (result.IndexOf("[#StairName]") > -1)//一级分类名称
                        {
                            string con = dbpStair.DataReader["name"].ToString().Trim();
                            if (ValidateHelper.IsNumber(TowCharacter.ToString()))
                            {
                                string dotted = "";//省略号
                                if (getWhetherOmit == "true")//是否忽略字数后面字符(忽略显示...,不忽略显示省略)
                                {
                                    dotted = "...";
                                }
                                // Top-level names are cut to StairCharacter with the same suffix
                                // rule as the children.
                                con = StringHelper.SubStringAndAppend(con, Convert.ToInt32(StairCharacter), dotted);
                            }
                            result = result.Replace("[#StairName]", con);
                        }
                        // The block is replaced by the rendered children, or removed when none
                        // were rendered or level 2 is off. This happens before the top-level
                        // [#ProductCount] and [#URL] are filled, and the children's own
                        // placeholders are already replaced by then.
                        if (match != "")
                        {
                            if (sbMatchString.ToString() != string.Empty)
                            {
                                result = result.Replace(match, sbMatchString.ToString());
                            }
                            else
                            {
                                result = result.Replace(match, "");
                            }
                        }
                        if (result.Contains("[#ProductCount]"))//一级分类里面的商品数目
                        {
                            int proCount = 0;
                            string parentid = dbpStair.DataReader["cid"].ToString();
                            // The top-level count passes GetClassId the row's parentpath followed
                            // by its own cid and a comma (e.g. cid 3 with parentpath "0" gives
                            // "0,3,"). The returned cids are added to the id list before the
                            // products are counted.
                            DataTable dtProductCount = prClass.GetClassId(Convert.ToInt32(parentid), (dbpStair.DataReader["parentpath"].ToString()) + "," + parentid + ",");//通过分类ID寻找所有子ID
                            if (dtProductCount.Rows.Count > 0)
                            {
                                for (int j = 0; j < dtProductCount.Rows.Count; j++)
                                {
                                    parentid = parentid + "," + dtProductCount.Rows[j]["cid"].ToString();
                                }
                            }
                            if (parentid != "")
                            {
                                PelneLor.BLL.Product.ProductInfo prodinfo = new PelneLor.BLL.Product.ProductInfo();
                                DataTable dtProductInfo = prodinfo.DTGetListWhere(" and cid in (" + parentid + ")");
                                proCount = dtProductInfo.Rows.Count;
                            }
                            result = result.Replace("[#ProductCount]", proCount.ToString());
                        }
                        if (result.IndexOf("[#URL]") > -1)//超级连接
                        {
                            string lnkUrl = Common.UrlStr("productlist", "q_cid=" + dbpStair.DataReader["cid"].ToString(), "product/");
                            result = result.Replace("[#URL]", lnkUrl);
                        }
                        sbReparam.Append(result);
                    }
                    // The top-level reader is disposed only after every row has been rendered.
                    dbpStair.Dispose();
                    dbpStair = null;
                }
            }
            // "&nbsp;" is returned instead of an empty string when nothing is rendered.
            if (sbReparam.ToString() == "")
            {
                sbReparam.Append("&nbsp;");
            }
            return sbReparam.ToString();
        }
        #endregion
    }
}
