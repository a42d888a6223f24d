/*
 * Renders the filter panel of a product list: one block of brand links and one block per
 * product-type property, each built from the template body with [#Name], [#Whole] and [#Value].
 * The category comes from q_cid or from a fixed parameter, and its product type supplies the
 * brands and the properties. Every link keeps the filters already in the URL: q_productbrand holds
 * one brand id, and q_property holds a comma-separated list of "propertyId_value" tokens that
 * JoinTokens edits. Blocks beyond the rows-times-columns limit are either dropped or wrapped in a
 * hidden span.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using PelneLor.BLL.Product;
using PelneLor.Common;
using PelneLor.Web;
using ChangeHope.DataBase;
using PelneLor.Model.Order;
using System.Data;
using PelneLor.Model.Product;
using PelneLor.Model.Common;
using ChangeHope.WebPage;

namespace PelneLor.TemplateAction
{
    public partial class LabelParse
    {

        /// <summary>
        /// 产品属性
        /// </summary>
        /// <returns></returns>
        public string ProductType()
        {
            string label = this.Label_Inserted;//得到[YX:Loop]和[/YX:Loop]中的参数
            string strShowMode = GetParamValue("YX:ShowMode");//展示模式
            string strProGrouprows = GetParamValue("YX:ProGroupRows");//行数
            // When GetParamValue returns null, defaults apply: 4 rows by 1 column give a limit of
            // 4 blocks, and both state flags default to "true".
            if (strProGrouprows == null)
            {
                strProGrouprows = "4";
            }
            string strProGroupcolumns = GetParamValue("YX:ProGroupColumns");//列数
            if (strProGroupcolumns == null)
            {
                strProGroupcolumns = "1";
            }
            string strProValuerows = GetParamValue("YX:ProValueRows");//属性值行数
            if (strProValuerows == null)
            {
                strProValuerows = "1";
            }
            string strProValuecolumns = GetParamValue("YX:ProValueColumns");//属性值列数
            if (strProValuecolumns == null)
            {
                strProValuecolumns = "8";
            }
            string strPropertyGroupState = GetParamValue("YX:PropertyGroupState");//属性组是否隐藏
            if (strPropertyGroupState == null)
            {
                strPropertyGroupState = "true";
            }
            string strPropertyValueState = GetParamValue("YX:PropertyValueState");//属性值是否隐藏
            if (strPropertyValueState == null)
            {
                strPropertyValueState = "true";
            }
            string strProductClassId = GetParamValue("YX:ProductClassId");//根据分类ID获取商品类型属性
            if (strProductClassId == null)
            {
                strProductClassId = "0";
            }
            // Convert.ToInt32 throws here if the row or column setting is not numeric.
            int totalCount = Convert.ToInt32(strProGrouprows) * Convert.ToInt32(strProGroupcolumns);
            StringBuilder sb = new StringBuilder();
            // An empty body renders nothing.
            if (label != string.Empty)
            {
                int x = 0;
                bool hiddenSpanOpened = false;
                int getClassID = 0;
                // ShowMode "1" reads the category from q_cid and "2" from YX:ProductClassId; any
                // other value uses category 0.
                if (strShowMode == "1")
                {
                    getClassID = PageRequest.GetQueryInt("q_cid");
                }
                else if (strShowMode == "2")
                {
                    getClassID = Convert.ToInt32(strProductClassId);
                }
                PelneLor.BLL.Product.ProductType proType = new BLL.Product.ProductType();
                // Only the first row of this result is used, both for the brand list and for the
                // type id.
                DataTable dt = proType.GetProductTypeBrandAndProperty(getClassID);//通过分类ID得到产品类型
                if (dt.Rows.Count > 0)
                {
                    string queryWerePropertyViuas = PageRequest.GetQueryString("q_property");//得到URL中的属性值
                    string queryWereBrand = PageRequest.GetQueryString("q_productbrand");//得到URL中的品牌
                    string properUrl = "";
                    // The brand block is written only when the type lists related brands and at
                    // least one of them is found.
                    if (dt.Rows[0]["RelevanceBrand"].ToString() != "")//显示品牌
                    {
                        PelneLor.BLL.Product.ProductBrand brand = new BLL.Product.ProductBrand();
                        List<PelneLor.Model.Product.ProductBrand> ListBrand = brand.GetDTList(dt.Rows[0]["RelevanceBrand"].ToString());
                        if (ListBrand.Count > 0)
                        {
                            string result = label;
                            #region 循环品牌里面的值
                            string strPropertyValue = "";
                            foreach (PelneLor.Model.Product.ProductBrand val in ListBrand)
                            {
                                // Brand links keep any current q_property, so choosing a brand
                                // does not clear the property filters.
                                if (string.IsNullOrEmpty(queryWerePropertyViuas))
                                {
                                    properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_productbrand=" + val.ID, "product/");
                                }
                                else
                                {
                                    properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_productbrand=" + val.ID + ";q_property=" + queryWerePropertyViuas, "product/");
                                }
                                if (val.Name != "")
                                {
                                    string CSS = "property_UnSelected";
                                    // The brand matching q_productbrand is marked
                                    // property_Selected. Brands with an empty name get no link.
                                    if (queryWereBrand == val.ID.ToString())
                                    {
                                        CSS = "property_Selected";
                                    }
                                    strPropertyValue = strPropertyValue + "<span class='" + CSS + "'><a href='" + HttpUtility.HtmlAttributeEncode(properUrl) + "'>" + val.Name + "</a></span>";
                                }
                            }
                            if (result.Contains("[#Name]"))
                            {
                                result = result.Replace("[#Name]", "品牌");
                            }
                            // The all-brands link drops the brand but keeps q_property, and it is
                            // marked selected when no brand is in the URL.
                            if (result.Contains("[#Whole]"))
                            {
                                string CSS = "property_UnSelected";
                                string properUrlAll = Common.UrlStr("productlist", "q_cid=" + getClassID, "product/");
                                if (!string.IsNullOrEmpty(queryWerePropertyViuas.Trim()))
                                {
                                    properUrlAll = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_property=" + queryWerePropertyViuas, "product/");
                                }
                                if (string.IsNullOrEmpty(queryWereBrand.Trim()))
                                {
                                    CSS = "property_Selected";
                                }
                                result = result.Replace("[#Whole]", "<span class='" + CSS + "'><a href='" + HttpUtility.HtmlAttributeEncode(properUrlAll) + "'>全部</a></span>");
                            }
                            if (result.Contains("[#Value]"))
                            {
                                result = result.Replace("[#Value]", strPropertyValue);
                            }
                            // The brand block counts toward the block limit.
                            x++;
                            sb.Append(result);
                    #endregion

                        }
                    }

                    IList<ProductTypeProperty> ProductTypePropertyList = proType.GetProductPropertyAllByWhere(Convert.ToInt32(dt.Rows[0]["Id"].ToString()), "");
                    if (ProductTypePropertyList.Count > 0)
                    {
                        #region 循环产品类型里面的属性(父类)
                        foreach (ProductTypeProperty valProp in ProductTypePropertyList)
                        {
                            string result = label;
                            // && binds tighter than ||, so a property is rendered when it has a
                            // value, a name and PropertyClass 3, or when its PropertyType is 1, 2
                            // or 3 regardless of the rest; all others are skipped.
                            if (valProp.PropertyValue != "" && !string.IsNullOrEmpty(valProp.PropertyName) && valProp.PropertyClass == 3 || valProp.PropertyType == 1 || valProp.PropertyType == 2 || valProp.PropertyType == 3)//  valProp.PropertyType == 1单行文本 valProp.PropertyType == 2单选按钮 valProp.PropertyType == 3复选按钮 
                            {
                                string strPropertyValue = "";
                                string strHideEvent = "";
                                #region 循环属性值(子类)
                                // Values are stored one per line. "\r\n" is first turned into "\r"
                                // so both line-ending styles split the same way, and blank lines
                                // are skipped below.
                                string[] val = valProp.PropertyValue.Replace("\r\n", "\r").Split('\r');
                                foreach (string item in val)//循环遍历属性值
                                {
                                    string strPropertyValueUrl = "";
                                    if (!string.IsNullOrEmpty(item.Trim()))
                                    {
                                        string CSS = "property_UnSelected";

                                        // The token for this value: property 5 with value Blue
                                        // gives "5_Blue".
                                        string getStrPropertyValueUrl = valProp.ID + "_" + item;
                                        if (!string.IsNullOrEmpty(queryWerePropertyViuas.Trim()))
                                        {
                                            bool QuaryTag = false;
                                            string[] proname = queryWerePropertyViuas.Split(',');
                                            // Example with q_property "5_Red,7_Large". For 5_Blue,
                                            // the token 5_Red shares the property id, so the link
                                            // becomes "5_Blue,7_Large". For 5_Red, the exact match
                                            // marks it selected, sets strHideEvent to "7_Large"
                                            // and keeps the link as it is. For 9_Cotton nothing
                                            // matches, so the link appends it as
                                            // "5_Red,7_Large,9_Cotton".
                                            for (int j = 0; j < proname.Length; j++)
                                            {
                                                string[] getProName = proname[j].Split('_');
                                                if (proname[j] == getStrPropertyValueUrl)
                                                {
                                                    if (queryWerePropertyViuas.IndexOf(",") > 0)
                                                    {
                                                        // strHideEvent becomes the current filter without
                                                        // this property's selected value; the all-values
                                                        // link uses it later.
                                                        strHideEvent = JoinTokens(proname, j, null);
                                                    }
                                                    else
                                                    {
                                                        strHideEvent = JoinTokens(proname, j, null);
                                                    }
                                                    strPropertyValueUrl = JoinTokens(proname, j, getStrPropertyValueUrl);
                                                    CSS = "property_Selected";
                                                    QuaryTag = true;
                                                }
                                                else
                                                {
                                                    if (getProName[0] == valProp.ID.ToString())
                                                    {
                                                        strPropertyValueUrl = JoinTokens(proname, j, getStrPropertyValueUrl);
                                                        QuaryTag = true;
                                                    }
                                                }
                                            }
                                            // With no token for this property, the all-values link
                                            // keeps the whole current filter.
                                            if (!QuaryTag)
                                            {
                                                strHideEvent = queryWerePropertyViuas;
                                                strPropertyValueUrl = queryWerePropertyViuas + "," + getStrPropertyValueUrl;
                                            }
                                        }
                                        else
                                        {
                                            strPropertyValueUrl = getStrPropertyValueUrl;
                                        }

                                        // Property links keep the current brand when one is in the
                                        // URL.
                                        if (string.IsNullOrEmpty(queryWereBrand))
                                        {
                                            properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_property=" + strPropertyValueUrl, "product/");
                                        }
                                        else
                                        {
                                            properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_productbrand=" + queryWereBrand + ";q_property=" + strPropertyValueUrl, "product/");
                                        }
                                        strPropertyValue = strPropertyValue + "<span class='" + CSS + "'><a href='" + HttpUtility.HtmlAttributeEncode(properUrl) + "'>" + item + "</a></span>";
                                    }
                                }
                                #endregion
                                if (result.Contains("[#Name]"))
                                {
                                    result = result.Replace("[#Name]", valProp.PropertyName == null ? "" : valProp.PropertyName);
                                }
                                // The all-values link removes only this property's selection and
                                // keeps the other properties and the brand. It is marked selected
                                // unless some q_property token carries this property's id.
                                if (result.Contains("[#Whole]"))
                                {
                                    string CSS = "property_Selected";
                                    properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID, "product/");
                                    if (!string.IsNullOrEmpty(queryWereBrand.Trim()))
                                    {
                                        properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_productbrand=" + queryWereBrand, "product/");
                                    }
                                    if (!string.IsNullOrEmpty(strHideEvent))
                                    {
                                        properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_property=" + strHideEvent, "product/");
                                        if (!string.IsNullOrEmpty(queryWereBrand.Trim()))
                                        {
                                            properUrl = Common.UrlStr("productlist", "q_cid=" + getClassID + ";q_productbrand=" + queryWereBrand + ";q_property=" + strHideEvent, "product/");
                                        }
                                    }
                                    string[] getProName = queryWerePropertyViuas.Split(',');
                                    if (getProName.Length > 0)
                                    {
                                        for (int j = 0; j < getProName.Length; j++)
                                        {
                                            string[] getName = getProName[j].Split('_');
                                            if (getName[0] == valProp.ID.ToString())
                                            {
                                                CSS = "property_UnSelected";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        CSS = "property_UnSelected";
                                    }
                                    result = result.Replace("[#Whole]", "<span class='" + CSS + "'><a href='" + HttpUtility.HtmlAttributeEncode(properUrl) + "'>全部</a></span>");
                                }
                                if (result.Contains("[#Value]"))
                                {
                                    result = result.Replace("[#Value]", strPropertyValue);
                                }
                            }
                            else
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(result))
                            {
                                x++;
                                sb.Append(result);
                                // x reaches the limit only once, so the hidden span opens at most
                                // once. With a limit of 4, a brand block and three properties stay
                                // visible and the rest go inside the span, unless
                                // PropertyGroupState is "false", which stops rendering at that
                                // point.
                                if (totalCount == x)
                                {
                                    if (strPropertyGroupState == "false")
                                    {
                                        break;
                                    }
                                    sb.Append("<span  style=\"display:none\">");
                                    hiddenSpanOpened = true;

                                }
                            }
                            #endregion
                        }
                    }
                    // The closing span is added whenever the hidden span was opened.
                    if (hiddenSpanOpened)
                    {
                        sb.Append("</span>");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies the tokens, then removes the one at index when replacement is null or overwrites
        /// it otherwise, and joins the result with commas. For ["5_Red","7_Large"] at index 0, null
        /// gives "7_Large" and "5_Blue" gives "5_Blue,7_Large". The input array is left unchanged.
        /// </summary>
        private static string JoinTokens(string[] tokens, int index, string replacement)
        {
            List<string> parts = new List<string>(tokens);
            if (replacement == null)
            {
                parts.RemoveAt(index);
            }
            else
            {
                parts[index] = replacement;
            }
            return string.Join(",", parts.ToArray());
        }
    }
}
