/*
 * Renders a product brand label into HTML by reading the label's parameters, building a filter for
 * a brand query and filling a template once for each returned row. ProductBrand reads its settings
 * through GetParamValue and the label body from Label_Inserted. It asks the brand business layer
 * for rows times columns records and replaces [#Brand_Name], [#Brand_Images], [#Brand_Description]
 * and {#BrandURL} in each row's copy of the template. When the body holds a {#...#} block, only
 * that block repeats and the result takes its place inside the surrounding text; otherwise the
 * whole body repeats. The data reader is closed before an optional pagination toolbar is appended.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using System.Web.Security;

using PelneLor.BLL.Agent;
using PelneLor.BLL.Article;
using PelneLor.BLL.Common;
using PelneLor.BLL.Product;
using PelneLor.Common;
using PelneLor.BLL.User;
using System.Text.RegularExpressions;
using DrabeTra.Common;
using DrabeTra.DataBase;
using PelneLor.TemplateAction;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 标签解析类
    /// </summary>
    public partial class LabelParse
    {
        #region 作用调用成员

        /// <summary>
        /// 获得产品品牌
        /// </summary>
        /// <returns></returns>
        public string ProductBrand()
        {
            // Every clause added below starts with " and ", so an empty string means no extra
            // filter and clauses can be joined in any order.
            string strWhere = "";
            string strInsert = Label_Inserted;
            string showType = GetParamValue("YX:ShowType");
            string compositorType = GetParamValue("YX:CompositorType");
            string templetLayout = GetParamValue("YX:TempletLayout");
            string showMode = GetParamValue("YX:ShowMode");
            string showRows = GetParamValue("YX:ShowRows");
            // Numeric parameters fall back to defaults when missing or rejected by
            // ValidateHelper.IsNumber: 1 row, 1 column, 20 name characters and 40 description
            // characters. For example, ShowRows "3" and ShowColumns "4" later request 12 records.
            int iRows = 1;
            if (!String.IsNullOrEmpty(showRows))
            {
                if (ValidateHelper.IsNumber(showRows))
                {
                    iRows = Convert.ToInt32(showRows);
                }
            }
            string showColumns = GetParamValue("YX:ShowColumns");
            int iColumns = 1;
            if (!String.IsNullOrEmpty(showColumns))
            {
                if (ValidateHelper.IsNumber(showColumns))
                {
                    iColumns = Convert.ToInt32(showColumns);
                }
            }
            string txtNameCharacter = GetParamValue("YX:NameCharacter");
            int isubNameCharacter = 20;
            if (!String.IsNullOrEmpty(txtNameCharacter))
            {
                if (ValidateHelper.IsNumber(txtNameCharacter))
                {
                    isubNameCharacter = Convert.ToInt32(txtNameCharacter);
                }
            }
            string txtBewriteCharacter = GetParamValue("YX:BewriteCharacter");
            int isubBewriteCharacter = 40;
            if (!String.IsNullOrEmpty(txtBewriteCharacter))
            {
                if (ValidateHelper.IsNumber(txtBewriteCharacter))
                {
                    isubBewriteCharacter = Convert.ToInt32(txtBewriteCharacter);
                }
            }
            // Convert.ToBoolean accepts "true" or "false" in any case and returns false for a null
            // string; any other text throws a FormatException.
            bool chkWhetherOmit = Convert.ToBoolean(GetParamValue("YX:WhetherOmit"));
            bool whetherPagination = Convert.ToBoolean(GetParamValue("YX:WhetherPagination"));

            // ShowType "1" keeps only recommended brands; any other value adds no clause.
            if (showType == "1")
            {
                strWhere += " and isrecommend=1";
            }
            // Any numeric ShowMode turns on category filtering from the query string, and its
            // value is not otherwise used. When both q_cid and ProID are present, both cid clauses
            // are appended and must both hold.
            if (!String.IsNullOrEmpty(showMode))
            {
                if (ValidateHelper.IsNumber(showMode))
                {
                    string q_cid = HttpContext.Current.Request.QueryString["q_cid"];
                    string proId = HttpContext.Current.Request.QueryString["ProID"];
                    if (q_cid != null && q_cid != string.Empty)
                    {
                        // Single quotes are doubled so the category text stays inside the SQL
                        // string literal.
                        q_cid = StringHelper.InputTexts(q_cid);
                        strWhere += " and cid='" + q_cid.Replace("'", "''") + "'";
                    }
                    if (proId != null && proId != string.Empty)
                    {
                        // The category comes from the product's pro_CID. If no product is found,
                        // CIDVals stays empty and the clause becomes cid=''.
                        proId = StringHelper.InputTexts(proId);
                        ProductInfo product = new ProductInfo();
                        PelneLor.Model.Product.ProductInfo productInfo = product.GetModel(Convert.ToInt32(proId));
                        string CIDVals = string.Empty;
                        if (productInfo != null)
                        {
                            CIDVals = productInfo.pro_CID.ToString();
                        }
                        strWhere += " and cid='" + CIDVals + "'";
                    }
                }
            }
            int iTotalRecords = 0;
            //总记录数
            int iTotalPages = 0;
            //总页数
            int iPageIndex = 1;
            string pageIndexStr = "PageIndex";
            // A PageIndex below 1, such as 0 or -2, is raised to 1.
            if (HttpContext.Current.Request.QueryString[pageIndexStr] != null)
            {
                iPageIndex = Convert.ToInt32(StringHelper.InputTexts(HttpContext.Current.Request.QueryString[pageIndexStr]));
                if (iPageIndex < 1)
                {
                    iPageIndex = 1;
                }
            }
            string sort = string.Empty;
            // Only the exact text "desc" gives a descending order; any other CompositorType,
            // including empty, sorts ascending.
            if (compositorType == "desc")
            {
                sort = " [order by] sort desc";
            }
            else
            {
                sort = " [order by] sort asc";
            }
            PelneLor.BLL.Product.ProductBrand productBrand = new PelneLor.BLL.Product.ProductBrand();
            // The page size is rows times columns, so 3 rows by 4 columns asks for 12 brands. The
            // returned DataByPage supplies both the reader used below and the toolbar appended at
            // the end.
            DataByPage dp = productBrand.GetList(sort, iRows * iColumns, strWhere);
            StringBuilder sb = new StringBuilder();
            int j = 0;
            // With an empty label body no rows are read or rendered; only the toolbar can still be
            // appended.
            if (!string.IsNullOrEmpty(strInsert))
            {
                // The pattern matches {# ... #} blocks non-greedily and across line breaks. With
                // several blocks, the loop leaves childCode and regCode set from the last one, and
                // only that block is replaced later. For example,
                // "<tr>{#<td>[#Brand_Name]</td>#}</tr>" gives childCode "<td>[#Brand_Name]</td>".
                string strInTemplate = "\\{\\#[\\s\\S]*?\\#\\}";
                string s = strInsert;
                StringBuilder sb_Child = new StringBuilder();
                MatchCollection mc = Regex.Matches(s, strInTemplate);
                string childCode = "";
                string regCode = "";
                int chh, wch;
                foreach (Match match in mc)
                {
                    regCode = match.ToString();
                    // chh points just past "{#" and wch at the start of "#}". Substring never
                    // returns null, so the assignment below always runs.
                    chh = regCode.ToString().IndexOf("{#") + 2;
                    wch = regCode.ToString().IndexOf("#}");
                    if (regCode.ToString().Substring(chh, wch - chh).ToString() != null)
                    {
                        childCode = regCode.ToString().Substring(chh, wch - chh);
                    }
                }

                StringBuilder sb_In = new StringBuilder();
                if (dp.DataReader != null)
                {
                    // One SysParameter serves every row and supplies DummyPaht, the prefix for
                    // relative image paths.
                    SysParameter sysParameter = new SysParameter();

                    while (dp.DataReader.Read())
                    {
                        // Each row starts from a fresh copy of the block, or of the whole body, so
                        // replacements made for one row never carry into the next.
                        string templateCode = string.Empty;
                        if (childCode != "")
                        {
                            templateCode = childCode;
                        }
                        else
                        {
                            templateCode = strInsert;
                        }

                        if (templateCode.IndexOf("[#Brand_Name]") > -1)
                        {
                            if (dp.DataReader["name"].ToString() != string.Empty && dp.DataReader["name"].ToString() != null)
                            {
                                // With WhetherOmit set, the name is cut to the character limit
                                // with "..." appended; otherwise it is cut without a marker. An
                                // empty name removes the placeholder.
                                if (chkWhetherOmit)
                                {
                                    templateCode = templateCode.Replace("[#Brand_Name]", StringHelper.SubStringAndAppend(dp.DataReader["name"].ToString(), isubNameCharacter, "..."));
                                }
                                else
                                {
                                    templateCode = templateCode.Replace("[#Brand_Name]", StringHelper.SubString(dp.DataReader["name"].ToString(), isubNameCharacter));
                                }
                            }
                            else
                            {
                                templateCode = templateCode.Replace("[#Brand_Name]", "");
                            }
                        }
                        if (templateCode.IndexOf("[#Brand_Images]") > -1)
                        {
                            string strImgURL = sysParameter.DummyPaht + dp.DataReader["image"].ToString();
                            string pathStr = dp.DataReader["image"].ToString();
                            if (!string.IsNullOrEmpty(pathStr.Trim()))
                            {
                                if (pathStr.Contains("http://") || pathStr.Contains("HTTP://"))
                                {
                                    strImgURL = dp.DataReader["image"].ToString();
                                }
                            }

                            // strImgURL is blank only when the prefix and the stored path are both
                            // blank, and only then does the placeholder image under DummyPaht
                            // appear.
                            if (!string.IsNullOrEmpty(strImgURL.Trim()))
                            {
                                templateCode = templateCode.Replace("[#Brand_Images]", strImgURL);
                            }
                            else
                            {
                                templateCode = templateCode.Replace("[#Brand_Images]", sysParameter.DummyPaht + "images/NaughtImages.gif");
                            }
                        }
                        if (templateCode.IndexOf("[#Brand_Description]") > -1)
                        {
                            if (dp.DataReader["description"].ToString() != string.Empty && dp.DataReader["description"].ToString() != null)
                            {
                                // The description follows the same rules as the name but uses its
                                // own limit, which defaults to 40 characters.
                                if (chkWhetherOmit)
                                {
                                    templateCode = templateCode.Replace("[#Brand_Description]", StringHelper.SubStringAndAppend(dp.DataReader["description"].ToString(), isubBewriteCharacter, "..."));
                                }
                                else
                                {
                                    templateCode = templateCode.Replace("[#Brand_Description]", StringHelper.SubString(dp.DataReader["description"].ToString(), isubBewriteCharacter));
                                }
                            }
                            else
                            {
                                templateCode = templateCode.Replace("[#Brand_Description]", "");
                            }
                        }

                        if (templateCode.IndexOf("{#BrandURL}") > -1)
                        {
                            // The link points to the productbrandlist page under "product/" and
                            // carries the row's bid as q_bid.
                            templateCode = templateCode.Replace("{#BrandURL}", Common.UrlStr("productbrandlist", "q_bid=" + dp.DataReader["bid"].ToString(), "product/"));
                        }

                        sb_In.Append(templateCode);

                        // When TempletLayout is not "0", "</tr><tr>" follows every iColumns items.
                        // With 12 items in 4 columns it is added after items 4, 8 and 12,
                        // including after the last one.
                        if (templetLayout != "0")
                        {
                            j = j + 1;
                            if (j % iColumns == 0)
                            {
                                sb_In.Append("</tr><tr>");
                            }
                        }
                    }
                    // When a block was found, its full text regCode in the body is replaced by the
                    // collected rows, or removed if no rows came back, so the surrounding text
                    // appears only once.
                    if (childCode != "")
                    {
                        if (sb_In.ToString() != string.Empty)
                        {
                            strInsert = strInsert.Replace(regCode, sb_In.ToString());
                        }
                        else
                        {
                            strInsert = strInsert.Replace(regCode, "");
                        }
                        sb.Append(strInsert);
                    }
                    else
                    {
                        // Without a block, the repeated copies of the whole body are the complete
                        // output.
                        sb.Append(sb_In.ToString());
                    }
                }
            }
            // Closing here also covers the case where the label body was empty and the reader was
            // never read.
            if (dp.DataReader != null)
            {
                dp.DataReader.Close();
            }
            if (whetherPagination)
            {
                sb.Append(dp.ReceptionToolBar);
            }

            return sb.ToString();
        }

        #endregion
    }
}
