/*
 * Answers a request with HTML fragments rather than a full page. When a brandID value is present
 * it builds a brand drop-down list. When a propertyID value is present it builds a table of input
 * controls for extended product properties, plus one hidden input per control naming that
 * control's property ID. The two lookups are independent, so a request may trigger either, both or
 * neither. Each part's markup, or its error text, goes into its own StringBuilder, and all of them
 * are written out together at the end in the order brand, "|", property table, hidden inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Product
{
    /// <summary>
    /// Code-behind with no fields or controls of its own; every request is served entirely inside
    /// Page_Load, which writes straight to the response.
    /// </summary>
    public class CheckProperty : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, including postbacks, and reads its inputs through the Request
        /// indexer, so brandID and propertyID may come from the query string or from posted form
        /// data.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // sb holds the brand select or its message, sbhd holds the property table or its
            // message, and strbr holds the hidden inputs; they are concatenated only at the very
            // end, so each can be filled in any order.
            StringBuilder sb = new StringBuilder();
            StringBuilder strbr = new StringBuilder();
            StringBuilder sbhd = new StringBuilder();

            //品牌查询
            if (!string.IsNullOrEmpty(Request["brandID"]))
            {
                try
                {
                    // The value is passed on as a string with no parsing or validation;
                    // interpreting it is left to the business layer.
                    string brandID = Convert.ToString(HttpContext.Current.Request["brandID"]);
                    PelneLor.BLL.Pro_Brand bll = new BLL.Pro_Brand();
                    // The brands found for this ID decide the branch: any result gives a
                    // level-formatted list, and an empty result falls back to brands that have no
                    // category.
                    List<Model.Pro_Brand> modelList = bll.GetModelByClssID(brandID);
                    if (modelList.Count > 0)
                    {
                        // The select's name and id are both fixed as ddlBrand_ID, so a form that
                        // posts this fragment receives the chosen brand under that key.
                        sb.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                        
                        foreach (Model.Pro_Brand leavel in modelList)
                        {
                            // Each brand's level is looked up separately, so this makes one extra
                            // business-layer call per brand, and the level decides the prefix:
                            // level 1 gets none, level 2 gets "!__", and any other value,
                            // including 0 or 3, gets three non-breaking spaces, "!__" and a tree
                            // image.
                            int i = bll.brandLeavel(leavel.Brand_ID);
                            if (i == 1)
                            {
                                // Both the ID and the name are HTML-encoded, so quotes or angle
                                // brackets in brand data cannot break out of the attribute or the
                                // option text.
                                sb.Append("<option value=\"" + HttpUtility.HtmlEncode(leavel.Brand_ID) + "\">" + HttpUtility.HtmlEncode(leavel.Brand_Name) + "</option>");
                            }
                            else if (i == 2)
                            {
                                sb.Append("<option value=\"" + HttpUtility.HtmlEncode(leavel.Brand_ID) + "\">!__" + HttpUtility.HtmlEncode(leavel.Brand_Name) + "</option>");
                            }
                            else
                            {
                                sb.Append("<option value=\"" + HttpUtility.HtmlEncode(leavel.Brand_ID) + "\">&nbsp;&nbsp;&nbsp;!__<img src='../images/tree.gif' />" + HttpUtility.HtmlEncode(leavel.Brand_Name) + "</option>");
                            }
                        }
                        sb.Append("</select>");
                    }
                    else
                    {
                        // Fallback when the ID matched no brands: the list is fetched by column
                        // name with an empty value, and the loop below keeps only brands whose
                        // category ID is null or empty.
                        List<Model.Pro_Brand> modelListAll = bll.GetListByColumn("Brand_ProCategoriesID", string.Empty);
                        if (modelListAll.Count > 0)
                        {
                            // A select is still opened and closed here even if the filter below
                            // keeps no brand, so the result can be an empty select.
                            sb.Append("<select name=\"ddlBrand_ID\" id=\"ddlBrand_ID\">");
                            foreach (Model.Pro_Brand leavelAll in modelListAll)
                            {
                                // Null and empty category IDs are both treated as having no
                                // category; brands with any other category ID are skipped, and no
                                // level prefixes are applied in this branch.
                                if (leavelAll.Brand_ProCategoriesID == string.Empty || leavelAll.Brand_ProCategoriesID == null)
                                {
                                    sb.Append("<option value=\"" + HttpUtility.HtmlEncode(leavelAll.Brand_ID) + "\">" + HttpUtility.HtmlEncode(leavelAll.Brand_Name) + "</option>");
                                }
                            }
                            sb.Append("</select>");
                        }
                        else
                        {
                            // Shown only when the fallback list is also empty; the text says there
                            // are no brands under the chosen product category.
                            sb.Append("您所选择的商品分类下没有品牌");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text is appended after whatever markup was already
                    // written, so a partial select can come before the error message in the brand
                    // part of the response.
                    sb.Append("程序错误，详细信息：" + ex.ToString());
                }
            }


            //扩展属性查询
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["propertyID"]))
            {
                try
                {
                    // Like brandID, this is used as a plain string; it selects properties for one
                    // category and is never used as a number.
                    string ParID = Convert.ToString(HttpContext.Current.Request["propertyID"]);

                    //产品扩展属性
                    PelneLor.BLL.PelneLor_ProProperty bll = new BLL.PelneLor_ProProperty();
                    // Properties tied to this ID are rendered if any exist; otherwise the else
                    // branch renders the global properties (those with a null Pro_ID) instead.
                    List<Model.PelneLor_ProProperty> modelList = bll.GetModelByClssID(ParID);
                    if (modelList.Count > 0)
                    {
                        try
                        {
                            // The table is opened only after at least one property is known to
                            // exist, but a property whose type is not 1 to 5 adds no row, so the
                            // table can still end up empty.
                            sbhd.Append("<table>");
                            foreach (Model.PelneLor_ProProperty p in modelList)
                            {
                                Model.PelneLor_ProProperty par = p;//扩展属性
                                // Acts as a one-shot flag: it starts at 1 for each property and is
                                // cleared after the first option, so only the first value of each
                                // property is preselected or prechecked.
                                int isCheckedCount = 1; //选中

                                // ProP_Type picks the control: 1 drop-down, 2 radio buttons, 3
                                // checkboxes, 4 single-line text, 5 textarea. Any other value is
                                // skipped silently, with no row and no hidden input.
                                switch (par.ProP_Type)
                                {
                                    case 1:
                                        //下拉
                                        sbhd.Append("<tr>");
                                        sbhd.Append("<td align=\"right\">");
                                        // The label cell shows the property's field text followed
                                        // by a full-width colon.
                                        sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                        sbhd.Append("</td>");
                                        sbhd.Append("<td align=\"left\">");
                                        // The property ID is both the name and id of the control,
                                        // so the posted value can be matched to the property
                                        // through its ID.
                                        sbhd.Append("<select name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" id=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\">");
                                        // Each line of ProP_Value becomes one choice; for example
                                        // "Red\nBlue" gives two options with Red selected.
                                        // Splitting only on '\n' keeps any '\r' inside the values,
                                        // an empty value gives one blank option, and a null value
                                        // throws, which is caught below.
                                        foreach (string s in par.ProP_Value.Split('\n'))
                                        {
                                            // Encoded once and used both as the submitted value
                                            // and as the visible text, so the two always match.
                                            string selstr = HttpUtility.HtmlEncode(s);
                                            sbhd.Append("<option value=\"" + selstr + "\"");
                                            if (isCheckedCount == 1)
                                            {
                                                sbhd.Append(" selected=\"selected\" ");
                                                isCheckedCount = 0;
                                            }
                                            sbhd.Append(">" + selstr + "</option>");
                                        }
                                        sbhd.Append("</select>");
                                        sbhd.Append("</td>");
                                        sbhd.Append("</tr>");

                                        // Each rendered control adds one hidden hdparmName input
                                        // carrying its property ID, so a posted form carries the
                                        // list of property control names under one repeated key.
                                        strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        break;

                                    case 2:
                                        //单选
                                        sbhd.Append("<tr>");
                                        sbhd.Append("<td align=\"right\">");
                                        sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                        sbhd.Append("</td>");
                                        sbhd.Append("<td align=\"left\">");
                                        foreach (string s in par.ProP_Value.Split('\n'))
                                        {
                                            string selstr = HttpUtility.HtmlEncode(s);
                                            // All radios of one property share the property ID as
                                            // their name, so the browser lets only one be chosen
                                            // and the first line starts checked.
                                            sbhd.Append("<input type=\"radio\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" value=\"" + selstr + "\"");
                                            if (isCheckedCount == 1)
                                            {
                                                sbhd.Append(" checked=\"checked\" ");
                                                isCheckedCount = 0;
                                            }
                                            sbhd.Append("/>" + selstr);
                                        }
                                        sbhd.Append("</td>");
                                        sbhd.Append("</tr>");

                                        strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        break;

                                    case 3:
                                        //复选
                                        sbhd.Append("<tr>");
                                        sbhd.Append("<td align=\"right\">");
                                        sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                        sbhd.Append("</td>");
                                        sbhd.Append("<td align=\"left\">");
                                        foreach (string s in par.ProP_Value.Split('\n'))
                                        {
                                            string selstr = HttpUtility.HtmlEncode(s);
                                            // Checkboxes share the property ID as their name, so
                                            // several checked values post under that one key; only
                                            // the first starts checked.
                                            sbhd.Append("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" value=\"" + selstr + "\"");
                                            if (isCheckedCount == 1)
                                            {
                                                sbhd.Append(" checked=\"checked\" ");
                                                isCheckedCount = 0;
                                            }
                                            sbhd.Append(" />" + selstr);
                                        }
                                        sbhd.Append("</td>");
                                        sbhd.Append("</tr>");

                                        strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        break;

                                    case 4:
                                        //文本
                                        sbhd.Append("<tr>");
                                        sbhd.Append("<td align=\"right\">");
                                        sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                        sbhd.Append("</td>");
                                        sbhd.Append("<td align=\"left\">");
                                        // Free-text control with no default value; the multi-line
                                        // values in ProP_Value are ignored for this type.
                                        sbhd.Append("<input type=\"text\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        sbhd.Append("</td>");
                                        sbhd.Append("</tr>");

                                        strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        break;

                                    case 5:
                                        //多行文本
                                        sbhd.Append("<tr>");
                                        sbhd.Append("<td align=\"right\">");
                                        sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                        sbhd.Append("</td>");
                                        sbhd.Append("<td align=\"left\">");
                                        // Same as type 4 but multi-line, with a fixed size of 23
                                        // columns by 6 rows.
                                        sbhd.Append("<textarea name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" cols=\"23\" rows=\"6\"></textarea>");
                                        sbhd.Append("</td>");
                                        sbhd.Append("</tr>");

                                        strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                        break;
                                }
                            }
                            // Closed only if the loop finished; an exception jumps to the catch
                            // and leaves the table unclosed before the error text.
                            sbhd.Append("</table>");
                        }
                        catch (Exception ex)
                        {
                            // The error text is added to the property part only; hidden inputs
                            // already appended to strbr for earlier properties are still written
                            // out.
                            sbhd.Append("查询扩展属性时出错，详细信息：" + ex.ToString());
                        }
                    }
                    else
                    {
                        //全局扩展属性
                        List<Model.PelneLor_ProProperty> modelListProP = bll.GetList();
                        // Reached only when no property matched the given ID: the properties
                        // returned by GetList are filtered below to those with a null Pro_ID, and
                        // each is rendered with the same controls as above.
                        if (modelListProP.Count > 0)
                        {
                            try
                            {
                                sbhd.Append("<table>");
                                foreach (Model.PelneLor_ProProperty p in modelListProP)
                                {
                                    Model.PelneLor_ProProperty par = p;
                                    // Only a null Pro_ID counts as global here; an empty-string
                                    // Pro_ID is not, unlike the brand fallback, which accepts both
                                    // null and empty.
                                    if (par.Pro_ID == null)
                                    {
                                        // Reset for each global property so that each property's
                                        // first value is the default.
                                        int isCheckedCount = 1; //选中

                                        // Same type-to-control mapping as the branch above: 1
                                        // select, 2 radio, 3 checkbox, 4 text, 5 textarea, and any
                                        // other type skipped.
                                        switch (par.ProP_Type)
                                        {
                                            case 1:
                                                //下拉
                                                sbhd.Append("<tr>");
                                                sbhd.Append("<td align=\"right\">");
                                                sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                                sbhd.Append("</td>");
                                                sbhd.Append("<td align=\"left\">");
                                                sbhd.Append("<select name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" id=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\">");
                                                // Same line-per-option split as above, with the same
                                                // handling of '\r', of empty values and of null
                                                // values.
                                                foreach (string s in par.ProP_Value.Split('\n'))
                                                {
                                                    string selstr = HttpUtility.HtmlEncode(s);
                                                    sbhd.Append("<option value=\"" + selstr + "\"");
                                                    if (isCheckedCount == 1)
                                                    {
                                                        sbhd.Append(" selected=\"selected\" ");
                                                        isCheckedCount = 0;
                                                    }
                                                    sbhd.Append(">" + selstr + "</option>");
                                                }
                                                sbhd.Append("</select>");
                                                sbhd.Append("</td>");
                                                sbhd.Append("</tr>");

                                                // Keeps the hidden-input list in step with the
                                                // rendered controls, one entry per property actually
                                                // shown.
                                                strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                break;

                                            case 2:
                                                //单选

                                                sbhd.Append("<tr>");
                                                sbhd.Append("<td align=\"right\">");
                                                sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                                sbhd.Append("</td>");
                                                sbhd.Append("<td align=\"left\">");
                                                foreach (string s in par.ProP_Value.Split('\n'))
                                                {
                                                    string selstr = HttpUtility.HtmlEncode(s);
                                                    // Shared name groups the radios per property; the
                                                    // first line is checked.
                                                    sbhd.Append("<input type=\"radio\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" value=\"" + selstr + "\"");
                                                    if (isCheckedCount == 1)
                                                    {
                                                        sbhd.Append(" checked=\"checked\" ");
                                                        isCheckedCount = 0;
                                                    }
                                                    sbhd.Append("/>" + selstr);
                                                }
                                                sbhd.Append("</td>");
                                                sbhd.Append("</tr>");

                                                strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                break;

                                            case 3:
                                                //复选
                                                sbhd.Append("<tr>");
                                                sbhd.Append("<td align=\"right\">");
                                                sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                                sbhd.Append("</td>");
                                                sbhd.Append("<td align=\"left\">");
                                                foreach (string s in par.ProP_Value.Split('\n'))
                                                {
                                                    string selstr = HttpUtility.HtmlEncode(s);
                                                    // The first checkbox is prechecked; the rest post
                                                    // only if the user ticks them.
                                                    sbhd.Append("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" value=\"" + selstr + "\"");
                                                    if (isCheckedCount == 1)
                                                    {
                                                        sbhd.Append(" checked=\"checked\" ");
                                                        isCheckedCount = 0;
                                                    }
                                                    sbhd.Append(" />" + selstr);
                                                }
                                                sbhd.Append("</td>");
                                                sbhd.Append("</tr>");

                                                strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                break;

                                            case 4:
                                                //文本

                                                sbhd.Append("<tr>");
                                                sbhd.Append("<td align=\"right\">");
                                                sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                                sbhd.Append("</td>");
                                                sbhd.Append("<td align=\"left\">");
                                                // Rendered empty; ProP_Value is not used for text
                                                // inputs.
                                                sbhd.Append("<input type=\"text\" name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                sbhd.Append("</td>");
                                                sbhd.Append("</tr>");

                                                strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                break;

                                            case 5:
                                                //多行文本
                                                sbhd.Append("<tr>");
                                                sbhd.Append("<td align=\"right\">");
                                                sbhd.Append(HttpUtility.HtmlEncode(par.ProP_Filed) + "：");
                                                sbhd.Append("</td>");
                                                sbhd.Append("<td align=\"left\">");
                                                // Rendered empty, with the same 23 by 6 size as the
                                                // category-specific branch.
                                                sbhd.Append("<textarea name=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" cols=\"23\" rows=\"6\"></textarea>");
                                                sbhd.Append("</td>");
                                                sbhd.Append("</tr>");

                                                strbr.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + HttpUtility.HtmlEncode(par.ProP_ID) + "\" />");
                                                break;
                                        }
                                    }


                                }
                                // Written even if every global property was filtered out or
                                // skipped, which yields an empty table.
                                sbhd.Append("</table>");
                            }
                            catch (Exception ex)
                            {
                                // As above, partial rows stay in sbhd ahead of the error text.
                                sbhd.Append("查询扩展属性时出错，详细信息：" + ex.ToString());
                            }
                        }
                        else
                        {
                            // Shown when there are neither category properties nor any properties
                            // at all; the text says the chosen product category has no extended
                            // properties.
                            sbhd.Append("您所选择的商品分类下没有扩展属性");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from the business-layer lookups themselves, such as an
                    // exception from GetModelByClssID or GetList, and writes the exception text
                    // into the property part.
                    sbhd.Append("程序错误，详细信息" + ex.ToString());
                }
            }

            // The response is the brand part, a literal "|", then the property table and finally
            // the hidden inputs. If brandID is absent the text starts with "|", and if propertyID
            // is absent nothing follows it.
            Response.Write(sb.ToString() + "|" + sbhd.ToString() + strbr.ToString());
        }
       
    }
}
