/*
 * Renders storefront template tags as HTML fragments. Each public method reads categories,
 * products, brands, comments, circle records or cart state, either through the BLL classes or a
 * direct SqlHelper query, and joins the markup into a string it returns. Many methods read
 * HttpContext.Current query, form or session values such as ID, classID, qz_ID, page, MemberID and
 * MemberName, so they only work inside an ASP.NET request. The category tags walk a two-level
 * tree: they ask for rows with ProC_FatherID 0, then for the children of each parent's ProC_ID.
 * Several list methods share one in-memory paging scheme driven by the page parameter, and
 * PelneLor_Product combines getProWhereStr, getProOrderStr and the small formatting helpers near
 * the end into one query and a grouped list. No state is kept between calls; each call builds its
 * own BLL and WebsitePz objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using PelneLor.Common;
using PelneLor.Model;
using PelneLor.BLL;
using PelneLor.SQLServerDAL;
using PelneLor.Web;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 动态标签处理 1xx
    /// </summary>
    public class DynamicTag
    {
        /// <summary>
        /// 商品分类 ul形式 PelneLor_ProClass 1113
        /// </summary>
        /// <param name="BColnum">显示大分类数量,0表示全部分类</param>
        /// <param name="SColnum">产生大分类下的子分类数量，0表示全部分类</param>
        ///<param name="DisClass">0:全部分类,1：二级全部分类,2:一级全部分类</param>
        /// <param name="RefClassId">从哪个ID开始</param>
        /// <param name="OneStyle">一级分类的样式</param>
        /// <param name="Bstyle">一级分类li节点的样式</param>
        /// <param name="Sstyle">二级分类li节点的样式</param>
        /// <returns></returns>
        public string PelneLor_ProClass(int BColnum, int SColnum, int DisClass, int RefClassId, string OneStyle, string Bstyle, string Sstyle, int paishu, int ShowNum)
        {
            // The builder stays empty, and an empty string is returned, unless the branch below
            // runs and appends rows before any failure.
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            WebsitePz webcur = new WebsitePz();
            // Only DisClass 2 produces markup; every other value falls through to return an empty
            // string.
            if (DisClass == 2)//一级分类显示---为了商城首页
            {
                BLL.Pro_Categories bll = new BLL.Pro_Categories();
                // Top-level categories are those whose ProC_FatherID is 0. The same column queried
                // with a parent's ProC_ID gives that parent's children, so this method makes one
                // extra BLL query per parent.
                List<Model.Pro_Categories> list = bll.GetListByColumn("ProC_FatherID", 0);

                // Any exception while building rows is swallowed, so the caller gets whatever
                // markup was appended before the failure, which can end inside an unfinished li.
                try
                {

                    foreach (Model.Pro_Categories className in list)
                    {

                        // Each parent yields two sibling li elements. The first has class Bstyle
                        // and holds OneStyle plus the parent link to class.aspx. The second has
                        // class Sstyle and holds all of that parent's children on one line.
                        stream.Append("<li class=\"" + Bstyle + "\">" + OneStyle);
                        stream.Append("<a href=\"" + webcur.WP_WbanDZ + "class.aspx?ClassId=" + className.ProC_ID.ToString() + "\">" + className.ProC_CategroiesName + "</a>");
                        stream.Append("</li>");
                        stream.Append("<li class=\"" + Sstyle + "\">");
                        List<Model.Pro_Categories> _listSecondClass = bll.GetListByColumn("ProC_FatherID", className.ProC_ID);
                        foreach (Model.Pro_Categories list_secondClass in _listSecondClass)
                        {

                            // Child links go to secondClass.aspx and call the page scripts Dis(id)
                            // on mouse move and DisplayNone() on mouse out. Every child, including
                            // the last, is followed by a bar separator between non-breaking
                            // spaces. Names are trimmed and inserted as stored.
                            stream.Append("<a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + list_secondClass.ProC_ID.ToString() + "\" "
                            + " onMouseMove=\"Dis(" + list_secondClass.ProC_ID + ")\" onMouseOut=\"DisplayNone()\">"
                            + list_secondClass.ProC_CategroiesName.Trim() + "</a>&nbsp;|&nbsp;");
                        }
                        stream.Append("</li>");
                    }

                }
                catch
                {

                }

            }

            return stream.ToString();
        }

        /// <summary>
        /// 分类样式
        /// </summary>
        /// <param name="classname"></param>
        /// <returns></returns>
        public int classnamecount(string classname)
        {

            // bs is the returned count. z tracks single-byte characters and starts at 1, so the
            // first single-byte character makes z even and is counted at once.
            int bs = 0;
            int z = 1;
            // Each double-byte character adds one; single-byte characters add one for the first
            // and then one for every second after it. Trace for "ab1": 'a' makes z 2, bs 1 and z
            // 0; 'b' makes z 1; '1' makes z 2 and bs 2, so the result is 2. An empty string
            // returns 0.
            for (int i = 0; i < classname.Length; i++)
            {
                string strName = classname.Substring(i, 1);
                // The byte count comes from Encoding.Default, which follows the runtime and system
                // code page, so whether a non-ASCII character counts as 2 depends on that setting.
                int len = Encoding.Default.GetByteCount(strName);
                if (len == 2)
                {
                    bs += 1;
                }
                else
                {
                    z += 1;
                    // Resetting z to 0 after a counted pair leaves the next single-byte character
                    // with z odd, so it is not counted until a partner follows.
                    if (z % 2 == 0)
                    {
                        bs += 1;
                        z = 0;
                    }
                }
            }
            return bs;
        }

        /// <summary>
        /// 全部分类标签YXShop_ClassMenu
        /// </summary>
        /// <returns></returns>
        public string PelneLor_ClassMenu(string firstClassLogo, string secondClassLogo)
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            WebsitePz webcur = new WebsitePz();
            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            // Only the first level is fetched here; each parent triggers its own child query
            // inside the loop.
            List<Model.Pro_Categories> list = bll.GetListByColumn("ProC_FatherID", 0);

            // Exceptions are swallowed and the partial markup built so far is returned.
            try
            {
                foreach (Model.Pro_Categories className in list)
                {
                    // Each parent li has the fixed class hide and contains its link, with
                    // firstClassLogo before the name, followed by a nested ul of its children.
                    stream.Append("<li class=\"hide\">");
                    stream.Append("<a href=\"" + webcur.WP_WbanDZ + "class.aspx?ClassId=" + className.ProC_ID.ToString() + "\">" + firstClassLogo + className.ProC_CategroiesName + "</a>");
                    stream.Append("<ul>");
                    List<Model.Pro_Categories> _listSecondClass = bll.GetListByColumn("ProC_FatherID", className.ProC_ID);

                    foreach (Model.Pro_Categories list_secondClass in _listSecondClass)
                    {
                        stream.Append("<li>");
                        // Child links put secondClassLogo before the trimmed name and point to
                        // secondClass.aspx with the child's ProC_ID.
                        stream.Append("<a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + list_secondClass.ProC_ID.ToString() + "\" >" + secondClassLogo + list_secondClass.ProC_CategroiesName.Trim() + "</a>");
                        stream.Append("</li>");
                    }
                    stream.Append("</ul>" + "<li>");
                }
            }
            catch
            {

            }
            return stream.ToString();

        }

        /// <summary>
        /// 分类列表YXShop_allProClass
        /// </summary>
        /// <returns>一个分类列表</returns>
        public string PelneLor_allProClass(string firstClassLogo, string secondClassLogo)
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            WebsitePz webcur = new WebsitePz();
            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            // The first level is fetched once; an empty list returns a plain notice in place of
            // markup.
            List<Model.Pro_Categories> list = bll.GetListByColumn("ProC_FatherID", 0);

            if (list.Count > 0)
            {
                try
                {
                    // i counts the parents already written. c, recomputed as i / 2, groups parents
                    // in pairs, so the ul id alternates every two parents while the dl class
                    // alternates with every parent.
                    int i = 0;
                    int c = 0;

                    foreach (Model.Pro_Categories className in list)
                    {
                        c = i / 2;
                        // Worked sequence: i 0 gives sys_line1 and sys_subList1, i 1 gives
                        // sys_line2 and sys_subList1, i 2 gives sys_line1 and sys_subList2, i 3
                        // gives sys_line2 and sys_subList2, and i 4 starts the cycle again.
                        if (i % 2 == 0)
                        {
                            stream.Append("<dl class='sys_line1'>");
                        }
                        else
                        {
                            stream.Append("<dl class='sys_line2'>");
                        }
                         // The parent name is plain text inside a dt; in this layout the
                         // first-level category has no link.
                         stream.Append("<dt class=\"sys_title\" \n>"+className.ProC_CategroiesName+"</dt>"+"");
                        List<Model.Pro_Categories> _listSecondClass = bll.GetListByColumn("ProC_FatherID", className.ProC_ID);
                        c = i / 2;
                        if (c % 2 == 0)
                        {
                            stream.Append("<dd class=\"sys_subList\"><ul id=\"sys_subList1\">");
                        }
                        else
                        {
                            stream.Append("<dd class=\"sys_subList\"><ul id=\"sys_subList2\">");
                        }
                        // i is advanced only after both class choices for this parent, so during
                        // those choices it holds the parent's zero-based position.
                        i += 1;

                        foreach (Model.Pro_Categories list_secondClass in _listSecondClass)
                        {

                            // secondClassLogo is written after each child link, inside the same
                            // li.
                            stream.Append("<li><a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + list_secondClass.ProC_ID.ToString() + "\" >"
                               + list_secondClass.ProC_CategroiesName.Trim() + "</a>"+secondClassLogo+"</li>"
                                
                                );

                        }
                        stream.Append("</ul></dd></dl>\n");
                    }
                    //enemdl 枚完整个dl标签后，把dl的分块结束
                    stream.Append("</div>");

                }
                catch (Exception e)
                {
                    // Any failure returns a heading followed by the full exception text, which the
                    // page shows in place of the list.
                    return "标签错误，详细信息：<br />" + e.ToString();
                }
            }
            else
            {
                return "暂无商品分类";
            }


            return stream.ToString();
        }

        /// <summary>
        /// Lays out the children of parId as column divs that alternate between sys_col1 and
        /// sys_col2, colNum category blocks to a column. Each block has a dt title and a dd listing
        /// its children, with secondClassLogo between child links.
        /// </summary>
        public string PelneLor_allProClasser(string firstClassLogo, string secondClassLogo, int colNum,int parId)
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            WebsitePz webcur = new WebsitePz();
            BLL.Pro_Categories bll = new BLL.Pro_Categories();

            // A negative parent id is raised to 0, the root, so the top-level categories are
            // listed.
            if (parId < 0) { parId = 0; }
            List<Model.Pro_Categories> firstClass = bll.GetListByColumn("ProC_FatherID", parId);

            if (firstClass.Count > 0)
            {
                try
                {

                    // A colNum below 1 becomes 1, so the modulo test below never divides by zero
                    // and each column holds at least one block.
                    if (colNum < 1) { colNum = 1; }
                    // parity is 1 while a sys_col1 div is open and -1 while a sys_col2 div is
                    // open. It becomes 1 when the first div opens at i 0.
                    int parity = -1;
                    //parity=1，奇数列；parity=-1，偶数列
                    for (int i = 0; i < firstClass.Count; i++)
                    {
                        if (i == 0)
                        {
                            parity = 1;
                            stream.Append("<div class='sys_col1'>");
                        }
                        // Every colNum-th item after the first closes the open div and opens the
                        // other kind. Example with colNum 2 and five categories: items 0 and 1 go
                        // in sys_col1, items 2 and 3 in sys_col2, item 4 in a new sys_col1, and
                        // the close after the loop ends it.
                        if (i % colNum == 0 && i > 0)
                        {
                            if (parity == 1)
                            {
                                parity = -1;
                                stream.Append("</div><div class='sys_col2'>");
                            }
                            else
                            {
                                parity = 1;
                                stream.Append("</div><div class='sys_col1'>");
                            }
                        }
                        stream.Append("<dl class='sys_cItem'>");
                        stream.Append("<dt class='sys_cItemTitle'>" + firstClass[i].ProC_CategroiesName + "</dt>");
                        // One child query is made per first-level category.
                        List<Model.Pro_Categories> secondClass = bll.GetListByColumn("ProC_FatherID", firstClass[i].ProC_ID);
                        if (secondClass.Count > 0)
                        {
                            int k = 0;
                            stream.Append("<dd class='sys_cItemSubList'><ul>");
                            foreach (Model.Pro_Categories sec in secondClass)
                            {
                                // A separator li is written before every child except the first,
                                // so n children get n - 1 separators.
                                if (k > 0) { stream.Append("<li class='sys_spilt'>" + secondClassLogo + "</li>"); }
                                stream.Append("<li><a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + sec.ProC_ID.ToString() + "\" >"
                                       + sec.ProC_CategroiesName.Trim() + "</a></li>"
                                        );
                                k++;
                            }
                            stream.Append("</ul></dd>");
                        }
                        else
                        {
                            // A category without children still gets a dd, holding a fixed notice,
                            // so every dl keeps the same dt and dd shape.
                            stream.Append("<dd>该分类没有子分类</dd>");
                        }

                        stream.Append("</dl>");
                    }
                    // This closes whichever column div is open. The loop only runs when there is
                    // at least one category, so a div is always open at this point.
                    stream.Append("</div>");

                }
                catch (Exception e)
                {
                    // As in PelneLor_allProClass, a failure returns a heading plus the exception
                    // text in place of the layout.
                    return "标签错误，详细信息：<br />" + e.ToString();
                }
            }
            else
            {
                return "暂无商品分类";
            }


            return stream.ToString();
        }

        /// <summary>
        /// 搜索商品时的商品分类选择标签
        /// </summary>
        /// <param name="showLevel">展示一级分类下面的多少个二级分类</param>
        /// <returns></returns>
        public string PelneLor_ClassForSearch(int showLevel)
        {
            System.Text.StringBuilder menu = new System.Text.StringBuilder();
            // The select is submitted under the name ID. Option 0 stands for all categories; every
            // other option carries a top-level ProC_ID and shows its name.
            menu.Append("<select name=\"ID\" class=\"classFormSearch\">");
            menu.Append("<option value=\"0\">所有分类</option>");

            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            // Only top-level categories are listed. If there are none, the select holds just the
            // all-categories option.
            List<Model.Pro_Categories> firstClass = bll.GetListByColumn("ProC_FatherID", 0);
            if (firstClass.Count > 0)
            {
                foreach (Model.Pro_Categories fclass in firstClass)
                {
                    menu.Append("<option value=\"" + fclass.ProC_ID + "\">" + fclass.ProC_CategroiesName + "</option>");
                }
            }
            menu.Append("</select>");
            return menu.ToString();
        }


        /// <param name="showType">0:一级分类，二级分类；1：显示一级分类，二级在当前类别下</param>
        /// <param name="classType">0:全部分类，1：大类</param>
        /// <returns>PelneLor_classUnderShow</returns>
        public string PelneLor_classUnderShow(int showType, int classType, string Bstyle, string OneStyle, string Sstyle)
        {
            // Convert.ToInt32 turns a missing classID into 0 and throws FormatException for
            // non-numeric text; this method does not catch it.
            int classId = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["classID"]);

            System.Text.StringBuilder menu = new System.Text.StringBuilder();

            BLL.Pro_Categories bll = new BLL.Pro_Categories();

            WebsitePz webcur = new WebsitePz();

            // GetId returns a list. A null or empty list means the id is unknown, and an empty
            // string is returned before any markup is written.
            List<Model.Pro_Categories> currClassList = bll.GetId(classId);
            if (currClassList == null || currClassList.Count == 0)
            {
                return menu.ToString();
            }
            Model.Pro_Categories currClass = currClassList[0];

            // The current category is written as one Bstyle li with OneStyle before its link. Its
            // children follow as separate Sstyle li elements.
            menu.Append("<li class=\"" + Bstyle + "\">" + OneStyle);

            menu.Append("<a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + currClass.ProC_ID.ToString() + "\">" + currClass.ProC_CategroiesName + "</a>");
            //列出该类下的所有二级分类

            menu.Append("</li>");
            // Children are looked up by the request's classID, which is also the id of currClass.
            List<Model.Pro_Categories> _listSecondClass = bll.GetListByColumn("ProC_FatherID", classId);
            foreach (Model.Pro_Categories list_secondClass in _listSecondClass)
            {

                menu.Append("<li class=\"" + Sstyle + "\">");
                menu.Append("<a href=\"" + webcur.WP_WbanDZ + "secondClass.aspx?ClassId=" + list_secondClass.ProC_ID.ToString() + "\" >"
                    + list_secondClass.ProC_CategroiesName.Trim() + "</a>");
                menu.Append("</li>");
            }
            return menu.ToString();
        }


        /// <summary>
        /// 商品点评提交栏目 1248  PelneLor_addComment
        /// </summary>
        /// <returns></returns>
        public string PelneLor_addComment()
        {
            WebsitePz webcur = new WebsitePz();
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            // The form submits back to the current page with act=comment. The values are sent
            // under the field names txtUserName, chbGuest (value 1 when anonymous is ticked),
            // txtUserPwd and comentContent.
            stream.Append("<form id=\"comment\" action=\"?act=comment\">");
            // [$WebUrl$] and [$WebSkins$] are written literally as template tokens and are not
            // resolved in this method.
            stream.Append("<li><img src=\"[$WebUrl$][$WebSkins$]/images/content_img7.jpg\"></Li>");
            stream.Append("<li>用户名：<input type=\"text\" id=\"txtUserName\" name=\"txtUserName\" class=\"userNameForComment\" />&nbsp;&nbsp;&nbsp;&nbsp;<input type=\"checkbox\" name=\"chbGuest\" value=\"1\" class=\"chbGuestForComment\" />匿名</Li>");
            stream.Append("<li>密\u3000码：<input type=\"password\" name=\"txtUserPwd\" class=\"pwdForComment\" /></Li>");
            stream.Append("<li>评\u3000论：<textarea name=\"comentContent\" rows=\"5\" cols=\"30\"></textarea>&nbsp;&nbsp;&nbsp;&nbsp;");
            // The image input acts as the form's submit button.
            stream.Append("<input type=\"image\" src=\"[$WebUrl$][$WebSkins$]/images/content_img8.jpg\" style=\"addCommentForComment\"></Li>");
            stream.Append("</form>");
            return stream.ToString();
        }

        /// <summary>
        /// 产品相同分类标签目录YXShop_sameClass
        /// </summary>
        /// <returns></returns>
        public string PelneLor_sameClass(string classStyle, string classNameLogo)
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            BLL.Pro_Categories bll = new BLL.Pro_Categories();
            WebsitePz webcur = new WebsitePz();
            // ID is the product id from the query string. A missing or non-numeric value makes
            // int.Parse throw, and the catch turns that into an invalid-id message.
            string proid = HttpContext.Current.Request.QueryString["ID"];
            try
            {
                int proID = int.Parse(proid);
                BLL.Product bllPro = new BLL.Product();
                List<Model.Product> proList = bllPro.GetId(proID);
                if (proList.Count > 0)
                {
                    Model.Product proModel = proList[0];
                    // Pro_CID is held as a string and converted to the category id; a non-numeric
                    // value also ends in the catch.
                    string proClassID = proModel.Pro_CID;
                    List<Model.Pro_Categories> currProClass = bll.GetId(Convert.ToInt32(proClassID));
                    if (currProClass.Count > 0)
                    {
                        // Siblings are found by searching for categories whose ProC_FatherID
                        // equals the current category's ProC_CategroiesID.
                        List<Model.Pro_Categories> cpcList = bll.GetListByColumn("ProC_FatherID", currProClass[0].ProC_CategroiesID);
                        foreach (Model.Pro_Categories cpcModel in cpcList)
                        {
                            // These links use WP_Wzdz with class.aspx?ID=, while the category
                            // menus above use WP_WbanDZ with ClassId=.
                            stream.Append("<li class=\"" + classStyle + "\">"+classNameLogo+"<a href=\"" + webcur.WP_Wzdz + "class.aspx?ID=" + cpcModel.ProC_ID + "\">"
                                + cpcModel.ProC_CategroiesName + "</a>");
                        }
                        // An existing category with no siblings returns an empty string, not the
                        // no-siblings message.
                        return stream.ToString();
                    }
                    else
                    {
                        return "该商品暂无同级分类";
                    }
                }
                else
                {
                    return "该商品暂无同级分类";
                }
            }
            catch
            {
                return "传入的商品ID错误！";
            }


        }

        /// <summary>
        /// PelneLor_sameSaleTop 1260
        /// </summary>
        /// <param name="showNum">展示数量</param>
        /// <param name="titleNum">商品名称截取长度</param>
        /// <returns></returns>
        public string PelneLor_sameSaleTop(int showNum, int titleNum, string titleLogo)
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            // The product id comes from the ID query parameter. Parse failures, and any failure
            // below, end in the catch, which appends the exception text to the message.
            string proid = HttpContext.Current.Request.QueryString["ID"];
            try
            {
                int proID = int.Parse(proid);
                BLL.Product proModel = new BLL.Product();
                // GetSameSaleTop is given showNum, the string "0", the product id and the string
                // "1"; only the first table of the DataSet is read.
                DataSet dst = proModel.GetSameSaleTop(showNum, "0", proID, "1");
                if (dst != null)
                {
                    if (dst.Tables[0].Rows.Count > 0)
                    {
                        WebPublic wap = new WebPublic();
                        DataTable tableRelation = dst.Tables[0];
                        for (int i = 0; i < tableRelation.Rows.Count; i++)
                        {
                            // Each product yields two li elements: first an image link, then a
                            // title link with titleLogo before the name, which SetLenEnd cuts to
                            // titleNum, followed by the shop price wrapped in the currency sign
                            // and 元.
                            stream.Append("<li><a href=\"ProductContent.aspx?ID=" + tableRelation.Rows[i]["Pro_ID"] + "\"><img src=\"" + tableRelation.Rows[i]["Pro_SmallImages"] + "\" class=\"sameSaleImg\"></a></li>");
                            stream.Append("<li><a href=\"ProductContent.aspx?ID=" + tableRelation.Rows[i]["Pro_ID"] + "\">" + titleLogo + wap.SetLenEnd(Convert.ToString(tableRelation.Rows[i]["Pro_Name"]), titleNum) + "</a><span style=\"sameSaleTopStyle\">￥" + tableRelation.Rows[i]["Pro_ShopPrice"] + "元</span></li>");
                        }
                        return stream.ToString();
                    }
                    else
                    {
                        return "暂无排行数据";
                    }
                }
                else
                {
                    return "暂无排行数据";
                }
            }
            catch (Exception e)
            {
                return "传入的商品ID错误！" + e.ToString();
            }
        }

        /// <summary>
        /// PelneLor_selectProByBrand 1261
        /// </summary>
        /// <param name="showProCount"></param>
        /// <returns></returns>
        public string PelneLor_selectProByBrand(int showProCount)
        {
            // classID is passed on as a string. If it is null or empty, the method returns a
            // notice without touching the database.
            string currClassID = HttpContext.Current.Request.QueryString["classID"];
            if (string.IsNullOrEmpty(currClassID))
            {
                return "该分类下暂无无品牌";
            }
            else
            {
                System.Text.StringBuilder stream = new System.Text.StringBuilder();
                BLL.Pro_Categories cpcModel = new BLL.Pro_Categories();
                // getHoldBrand returns the brands present in this category. A null DataSet returns
                // the same notice, wrapped in an li.
                DataSet ds = cpcModel.getHoldBrand(currClassID);
                if (ds != null)
                {
                    BLL.Pro_Brand brandModel = new BLL.Pro_Brand();
                    DataTable dt = ds.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Brand links stay on the current page and add brandID and the URL-encoded
                        // classID to the query string.
                        stream.Append("<li class=\"hard-right2-2\"><a href=\"?brandID=" + dt.Rows[i]["Brand_ID"] + "&classID=" + HttpUtility.UrlEncode(currClassID) + "\">" + dt.Rows[i]["Brand_Name"] + "</a>");
                        // Any nonzero showProCount adds a product count per brand, which costs one
                        // countHoldPro call per row.
                        if (showProCount != 0)
                        {
                            stream.Append("<span class=\"brandHoldPro\">(" + brandModel.countHoldPro(Convert.ToInt32(dt.Rows[i]["Brand_ID"])) + ")</span>");
                        }
                        stream.Append("</li>");
                    }
                    // An empty table leaves the builder empty. That case returns the fallback li
                    // rather than an empty string.
                    return stream.ToString().Length == 0 ? "<li class=\"hard-right2-2\">该分类下暂无无品牌</li>" : stream.ToString();
                }
                else
                {
                    return "<li class=\"hard-right2-2\">该分类下暂无无品牌</li>";
                }
            }
        }

        /// <summary>
        /// PelneLor_searchProResult 1271
        /// </summary>
        /// <returns></returns>
        public string PelneLor_searchProResult(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow)
        {
            BLL.Product proModel = new BLL.Product();
            Substation sub = new Substation();
            // The only value this method adds is ParentPath from a new Substation; the tag
            // parameters pass to the Product BLL unchanged, and the BLL builds the markup.
            string parentPath = sub.ParentPath;

            return proModel.PelneLor_searchProResult(letterShowNum, picLetterShowNum, picListShowNum, userPriceListShow, introShow, introShowNum, titleNum, classShow, brandShow, stateShow, parentPath);
        }


        /// <summary>
        /// PelneLor_SearchProResulter 1271
        /// </summary>
        /// <returns></returns>
        public string PelneLor_SearchProResulter(int letterShowNum, int picLetterShowNum, int picListShowNum, int userPriceListShow, int introShow, int introShowNum, int titleNum, int classShow, int brandShow, int stateShow)
        {
            BLL.Product proModel = new BLL.Product();
            // This is the same delegation as PelneLor_searchProResult, but it calls the BLL's
            // PelneLor_SearchProResulter.
            string parentPath = new Substation().ParentPath;

            return proModel.PelneLor_SearchProResulter(letterShowNum, picLetterShowNum, picListShowNum, userPriceListShow, introShow, introShowNum, titleNum, classShow, brandShow, stateShow, parentPath);
        }



        //***用户和商城协议


        /// <summary>
        /// PelneLor_RegItem 用户注册协议 1130\1131\1132\1133\1134\ PelneLor_RegItem
        /// </summary>
        /// <returns></returns>
        public string PelneLor_regItem(int rows, int cols)
        {
            return "用户注册协议";
        }


        //***站点地图

        /// <summary>
        /// PelneLor_SiteMap 1148 站点地图
        /// </summary>
        /// <param name="link">格式"<a></a>+&nbsp;.....+"</param>
        /// <returns></returns>
        public string PelneLor_SiteMap(string link, string reUrlLogo, string logo)
        {//<a href="">首页</a>&nbsp;>&nbsp;<a href="">当前分类</a>

            // The trail always starts with a home link to WP_Wzdz; only pages matched by the
            // switch below add more crumbs.
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            WebsitePz webcur = new WebsitePz();    //网站表格实体对象

            //首页
            stream.Append("<a href=\"" + webcur.WP_Wzdz + "\">首页</a>");

            // UrlReferrer is the previous page. Convert.ToString returns an empty string when
            // there is none, and the crumb link then has an empty href.
            string _currClassName = Convert.ToString(HttpContext.Current.Request.UrlReferrer);
            //来源页地址

            String currUrl = Convert.ToString(HttpContext.Current.Request.Url);
            // The page name is the text after the last slash, with the query and extension removed
            // and then lowercased. Example: .../Class.aspx?ClassId=3 gives Class.aspx?ClassId=3,
            // then Class.aspx, then Class, then class.
            string desc = currUrl.Substring((currUrl.LastIndexOf("/") + 1));
            //截取Url中的页面名称

            if (desc.IndexOf("?") != -1)
            {
                desc = desc.Substring(0, desc.IndexOf("?"));
            }
            if (desc.IndexOf(".") != -1)
            {
                desc = desc.Substring(0, desc.IndexOf("."));
            }
            desc = desc.ToLower();
            // Only class is matched. On any other page the result is just the home link, and link
            // is not written.
            switch (desc)
            {
                case "class":
                    {
                        // link is inserted raw as the separator markup before the crumb. The
                        // referrer URL is attribute-encoded because it comes from the request.
                        stream.Append(link);
                        stream.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(_currClassName) + "\">商品分类</a>");
                        break;
                    }
            }
            return stream.ToString();
        }


        /// <summary>
        /// 二级分类商品列表标签  PelneLor_firstClassProShow  1151
        /// </summary>
        /// <returns></returns>
        public string PelneLor_firstClassProShow(int firstClassNum, int letterProNum, string order)
        {
            BLL.Product proModel = new BLL.Product();
            // Passes straight to the Product BLL, which builds and returns the whole markup.
            return proModel.PelneLor_firstClassProShow(firstClassNum, letterProNum, order);
        }

        /// <summary>
        /// 商品对比标签 1169 PelneLor_proComapre
        /// </summary>
        /// <param name="showBrand">是否显示商品品牌</param>
        /// <param name="showIntro">是否显示商品简介</param>
        /// <param name="showWeight">是否显示商品重量</param>
        /// <returns></returns>
        public string PelneLor_proComapre(int showBrand, int showIntro, int showWeight)
        {
            BLL.Product proModel = new BLL.Product();
            // The three show flags are passed unchanged to the Product BLL, which renders the
            // comparison.
            return proModel.PelneLor_proComapre(showBrand, showIntro, showWeight);
        }

        /// <summary>
        /// PelneLor_firstClassHotPro 1197
        /// </summary>
        /// <param name="showNum"></param>
        /// <param name="titleNum"></param>
        /// <param name="titleLogo"></param>
        /// <returns></returns>
        public string PelneLor_firstClassHotPro(int showNum, int titleNum, string titleLogo, string order)
        {
            BLL.Product proModel = new BLL.Product();
            return "";
        }

        /// <summary>
        /// PelneLor_speciaPro 1202 特价商品标签
        /// </summary>
        /// <param name="showNum"></param>
        /// <param name="titleNum"></param>
        /// <param name="titleLogo"></param>
        /// <returns></returns>
        public string PelneLor_speciaPro(int showNum, int titleNum, string titleLogo, string order)
        {
            BLL.Product proModel = new BLL.Product();
            // The four arguments go unchanged to the Product BLL's special-price renderer.
            return proModel.PelneLor_speciaPro(showNum, titleNum, titleLogo, order);

        }
        //========================用户部分=========================此段代码的功能是用于在收货页面点击地址时出发
        /// <summary>
        /// 获取联系人信息
        /// </summary>
        /// <param name="linkmanID">收货地址所在表的字段ID</param>
        /// <param name="userID">用户ID</param>
        /// <returns>用户信息</returns>
        public string GetLinkmanInfo(string linkmanID, int userID)
        {
            // Returns an empty string unless a positive user id is given and the address belongs
            // to that user.
            string content = string.Empty;
            int linkId = 0;
            // A non-numeric linkmanID leaves linkId at 0.
            if (WebUtility.isNumeric(linkmanID)) linkId = Convert.ToInt32(linkmanID);
            if (userID > 0)
            {
                // The address is accepted only if one PelneLor_Linkman row has both this
                // cConnectId and this uUserID. Both values are integers when the text is built.
                string strSql = "Select cConnectId From PelneLor_Linkman where cConnectId=" + linkId + " and uUserID=" + userID;
                var owned = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql);
                // A null result, no table or no rows means the address is not this user's. The
                // method then returns the empty string before the full record is loaded.
                if (owned == null || owned.Tables.Count == 0 || owned.Tables[0].Rows.Count == 0)
                {
                    return content;
                }
                BLL.PelneLor_Linkman bll = new BLL.PelneLor_Linkman();
                // GetModel reloads the full record by id only; the ownership query above is what
                // ties it to the user.
                Model.PelneLor_Linkman model = bll.GetModel(linkId);
                if (model != null)
                {
                   
                    // The table's value attribute carries cConnectId. The editable inputs are
                    // named userName, userAddr, userZip, userPhone, userMobile, userFax and
                    // userEmail.
                    content = string.Format("<table  name='linkmanInfo' id='linkmanInfo' value='{0}'>", model.cConnectId);
                    content += string.Format("<tr align='left' class='title'><th colspan='2'>收货人信息</th></tr>");
                    content += string.Format("<tr><td width='100'>姓名:</td><td width='467'><input type='text'  name='userName' id='userName' value='{0}'/></td></tr>", model.cConnectName);
                    // Province, city and county are shown as text and also kept in the hidden
                    // input addr as one comma-separated value in the order state, city, county.
                    content += string.Format("<tr><td width='100'>省份:</td><td>{0}-{1}-{2}<input id='addr' name='addr' type='hidden' value='{0},{1},{2}'>   请到<a href='#'>个人资料</a>中修改所在省份！</td></tr>", model.state, model.city, model.county);
                    content += string.Format("<tr><td width='100'>地址:</td><td><input type='text'  name='userAddr' id='userAddr' value='{0}'/>请保持收货人省份与收货地址一致！</td></tr>", model.addr);
                    content += string.Format("<tr><td width='100'>邮政编码:</td><td><input type='text'  name='userZip' id='userZip' value='{0}'/>查看邮政号码</td></tr>", model.zip);
                    content += string.Format("<tr><td width='100'>联系电话:</td><td><input type='text'  name='userPhone' id='userPhone' value='{0}'/></td></tr>", model.cConnectPhone);
                    content += string.Format("<tr><td width='100'>手机短信:</td><td><input type='text'  name='userMobile' id='userMobile' value='{0}'/></td></tr>", model.cMobile);
                    content += string.Format("<tr><td width='100'>传真:</td><td><input type='text'  name='userFax' id='userFax' value='{0}'/></td></tr>", model.cConnectFax);
                    content += string.Format("<tr><td width='100'>电子信箱:</td><td><input type='text'  name='userEmail' id='userEmail' value='{0}'/></td></tr></table>", model.cEmail);
                }
            }
            return content;
        }

        //========================用户部分=========================




        /// <summary>
        /// PelneLor_topCommandPro 1203
        /// </summary>
        /// <param name="showNum"></param>
        /// <param name="titleNum"></param>
        /// <param name="titleLogo"></param>
        /// <returns></returns>
        public string PelneLor_topCommandPro(int showNum, int titleNum, string titleLogo, string order)
        {

            BLL.Product proModel = new BLL.Product();
            // Passes straight to the Product BLL's recommended-product renderer.
            return proModel.PelneLor_topCommandPro(showNum, titleNum, titleLogo, order);
        }

        /// <summary>
        /// PelneLor_brandList 1218
        /// </summary>
        /// <param name="colNum"></param>
        /// <param name="titleNum"></param>
        /// <param name="mouseOverColor"></param>
        /// <param name="mouseOutColor"></param>
        /// <returns></returns>
        public string PelneLor_brandList(int colNum, int titleNum, string mouseOverColor, string mouseOutColor)
        {
            WebPublic wb = new WebPublic();
            System.Text.StringBuilder stream = new System.Text.StringBuilder();
            // The outer table opens its first row before the loop; each brand becomes one cell.
            stream.Append("<table class=\"brandListTable\">\n<tr>\n");
            BLL.Pro_Brand brandModel = new BLL.Pro_Brand();
            // GetAll loads every brand, so the number of cells has no upper limit.
            List<Model.Pro_Brand> brandLst = brandModel.GetAll();
            int m = 0;
            foreach (Model.Pro_Brand brand in brandLst)
            {
                stream.Append("<td class=\"brandListTD\">\n");
                // The colours are written after a # inside inline handlers, so mouseOverColor and
                // mouseOutColor are expected as hex digits without the sign.
                stream.Append("<table onMouseOut=\"this.style.backgroundColor='#" + mouseOutColor + "'\" onMouseOver=\"this.style.backgroundColor='#" + mouseOverColor + "'\">\n");
                stream.Append("<tr>\n");
                stream.Append("<td>\n");
                stream.Append("<a href=\"BDetail.aspx?brandID=" + brand.Brand_ID + "\"><img class=\"brandListImg\" src=\"" + brand.Brand_Images + "\" alt=\"" + brand.Brand_Name + "\"></a>" + "\n");
                stream.Append("</td>\n");
                stream.Append("</tr>\n");
                stream.Append("<tr>\n");
                // The caption link shows the brand name cut by SetLenEnd to titleNum and keeps the
                // full name in its title attribute.
                stream.Append("<td align=\"center\">" + " <a href=\"BDetail.aspx?brandID=" + brand.Brand_ID + "\" title=\"" + brand.Brand_Name + "\">" + wb.SetLenEnd(brand.Brand_Name, titleNum) + "</a>" + "\n");
                stream.Append("</td>\n");
                stream.Append(" </tr>\n");
                stream.Append(" </table>\n");
                stream.Append(" </td>\n");
                m++;
                // A row closes after every colNum cells, and colNum 0 makes the modulo throw
                // DivideByZeroException. With colNum 4 and 8 brands, rows close after cells 4 and
                // 8, and the final close then ends an empty row.
                if (m % colNum == 0)
                {
                    stream.Append("</tr>\n<tr>\n");
                }

            }
            stream.Append("</tr>\n</table>");
            return stream.ToString();
        }




        /// <summary>
        /// PelneLor_proInfo 1210 商品标签
        /// </summary>
        /// <param name="proType">商品类型</param>
        /// <param name="showNum">显示多少个商品</param>
        /// <param name="colNum">列</param>
        /// <param name="titleNum">标题截取长</param>
        /// <param name="showImg">显示图片、</param>
        ///  <param name="showMarketPrice">显示市场价格</param>
        ///  <param name="titleLogo">标题标记</param>
        /// <param name="imgTarget">图片连接目标</param>
        ///  <param name="titleTarget">标题连接目标</param>
        /// <returns></returns>
        public string PelneLor_proInfo(int proType, int showNum, int colNum, int titleNum, int showImg, int showMarketPrice, string titleLogo, string imgTarget, string titleTarget)
        {
            BLL.Product proModel = new BLL.Product();

            // Passes all nine display options unchanged to the Product BLL.
            return proModel.PelneLor_proInfo(proType, showNum, colNum, titleNum, showImg, showMarketPrice, titleLogo, imgTarget, titleTarget);
        }

        /// <summary>获取购物车物品总价YXShop_CartList 1104</summary>
        public string ProPrice()
        {
            // ProfileCommon exposes the visitor's shopping cart. The total is formatted with the c
            // format, so the currency symbol and separators follow the current culture.
            ProfileCommon Pcommon = new ProfileCommon();

            // An empty cart yields an empty string rather than a zero amount.
            if (Pcommon.ShoppingCart.CartItems.Count > 0)
            {
                return Pcommon.ShoppingCart.Total.ToString("c");
            }
            else
                return string.Empty;
        }
        /// <summary>PelneLor_CartList 1104</summary>
        public string ProCount()
        {
            ProfileCommon Pcommon = new ProfileCommon();

            // Both branches return the number of cart items, so an empty cart gives "0".
            if (Pcommon.ShoppingCart.CartItems.Count > 0)
            {
                return Pcommon.ShoppingCart.CartItems.Count.ToString();
            }
            else
                return Pcommon.ShoppingCart.CartItems.Count.ToString();
        }


        /// <summary>
        /// 获取用户联系信息中的收货地址
        /// </summary>
        /// <returns>格式:<td><input type="radio" name="ch" value="地址ID">地址</td></returns>
        public string ConAddress()
        {
            StringBuilder sb = new StringBuilder();

            // Without MemberID in the session nothing is written, not even the table.
            if (HttpContext.Current.Session["MemberID"] != null)
            {
                // MemberID is converted to an int before it goes into the query, which selects
                // every saved address of that member.
                string strSql = "Select cConnectId,uUserID,addr From PelneLor_Linkman where uUserID=" + Convert.ToInt32(HttpContext.Current.Session["MemberID"]);

                var ds = SqlHelper.ExecuteDataSet(Configuration.ConnectionString, CommandType.Text, strSql);
                sb.Append("<table width=\"100%\" border='0'>");
                sb.Append("<tr>");

                if (ds.Tables[0].Rows.Count > 0)
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // All addresses go into one table row as radio cells sharing the name ch.
                        // Clicking one passes its cConnectId, the same column GetLinkmanInfo
                        // checks, to the page script showLinkmanInfo.
                        sb.Append(@"<td><input type=""radio"" name=""ch"" onclick=""showLinkmanInfo(this.value)"" value=""" + ds.Tables[0].Rows[i]["cConnectId"].ToString() + @""">" + ds.Tables[0].Rows[i]["addr"].ToString() + @"</td>");
                    }

                }
                sb.Append("<tr>");
                sb.Append("</table>");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 网站说明-圈子等级
        /// </summary>
        public string ExInfo1()
        {


            // Circles are loaded in full, sorted by Number descending, and then paged in memory.
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();

            StringBuilder sb = new StringBuilder(); ;
            sb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");

            // GetListpx receives a clause that starts with ORDER BY, so no rows are filtered out.
            string strWhere = " ORDER BY Number desc ";

            List<Model.GarrenixEstablish> ls = bll.GetListpx(strWhere);
            // b is the 1-based first item and n the exclusive end index. pg, computed next, is the
            // page count at ten per page: 23 records give ceil(2.3) = 3, and no records give 0.
            int b = 1;
            int n = 1;
            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                // int.Parse throws FormatException for a non-numeric page value; nothing in this
                // method catches it.
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                // Pages out of range fall back to 1. When pg is 0, every page number is out of
                // range, so page becomes 1 and the loop below writes nothing.
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            // The start is (page - 1) * 10 + 1, so page 3 gives 21 and reading begins at index 20.
            // For page 1 the formula already gives 1.
            if (page == 1)
                b = 1;
            //结束
            n = 16 * page;
            // The end bound is 16 times the page, capped at the list size, so page 1 lists items 0
            // to 15 when that many exist.
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            for (int i = b - 1; i < n; i++)
            {
                // Each circle links to Garrenixxx.aspx with its ID as qz_ID, and the name is
                // inserted as stored.
                sb.Append("<a href='Garrenixxx.aspx?qz_ID=" + ls[i].ID + "'> " + ls[i].Garrenixname + "</a> ");

            }
            sb.Append("</table>");
            return sb.ToString();

        }
        public string ExInfo2()
        {
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();
            StringBuilder sb = new StringBuilder(); ;
            sb.Append("<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\">");

            // Uses the same paging as ExInfo1, but ranks circles by sticksnumber descending.
            string strWhere = " ORDER BY sticksnumber desc ";

            List<Model.GarrenixEstablish> ls = bll.GetListpx(strWhere);

            int b = 1;
            int n = 1;
            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 16 * page;
            // As in ExInfo1, the end bound is 16 times the page, capped at the count.
            if (n > ls.Count)
            {
                n = ls.Count;
            }
            for (int i = b - 1; i < n; i++)
            {
                sb.Append("<a href='Garrenixxx.aspx?qz_ID=" + ls[i].ID + "'> " + ls[i].Garrenixname + "</a>");

            }


            sb.Append("</table>");
            return sb.ToString();

        }


        /// <summary>
        /// 网站说明
        /// </summary>
        public string ExInfo3()
        {
            BLL.GarrenixRelease bll = new BLL.GarrenixRelease();
            // Posts are sorted by Number descending; the clause is ORDER BY only, so nothing is
            // filtered.
            string strWhere = " ORDER BY Number DESC";
            List<Model.GarrenixRelease> ls = bll.GetListpx(strWhere);


            StringBuilder sb = new StringBuilder(); ;
            // A header ul of four li cells comes first, one for each column: title, author, post
            // time and clicks.
            sb.Append("<ul class='shop-fr-li'>");
            sb.Append("<li class= 'shop-fr-li-1'>帖子名称</li>");
            sb.Append("<li class= 'shop-fr-li-2'>发起人</li>");
            sb.Append("<li class= 'shop-fr-li-3'>发贴时间</li>");
            sb.Append("<li class= 'shop-fr-li-4'>点击数</li>");
            sb.Append("</ul> ");

            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            // Here the end bound is ten per page, so each page shows the same ten-item slice the
            // start index steps through: page 2 covers indices 10 to 19.
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            string MyClass = "";
            for (int i = b - 1; i < n; i++)
            {
                MyClass = "";
                // The row style alternates on the absolute index i, so page 2 also starts at index
                // 10 with shop-fr-li1.
                if (i % 2 == 0)
                {
                    MyClass = "shop-fr-li1";
                }
                else
                {
                    MyClass = "shop-fr-li2";
                }
                sb.Append(" <ul class='" + MyClass + "'>");
                // The title links to Garrenixtt.aspx with the post ID, and the member, time and
                // click count follow as plain cells.
                sb.Append("\t<li class= 'shop-fr-li-1'><a href='Garrenixtt.aspx?qz_ID=" + ls[i].ID + "'> " + ls[i].Headline + "</a></li>");
                sb.Append(" <li class= 'shop-fr-li-2'>" + ls[i].Member + "</li>");
                sb.Append(" \t<li class= 'shop-fr-li-3'>" + ls[i].Sctime + "</li>");
                sb.Append(" <li class= 'shop-fr-li-4'>" + ls[i].Number + "</li>");
                sb.Append("</ul>  ");
            }

            return sb.ToString();

        }
        /// <summary>
        /// 网站说明(queren)
        /// </summary>
        public string ExInfo4()
        {
            StringBuilder sb = new StringBuilder(); ;
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();
            WebPublic wp = new WebPublic();
            // Only circles with Recommend=1 are listed, sorted by Number descending.
            string strWhere = " where Recommend=1 ORDER BY Number desc ";

            List<Model.GarrenixEstablish> ls = bll.GetListpx(strWhere);

            int b = 1;
            int n = 1;
            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 16 * page;
            // The end bound again uses 16 per page, capped at the count.
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            for (int i = b - 1; i < n; i++)
            {
                sb.Append("<ul class='shop-fr-rg2-1'>");
                // The image path is SystemicParameter.DummyList followed by the stored Picture,
                // and the image links to the circle page.
                sb.Append("<Li><a href='Garrenixxx.aspx?qz_ID=" + ls[i].ID + "'><img  border='0'  src=\"" + SystemicParameter.DummyList + ls[i].Picture + "\"></a></Li>");
                sb.Append("<Li class='shop-fr-rg2-1-1'>" + ls[i].Garrenixname + "</Li>");
                // The brief introduction is shortened to 15 characters by WebPublic.SetLen; it is
                // read with ToString, so the field must be non-null.
                sb.Append("<Li class='shop-fr-rg2-1-2'>" + WebPublic.SetLen(ls[i].Briefintroduction.ToString(), 15) + "</Li>");
                sb.Append("</ul>");


            }


            return sb.ToString();
        }

        /// <summary>
        /// 网站说明
        /// </summary>
        public string ExInfo5()
        {
            BLL.GarrenixRelease bll = new BLL.GarrenixRelease();
            string strWhere = " ORDER BY Number DESC";
            // GetListpx1 supplies the list here. Only titles are written, each as an li linking to
            // Garrenixtt.aspx.
            List<Model.GarrenixRelease> ls = bll.GetListpx1(strWhere);


            StringBuilder sb = new StringBuilder(); ;


            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;
            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            // Ten per page: the end is 10 * page, capped at the count.
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            for (int i = b - 1; i < n; i++)
            {
                sb.Append("<li><a href='Garrenixtt.aspx?qz_ID=" + ls[i].ID + "'> " + ls[i].Headline + "</a></li>");
            }

            return sb.ToString();
        }
        /// <summary>
        /// 网站说明
        /// </summary>
        public string ExInfo6()
        {
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();

            // Same circle list and ordering as ExInfo1, but rendered as numbered li items, ten per
            // page.
            string strWhere = " ORDER BY Number desc ";

            List<Model.GarrenixEstablish> ls = bll.GetListpx(strWhere);

            StringBuilder sb = new StringBuilder(); ;


            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;
            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            if (n > ls.Count)
            {
                n = ls.Count;
            }


            // j numbers the rows from 1 on every page, so page 2 also starts at 1.
            for (int i = b - 1, j = 0; i < n; i++)
            {
                j++;
                sb.Append("<li> <a href='Garrenixxx.aspx?qz_ID=" + ls[i].ID + "'> " + j + "  " + ls[i].Garrenixname + "</a> </li>");

            }


            return sb.ToString();
        }



        /// <summary>
        /// 圈子逐步
        /// </summary>
        public string ExInfofl1()
        {
            StringBuilder sb = new StringBuilder();
            WebPublic wb = new WebPublic();
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();


            // qz_ID must be in the request. A missing value makes ToString throw, and an id with
            // no record makes turns[0] throw ArgumentOutOfRangeException.
            List<Model.GarrenixEstablish> turns = bll.GetListByColumn("ID", HttpContext.Current.Request["qz_ID"].ToString());

            // The image src keeps the [$WebUrl$][$DummyList$] tokens literally, with a space
            // before them, followed by the stored Picture.
            sb.Append("<li class='sf-le1-1'><img src=\" [$WebUrl$][$DummyList$]" + turns[0].Picture + "\"></li>");
            sb.Append("<li class='sf-le1-2'>小圈子名：" + turns[0].Garrenixname + "</li>");
            sb.Append("<li class='sf-le1-3'>成    员： " + turns[0].Number + "    发 贴：" + turns[0].sticksnumber + "</li>");
            // The creator and owner lines both show the same Member field.
            sb.Append("<li class='sf-le1-3'>创 始 人：<a href='#'>" + turns[0].Member + "</a></li>");
            sb.Append("<li class='sf-le1-3'>圈    主：<a href='#'>：" + turns[0].Member + "</a></li>");
            sb.Append("<li class='sf-le1-3'>关 键 词：<a href='#'>" + turns[0].Garrenixnamegj + "</a></li>");
            // The description is shortened to 100 characters by WebPublic.SetLen.
            sb.Append("<li class='sf-le1-3'>圈子说明： " + WebPublic.SetLen(turns[0].Briefintroduction.ToString(), 100) + "</li>");

            return sb.ToString();

        }
        /// <summary>
        /// 圈子帖子
        /// </summary>
        public string ExInfofl2()
        {
            StringBuilder sb = new StringBuilder();

            BLL.GarrenixRelease bll = new BLL.GarrenixRelease();
            // Posts are those whose GarrenixID equals qz_ID, kept in the order the BLL returns
            // them, ten per page.
            List<Model.GarrenixRelease> ls1 = bll.GetListByColumn("GarrenixID", HttpContext.Current.Request["qz_ID"].ToString());



            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls1.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;
            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            if (n > ls1.Count)
            {
                n = ls1.Count;
            }

            // Each post is one table row. The closing table tag is appended after the pager; no
            // opening tag is written in this method.
            for (int i = b - 1; i < n; i++)
            {

                sb.Append(" <tr height='25'>");
                sb.Append("<td width='410' class='ta1'>&nbsp;&nbsp;<img src='../Skins/Skins1/images/shop_fr_list3.jpg'> <a href='Garrenixtt.aspx?qz_ID=" + ls1[i].ID + "'> " + ls1[i].Headline + "</a></td>");
                sb.Append("<td width='85' align='center'class='ta2'><a href='Garrenixtt.aspx?qz_ID=" + ls1[i].ID + "'>" + ls1[i].Member + "</a></td>");
                sb.Append("<td>" + ls1[i].Sctime + "</td>");
                sb.Append("<td>" + ls1[i].Number + "</td>");
                sb.Append("</tr>");


            }
            sb.Append("<tr> ");
            // The footer shows pg and the current page. With no posts, pg is 0 and page is 1.
            sb.Append("<td colspan='20'> 总共有 <font color=red>" + pg + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");
            // On page 1, first and previous are plain text, not links.
            if (page < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                // Pager links point to MessageList.aspx and carry the request's TypeId,
                // URL-encoded.
                sb.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (page - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            // pg - page below 1 means this is the last page, or that pg is 0, so next and last are
            // plain text.
            if (pg - page < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='MessageList.aspx?page=" + (page + 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + pg + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");
            sb.Append("</table>");


            return sb.ToString();

        }


        /// <summary>
        /// 圈子首页中，新小圈子显示
        /// </summary>
        /// <returns></returns>
        public string ExInfofl3()
        {
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();
            //ID
            int ID;
            // TryParse leaves ID at 0 when the text is not a number, but a missing qz_ID throws on
            // ToString before the parse.
            int.TryParse(HttpContext.Current.Request["qz_ID"].ToString(), out ID);
            // Lists circles whose GarrenixID is the current qz_ID, ranked by Number descending,
            // numbered from 1 on each page.
            string strWhere = " where GarrenixID = " + ID + "  ORDER BY Number desc ";

            List<Model.GarrenixEstablish> ls = bll.GetListpx(strWhere);
            StringBuilder sb = new StringBuilder(); ;


            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;
            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            for (int i = b - 1, j = 0; i < n; i++)
            {
                j++;
                sb.Append("<li> <a href='Garrenixxx.aspx?qz_ID=" + ls[i].ID + "'> " + j + "  " + ls[i].Garrenixname + "</a> </li>");

            }


            return sb.ToString();

        }

        /// <summary>
        /// 圈子首页中小圈子会员
        /// </summary>
        /// <returns></returns>
        public string ExInfofl4()
        {
            BLL.GarrenixHy bll = new BLL.GarrenixHy();
            //ID
            int ID;
            int.TryParse(HttpContext.Current.Request["qz_ID"].ToString(), out ID);
            // This condition has no leading where keyword, unlike the clauses handed to GetListpx;
            // GetListtj receives it as written, ordered by hairnumber descending.
            string strWhere = " GarrenixID = " + ID + "  ORDER BY hairnumber desc ";
            List<Model.GarrenixHy> ls = bll.GetListtj(strWhere);

            StringBuilder sb = new StringBuilder(); ;


            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            int b = 1;
            int n = 1;
            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            b = (page - 1) * 10 + 1;
            if (page == 1)
                b = 1;
            //结束
            n = 10 * page;
            if (n > ls.Count)
            {
                n = ls.Count;
            }

            for (int i = b - 1, j = 0; i < n; i++)
            {
                j++;
                // Member entries link nowhere. Clicking one calls the page's list(id) script with
                // the member record ID.
                sb.Append("<li> <a href='#' onclick='list(" + ls[i].ID + ")'> " + j + "  " + ls[i].Member + "</a> </li>");
            }


            return sb.ToString();

        }

        /// <summary>
        /// 圈子推荐商品
        /// </summary>
        public string ExInfofl6()
        {

            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();

            // Loads the circle named by qz_ID; list[0] requires that it exists.
            List<Model.GarrenixEstablish> list = bll.GetListByColumn("ID", HttpContext.Current.Request["qz_ID"].ToString());

            if (list[0].Merchandise != null)
            {
                string number = list[0].Merchandise;

                // Merchandise holds product ids separated by commas. For example, "3,7" yields two
                // lookups and two li items. An empty piece, such as one from a trailing comma,
                // makes Convert.ToInt32 throw FormatException.
                string[] cc = number.Split(',');
                int cc1 = cc.Length;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < cc1; i++)
                {
                    //根据ID查询商品
                    BLL.Product xz = new BLL.Product();
                    // One product query is made per id, and list1[0] requires each id to exist.
                    List<Model.Product> list1 = xz.GetId(Convert.ToInt32(cc[i].ToString()));

                    // The link uses the id text from Merchandise; the displayed name comes from
                    // the product record.
                    sb.Append("<li> <a href='../ProductContent.aspx?ID=" + cc[i].ToString() + "'> " + list1[0].Pro_Name + "</a> </li>");
                }
                return sb.ToString();

            }
            else
                return string.Empty;
        }


        /// <summary>
        /// 公告
        /// </summary>
        public string ExInfofl7()
        {
            BLL.GarrenixEstablish bll = new BLL.GarrenixEstablish();

            List<Model.GarrenixEstablish> list = bll.GetListByColumn("ID", HttpContext.Current.Request["qz_ID"].ToString());

            StringBuilder sb = new StringBuilder(); ;
            // The stored announcement is placed as-is inside a textarea with id txtgg, wrapped in
            // a table row.
            sb.Append("<tr><td><textarea rows=''cols='50' id='txtgg' dir='ltr'>" + list[0].Announce + "</textarea></td></tr>");



            return sb.ToString();
        }
        /// <summary>
        /// 最新投票
        /// </summary>
        public string ExInfofl8()
        {
            return "a";
        }
        //PelneLor_commentCount
        public string PelneLor_commentCount()
        {
            BLL.Product pro = new BLL.Product();
            // The Product BLL counts and renders the comments itself.
            return pro.PelneLor_commentCount();
        }

        /// <summary>
        /// 商品联系-- PelneLor_proRelationInfo
        /// </summary>
        /// <param name="infoType">显示什么信息：0商场名称，1商场assemblyID，2商场入住人，3商场联系电话，4商场联系地址，5商场邮政编码，6商场传真，7商场QQ</param>
        ///<returns></returns>
        public string PelneLor_proRelationInfo(int infoType)
        {
            BLL.Product pro = new BLL.Product();
            // infoType is passed unchanged; the Product BLL chooses which field to return.
            return pro.PelneLor_proRelationInfo(infoType);
        }

        /// <summary>
        /// 商品标签 最终版
        /// </summary>
        /// <param name="MyCityPath"></param>        所在区域
        /// <param name="ProStateType"></param>     商品状态 支持值:"赋值111配置494 行recommend：推荐；0 speciaPro：特价；1 hot：热卖；2  temptProduct： 诱惑；3 earhLy：即将上架 ；4  AtASale：促销；5   sale： 销量排行榜 ；6  collect： 人气 ；7   Original：最新发布 ；8  pigeonhole：归档 8 ；9
        /// <param name="DesignType"></param>       交易方式（网上交易0，网上拍卖1，团购2，代购3，钱易付4，购物卡5，手机充值6，现货库存6）
        /// <param name="orderType"></param>        商品排序方式（销量，评论数，收藏数,默认为默认排序）
        /// <param name="bl"></param>               是否顺序
        /// <param name="minNum"></param>           商品显示的开始位置 最小值从0开始
        /// <param name="maxNum"></param>           商品显示的数量
        /// <param name="groupNum"></param>         组数 一组包含的最大行数
        /// <param name="isImgTitle"></param>       是否有图片标题 0无图片标题，1显示左侧图标，2显示右侧图标；比如0,6,3
        /// <param name="topNum"></param>           前n个置顶 n>0
        /// <returns></returns>

        public string PelneLor_Product(string MyCityPath, string ProStateType, string DesignType, string orderType, int bl, int minNum, int maxNum, int groupNum, int isImgTitle, int topNum)
        {
            StringBuilder sb = new StringBuilder();

            BLL.Product bll = new BLL.Product();
            // Pro_ID is the key field handed to GetProductInfoBase, and elementList names the
            // columns the rows carry. The rendering below reads only Pro_ID, Pro_Name,
            // Pro_SmallImages and Pro_ShopPrice.
            string field = "Pro_ID";
            string elementList = "Pro_ID,Pro_CID,Brand_ID,Pro_Name,Pro_ShopPrice,Pro_MarketPrice,Pro_SmallImages,Pro_MarkPic,Pro_Stock,Pro_Alarm,Pro_State,Pro_UpdateTime,Pro_onClicks";

            // getProWhereStr builds the filter from the state, trade type and area; the string it
            // returns already begins with the where keyword.
            string where = getProWhereStr(ProStateType, DesignType, MyCityPath);
            bool blBool = false;
            // Any positive bl sorts descending; 0 or a negative value leaves the ascending
            // default.
            if (bl > 0)
                blBool = true;
            string order = getProOrderStr(orderType, blBool);


            // minNum and maxNum are passed straight to the BLL as the window of rows to fetch. The
            // table it returns is checked for null before use.
            DataTable dt = bll.GetProductInfoBase(field, elementList, minNum, maxNum, where, order);
            if (dt != null)
            {
                // A groupNum below 1 becomes 1 so the group division and index arithmetic stay
                // defined. A negative topNum becomes 0, which highlights no item.
                if (groupNum <= 0)
                    groupNum = 1;
                if (topNum < 0)
                    topNum = 0;

                int rowNum = 0;
                //是否有数据
                if (dt != null && dt.Rows.Count > 0)
                {
                    // rowNum is the number of groups, rounded up: 7 rows with groupNum 3 give
                    // ceil(7 / 3) = 3 groups covering rows 0-2, 3-5 and 6. An empty table leaves
                    // rowNum 0 and nothing is rendered.
                    rowNum = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(dt.Rows.Count) / groupNum));


                }
                // dtCount holds the exclusive end row of the current group. It is capped at the
                // row count so the last, partial group stays in range.
                int dtCount = 0;
                // A positive isImgTitle renders each group's first row as an image header,
                // followed by a text list of the rest. A value of 0 renders every row with its own
                // image, and a negative value renders text only.
                if (isImgTitle > 0)
                {

                    for (int k = 0; k < rowNum; k++)
                    {
                        if (k == 0)
                        {
                            // The first group gets sys_group1 and later groups get sys_group, so
                            // styles can treat the top group differently.
                            sb.Append("<ul class='sys_group1'>");
                        }
                        else
                        {
                            sb.Append("<ul class='sys_group'>");
                        }
                        // The header uses row groupNum * k, the first row of group k, for its
                        // link, image, alt and title. Each name is cut to 30 characters by
                        // getProNameByLen.
                        sb.Append("<ul class='sys_imgTitle'><li><a href='pro_xq.aspx?ProID=" + (dt.Rows[groupNum * k]["Pro_ID"] != null ? Convert.ToInt32(dt.Rows[groupNum * k]["Pro_ID"]) : 0)
                             + "'><img src='" + (dt.Rows[groupNum * k]["Pro_SmallImages"] != null ? dt.Rows[groupNum * k]["Pro_SmallImages"].ToString() : string.Empty)
                             + "' alt='" + getProNameByLen(dt.Rows[groupNum * k]["Pro_Name"]) + "' title='" + getProNameByLen(dt.Rows[groupNum * k]["Pro_Name"])
                             + "' /></a></li></ul>");
                        sb.Append("<ul class='sys_list'>");

                        dtCount = groupNum * (k + 1);
                        if (dtCount > dt.Rows.Count)
                        {
                            dtCount = dt.Rows.Count;
                        }

                        // The list starts one row after the header, so with groupNum 1 each group
                        // is only a header and its list stays empty.
                        for (int i = groupNum * k + 1; i < dtCount; i++)
                        {
                            // topNum counts from the first listed row of each group. With groupNum
                            // 3 and topNum 1, group 1 has header row 3 and list rows 4 and 5, and
                            // only row 4 gets sys_topN.
                            if (topNum > (i - (groupNum * k + 1)))
                            {
                                sb.Append("<li class='sys_topN'>");
                            }
                            else
                            {
                                sb.Append("<li>");
                            }

                            // Each list item links to pro_xq.aspx with the product id and shows
                            // the shortened name, followed by the price from getProPriceFormant in
                            // a font element.
                            sb.Append("<a href='pro_xq.aspx?ProID=" + (dt.Rows[i]["Pro_ID"] != null ? Convert.ToInt32(dt.Rows[i]["Pro_ID"]) : 0) + "'>"
                                + getProNameByLen(dt.Rows[i]["Pro_Name"]) + "</a><font>" + getProPriceFormant(dt.Rows[i]["Pro_ShopPrice"]) + "</font></li>");

                        }

                        // Two closes are needed here: one for the inner sys_list ul and one for
                        // the outer group ul.
                        sb.Append("</ul>");
                        sb.Append("</ul>");
                    }
                }
                else if (isImgTitle == 0)
                {
                    for (int k = 0; k < rowNum; k++)
                    {
                        if (k == 0)
                        {
                            sb.Append("<ul class='sys_group1'>");
                        }
                        else
                        {
                            sb.Append("<ul class='sys_group'>");
                        }
                        sb.Append("<ul class='sys_list'>");

                        dtCount = groupNum * (k + 1);
                        if (dtCount > dt.Rows.Count)
                        {
                            dtCount = dt.Rows.Count;
                        }

                        // Without a header, every row of the group is listed, so topNum counts
                        // from the group's first row: groupNum 3 with topNum 2 marks rows 3 and 4
                        // of group 1.
                        for (int i = groupNum * k; i < dtCount; i++)
                        {
                            if (topNum > (i - (groupNum * k)))
                            {
                                sb.Append("<li class='sys_topN'>");
                            }
                            else
                            {
                                sb.Append("<li>");
                            }
                            // In this mode an img with alt and title comes before the link in each
                            // li.
                            sb.Append("<img src='" + (dt.Rows[i]["Pro_SmallImages"] != null ? dt.Rows[i]["Pro_SmallImages"].ToString() : string.Empty) + "' alt='" + getProNameByLen(dt.Rows[i]["Pro_Name"])
                                + "' title='" + getProNameByLen(dt.Rows[i]["Pro_Name"]) + "' />");
                            sb.Append("<a href='pro_xq.aspx?ProID=" + (dt.Rows[i]["Pro_ID"] != null ? Convert.ToInt32(dt.Rows[i]["Pro_ID"]) : 0) + "'>"
                                + getProNameByLen(dt.Rows[i]["Pro_Name"]) + "</a><font>" + getProPriceFormant(dt.Rows[i]["Pro_ShopPrice"]) + "</font></li>");

                        }

                        sb.Append("</ul>");
                        sb.Append("</ul>");
                    }
                }
                else
                {
                    for (int k = 0; k < rowNum; k++)
                    {
                        if (k == 0)
                        {
                            sb.Append("<ul class='sys_group1'>");
                        }
                        else
                        {
                            sb.Append("<ul class='sys_group'>");
                        }

                        sb.Append("<ul class='sys_list'>");

                        dtCount = groupNum * (k + 1);
                        if (dtCount > dt.Rows.Count)
                        {
                            dtCount = dt.Rows.Count;
                        }

                        // Text-only mode uses the same bounds and topNum rule as the isImgTitle 0
                        // branch, without the img element.
                        for (int i = groupNum * k; i < dtCount; i++)
                        {
                            if (topNum > (i - (groupNum * k)))
                            {
                                sb.Append("<li class='sys_topN'>");
                            }
                            else
                            {
                                sb.Append("<li>");
                            }
                            sb.Append("<a href='pro_xq.aspx?ProID=" + (dt.Rows[i]["Pro_ID"] != null ? Convert.ToInt32(dt.Rows[i]["Pro_ID"]) : 0) + "'>"
                                + getProNameByLen(dt.Rows[i]["Pro_Name"]) + "</a><font>" + getProPriceFormant(dt.Rows[i]["Pro_ShopPrice"]) + "</font></li>");

                        }

                        sb.Append("</ul>");
                        sb.Append("</ul>");
                    }
                }
            }
            return sb.ToString();
        }
        //0-点击数 ，1-销量，2-上架时间，3-商品价格，4-商品名，默认-点击数
        private string getProOrderStr(string orderType, bool bl)
        {
            // Builds the ORDER BY clause from either a name or a digit code. For example, price
            // with descending gives order by Pro_Shopprice Desc, and an unknown code such as an
            // empty string sorts by Pro_onClicks ascending.
            string order = " order by ";
            switch (orderType)
            {
                case "hit":
                case "0":
                    {
                        order += " Pro_onClicks";
                        break;
                    }
                case "saleNum":
                case "1":
                    {
                        order += " Pro_SaleNum";
                        break;
                    }
                case "upTime":
                case "2":
                    {
                        order += " Pro_AutoUp";
                        break;
                    }
                case "price":
                case "3":
                    {
                        order += " Pro_Shopprice";
                        break;
                    }
                case "name":
                case "4":
                    {
                        order += " Pro_Name";
                        break;
                    }
                default:
                    {
                        order += " Pro_onClicks";
                        break;
                    }
            }
            // Only descending is written out; without it the database default, ascending, applies.
            if (bl)
            {
                order += " Desc";
            }

            return order;
        }
        /// <summary>
        /// 商品显示限制条件
        /// </summary>
        /// <param name="ProStateType">商品状态 支持值:赋值，配置 行 recommend：推荐；0 speciaPro：特价；1 hot：热卖；2  temptProduct： 诱惑；3 earhLy：即将上架 ；4  AtASale：促销；5   sale： 销量排行榜 ；6  collect： 人气 ；7   Original：最新发布 ；8  pigeonhole：归档 8 ；9</param>
        /// <param name="DesignType">交易方式（网上交易0，网上拍卖1，团购2，代购3，钱易付4，购物卡5，手机充值6，现货库存6）</param>
        /// <param name="MyCityPath">所在区域</param>
        /// <returns></returns>
        private string getProWhereStr(string ProStateType, string DesignType, string MyCityPath)
        {
            // The base filter keeps products that are either auto-scheduled with the current
            // server time between Pro_AutoUp and Pro_AutoDown, or manual and audited. It also
            // requires a Pro_Area that starts with MyCityPath, or a Pro_PutoutTypeId of 0. Single
            // quotes in the area are doubled to keep the literal closed, and a null area becomes
            // empty, so the prefix matches every area.
            string where = "where ((Pro_IsAuto=1 and getdate() between Pro_AutoUp and Pro_AutoDown) or (Pro_IsAuto=0 and Pro_Audit=1)) and ((Pro_Area like '" + (MyCityPath ?? "").Replace("'", "''") + "%') or (Pro_PutoutTypeId=0))";
            // Pro_State is matched with LIKE. Each bracket matches one character from the set
            // inside it, so [0,1] accepts 0, a comma or 1, and [1] requires 1 at that position;
            // the slots are separated by a literal bar.
            string andSql = " Pro_State like ";

            switch (ProStateType)
            {
                case "recommend":
                case "0":
                    {
                        // recommend requires 1 in the first slot and accepts anything from the set
                        // in the other five.
                        andSql += "'[1]|[0,1]|[0,1]|[0,1]|[0,1]|[0,1]|'";
                        break;
                    }
                case "hot":
                case "1":
                    {
                        // hot and AtASale build the same pattern, which requires 1 in the second
                        // slot.
                        andSql += "'[0,1]|[1]|[0,1]|[0,1]|[0,1]|[0,1]|'";
                        break;
                    }
                case "AtASale":
                case "2":
                    {
                        andSql += "'[0,1]|[1]|[0,1]|[0,1]|[0,1]|[0,1]|'";
                        break;
                    }
                case "active":
                case "3":
                    {
                        // active requires 1 in the third slot.
                        andSql += "'[0,1]|[0,1]|[1]|[0,1]|[0,1]|[0,1]|'";
                        break;
                    }
                case "new":
                case "4":
                    {
                        // new and index also share one pattern, which requires 1 in the fourth
                        // slot.
                        andSql += "'[0,1]|[0,1]|[0,1]|[1]|[0,1]|[0,1]|'";
                        break;
                    }
                case "index":
                case "5":
                    {
                        andSql += "'[0,1]|[0,1]|[0,1]|[1]|[0,1]|[0,1]|'";
                        break;
                    }
                default:
                    {
                        // An unrecognised state clears andSql, so no state condition is added.
                        andSql = "";
                        break;
                    }
            }
            // Example: ProStateType 3 appends and Pro_State like
            // '[0,1]|[0,1]|[1]|[0,1]|[0,1]|[0,1]|' to the filter.
            if (!string.IsNullOrEmpty(andSql))
            {
                where += " and " + andSql;
                andSql = "";
            }
            // Pro_Designation is matched as three single-character positions without separators,
            // using the same bracket sets.
            andSql = " Pro_Designation like ";//交易方式
            switch (DesignType)
            {
                case "togou":
                case "0":
                    {
                        andSql += "'[1][0,1][0,1]'";
                        break;
                    }
                case "vendue":
                case "1":
                    {
                        andSql += "'[0,1][1][0,1]'";
                        break;
                    }
                case "wholesale":
                case "2":
                    {
                        andSql += "'[0,1][0,1][1]'";
                        break;
                    }
                default:
                    {
                        // An unknown trade type adds no condition, so every designation passes.
                        andSql = "";
                        break;
                    }
            }
            if (!string.IsNullOrEmpty(andSql))
            {
                where += " and " + andSql;
                andSql = "";
            }
            return where;
        }

        private string getProNameByLen(object obj)
        {
            string proName = "";
            if (obj != null)
            {
                // A null cell gives an empty string; any other value is cut to 30 characters by
                // WebPublic.SetLen.
                proName = WebPublic.SetLen(obj.ToString(), 30);
            }

            return proName;
        }

        private string getProPriceFormant(object obj)
        {
            string proPrice = "";
            // Only values that WebUtility.isDecimal accepts get the currency sign. Anything else
            // gives an empty string, so no bare sign is shown.
            if (WebUtility.isDecimal(obj))
            {
                proPrice = "￥" + obj.ToString();
            }

            return proPrice;
        }


        /// <summary>
        /// 获取商城用户类型
        /// </summary>
        /// <param name="type">类型1、2、3</param>
        /// <returns>动态数据</returns>
        public string GetUserType(int type)
        {
            string content = "";

            StringBuilder sb = new StringBuilder();

            BLL.PelneLor_ShopType bll = new BLL.PelneLor_ShopType();
            List<Model.PelneLor_ShopType> ls = bll.GetListByColumn();
            sb.Append("<dl><dt>店铺规模</dt><dd></dd><dd></dd></dl>");

            switch (type)
            {
                case 1:
                    content = "";
                    break;
                case 2:
                    content = "";
                    break;
            }

            return content;
        }

        /// <summary>
        /// PelneLor_proComment
        /// </summary>
        /// <param name="perPageNum">每页显示评论数</param>
        /// <returns></returns>
        public string PelneLor_proComment(int perPageNum)
        {
            BLL.Product proModel = new BLL.Product();
            // perPageNum goes unchanged to the Product BLL, which renders and pages the comments.
            return proModel.PelneLor_proComment(perPageNum);

        }
        /// <summary>
        /// PelneLor_proCommentInfo
        /// </summary>
        /// <returns></returns>
        public string PelneLor_proCommentInfo()
        {
            BLL.Product proModel = new BLL.Product();
            // The Product BLL builds this comment summary itself.
            return proModel.PelneLor_proCommentInfo();

        }




        /// <summary>
        /// PelneLor_feedbackList
        /// </summary>
        /// <returns></returns>
        public string PelneLor_feedbackList()
        {
            BLL.Product proModel = new BLL.Product();
            // The Product BLL builds the feedback list itself.
            return proModel.PelneLor_feedbackList();

        }


        //批量显示评论或反馈
        /// <summary>
        /// PelneLor_Comment
        /// </summary>
        /// <param name="Type">评论类型0：商品 1：文章2 品牌
        /// </param>
        /// <param name="showNum">评论的数量</param>
        /// <returns></returns>
        public string PelneLor_Comment(int Type, int showNum)
        {
            BLL.Product proModel = new BLL.Product();
            // Type and showNum go unchanged to the Product BLL.
            return proModel.PelneLor_Comment(Type, showNum);

        }


        /// <summary>
        /// 商城用户评论标签
        /// </summary>
        /// <returns></returns>
        public string PelneLor_commentList()
        {
            StringBuilder sb = new StringBuilder();
            BLL.PelneLor_Comment Yomc = new BLL.PelneLor_Comment();
            // Selects registered-user comments whose Cmt_UserName equals the session's MemberName,
            // with single quotes doubled. Without a session name, Convert.ToString gives an empty
            // string and the filter matches an empty user name.
            string strWhere = "Cmt_UserName='" + Convert.ToString(HttpContext.Current.Session["MemberName"]).Replace("'", "''") + "' and Cmt_IsRegUser = 1";

            // Comments come newest first by cmt_ID and are then paged in memory at ten per page,
            // like the circle lists.
            List<Model.PelneLor_Comment> ls = Yomc.GetListByWhere(strWhere + " order by cmt_ID desc");

            int n1 = 1;
            int n2 = 1;
            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            n1 = (page - 1) * 10 + 1;
            if (page == 1)
            {
                n1 = 1;
            }
            //结束
            n2 = 10 * page;
            if (n2 > ls.Count)
            {
                n2 = ls.Count;
            }

            for (int i = n1 - 1; i < n2; i++)
            {

                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                // The title links to back.aspx with the comment id and the commented item's id,
                // and opens in a window named _black.
                sb.Append("<td><a href=\"../../back.aspx?cmtID=" + ls[i].Cmt_ID + "&ID=" + ls[i].Cmt_CommentedID + "\" target=\"_black\">" + ls[i].Cmt_Title.ToString() + "</a></td>");//点评标题
                // AuditingState turns the numeric state into a label.
                sb.Append("<td>" + AuditingState(Convert.ToInt32(ls[i].Cmt_AuditingState)) + "</td>");//单据状态
                sb.Append("<td>" + ls[i].Cmt_flower.ToString() + "</td>");//鲜花数量
                sb.Append("<td>" + ls[i].Cmt_StandNum + "</td>");//支持人数
                sb.Append("<td>" + ls[i].Cmt_OpposeNum + "</td>");//反对人数
                sb.Append("<td>" + ls[i].Cmt_Response + "</td>");//回应数量
                sb.Append("<td>" + ls[i].Cmt_ContentTime + "</td>");//提交时间
                // Deleting is a link back to this page with cmtID and act=del, shown only after
                // the browser confirm returns true.
                sb.Append("<td><a href= \"?cmtID=" + ls[i].Cmt_ID + "&act=del\" onclick=\"return (confirm('确定删除?'));\"> 删除</a></td>");
                sb.Append("</tr>");
            }
            // The no-comments notice is written as a full-width row after the loop, which wrote
            // nothing.
            if (ls.Count == 0)
            {
                sb.Append("<tr height='22px'>");
                sb.Append("<td colspan='8' align='center'><div class=\"noneOfUserComment\">暂无点评信息</div></td>");
                sb.Append("<tr>");
            }
            sb.Append("<tr> ");

            // Pager: first and previous are links only from page 2 on, and next and last are links
            // only while page is below pg. With pg 0 the text reads page 1 of 0.
            sb.Append("<td colspan='8'> 总共有 <font color=red>" + pg + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");
            if (page < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("&nbsp;<a href='myComment.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (page - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            if (pg - page < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='myComment.aspx?page=" + (page + 1) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='myComment.aspx?page=" + pg + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");

            return sb.ToString();
        }
        //商城标签
        /// <summary>
        /// 商城标签
        /// </summary>
        /// <returns></returns>
        public string PelneLor_tagList()
        {
            StringBuilder sb = new StringBuilder();
            BLL.PelneLor_Tag yxTag = new BLL.PelneLor_Tag();
            // Tags are selected by a Tag_UserName equal to the session's MemberName with quotes
            // doubled, newest first by Tag_ID.
            string strWhere = "Tag_UserName='" + Convert.ToString(HttpContext.Current.Session["MemberName"]).Replace("'", "''") + "'";

            List<Model.PelneLor_Tag> ls = yxTag.GetTagListByWhere(strWhere + " order by Tag_ID desc");

            int n1 = 1;
            int n2 = 1;
            //总的页数
            int pg = Convert.ToInt32(Math.Ceiling((ls.Count / 10.0)).ToString());

            //当前页
            int page = 1;
            //判断当前页是否有效
            if (HttpContext.Current.Request["page"] != null && HttpContext.Current.Request["page"] != "")
            {
                page = int.Parse(HttpContext.Current.Request["page"]);
            }
            //设置页数的范围  要大于0 小于  总的页数
            if (page > pg || page <= 0)
            {
                page = 1;
            }

            //开始
            n1 = (page - 1) * 10 + 1;
            if (page == 1)
            {
                n1 = 1;
            }
            //结束
            n2 = 10 * page;
            if (n2 > ls.Count)
            {
                n2 = ls.Count;
            }
            BLL.Product pro = new BLL.Product();
            for (int i = n1 - 1; i < n2; i++)
            {
                sb.Append("<tr class='Tr' align='center' height='25' onmouseover='overColor(this)' onmouseout='outColor(this)'>");
                sb.Append("<td>" + ls[i].Tag_Content + "</td>");//商品标记
                // The product name comes from the Product BLL's PelneLor_proRelationInfo called
                // with 1 and the product id, one call per displayed row.
                sb.Append("<td><a href=\"../../ProductContent.aspx?ID=" + ls[i].Pro_ID + "\" target=\"_black\">" + pro.PelneLor_proRelationInfo(1, Convert.ToInt32(ls[i].Pro_ID)) + "</a></td>");//商品名
                // The tag is URL-encoded for the tagPro.aspx link and shown as plain text.
                sb.Append("<td><a href=\"../../tagPro.aspx?tag=" + HttpContext.Current.Server.UrlEncode(ls[i].Tag_Content) + "\" target=\"_black\">" + ls[i].Tag_Content.ToString() + "</a></td>");//商品标签
                sb.Append("<td>" + ls[i].Tag_Time + "</td>");//提交标签时间
                // Deleting links back to this page with tagID and act=del after a browser confirm.
                sb.Append("<td><a href= \"?tagID=" + ls[i].Tag_ID + "&act=del\" onclick=\"return (confirm('确定删除?'));\"> 删除</a></td>");
                sb.Append("</tr>");
            }
            if (ls.Count == 0)
            {
                sb.Append("<tr height='22px'>");
                sb.Append("<td colspan='8' align='center'><div class=\"noneOfUserComment\">暂无商品标记</div></td>");
                sb.Append("<tr>");
            }
            sb.Append("<tr> ");

            // The pager follows the same rules as PelneLor_commentList, with every link pointing
            // to MessageList.aspx.
            sb.Append("<td colspan='8'> 总共有 <font color=red>" + pg + "</font> 页,当前为第 <font color=red>" + page + "</font> 页 ");
            if (page < 2)
            {
                sb.Append("&nbsp;首 页&nbsp;&nbsp;&nbsp;上一页&nbsp;&nbsp;&nbsp;");
            }
            else
            {
                sb.Append("&nbsp;<a href='MessageList.aspx?page=1&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>首 页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + (page - 1) + "&TypeId=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TypeId"]) + "'>上一页</a>&nbsp;&nbsp;&nbsp;");
            }
            if (pg - page < 1)
            {
                sb.Append("下一页&nbsp;&nbsp;&nbsp;尾 页");
            }
            else
            {
                sb.Append("<a href='MessageList.aspx?page=" + (page + 1) + "'>下一页</a>&nbsp;&nbsp;&nbsp;<a href='MessageList.aspx?page=" + pg + "'>尾 页</a>");
            }
            sb.Append("</td>");
            sb.Append("</tr>");
            return sb.ToString();
        }



        public string AuditingState(int Cmt_AuditingState)
        {
            // Only 1 counts as audited. Every other value, including 0 and negatives, renders the
            // red not-audited label.
            return Cmt_AuditingState == 1 ? "已审核" : "<font color='red'>未审核</font>";
        }
        /// <summary>
        /// 留言列表
        /// </summary>
        /// <returns></returns>
        public string lwList(int pageIndex, int pageSize)
        {
            // A numeric pageIndex in the request overrides the argument; anything else keeps the
            // caller's value.
            if (WebUtility.isNumeric(HttpContext.Current.Request.Params["pageIndex"]))
            {
                pageIndex = Convert.ToInt32(HttpContext.Current.Request.Params["pageIndex"]);
            }
            BLL.PelneLor_LeaveWord bll = new BLL.PelneLor_LeaveWord();
            int oldCount = 0; int newCount = 0;
            // GetPages returns the page of rows. Its out values are shown below as the page count
            // (newCount) and the record count (oldCount).
            DataTable dt = bll.GetPages(pageIndex, pageSize, out newCount, out oldCount);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<ul class='word-le0'>");
                // Each entry's time is DateTime.Now at render time, formatted with hh (the 12-hour
                // clock), not a value from the row. Other fields fall back to empty strings when
                // the cell is null.
                sb.Append("<ul>客户留言： " + (dr["LW_UserName"] != null ? dr["LW_UserName"].ToString() : "") + " 于 <span style='color:#999999'>"
                     + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss") + "</span> 的留言</ul>");
                sb.Append("<ul>主\u3000\u3000题：<a href='#'> " + (dr["LW_Title"] != null ? dr["LW_Title"].ToString() : "") + "</a></ul>");
                sb.Append("<ul>内    容： " + (dr["LW_Content"] != null ? dr["LW_Content"].ToString() : "") + "</ul>");
                sb.Append("<ul id='word-le0-1'>Emial:" + (dr["LW_Email"] != null ? dr["LW_Email"].ToString() : "") + " QQ:" + (dr["LW_QQ"] != null ? dr["LW_QQ"].ToString() : "")
                  + "  Tel:" + (dr["LW_Telephone"] != null ? dr["LW_Telephone"].ToString() : "") + "</ul></ul>");
            }

            // The footer shows total records, page size, current page and page count.
            sb.Append("<ul class='word-le3'>共有记录" + oldCount + "条 每页显示" + pageSize + "条记录 当前是第" + pageIndex + "页  共有" + newCount + "页  ");
            // Page 1 omits the first-page link, the last page omits the last-page link, and other
            // pages show first, previous and next.
            if (pageIndex == 1)
            {
                sb.Append("<a href='?pageIndex=" + (pageIndex - 1) + "'>上一页</a>  <a href='?pageIndex=" + (pageIndex + 1) + "'>下一页</a><a href='?pageIndex=" + newCount + "'>尾页</a>  ");
            }
            else if (pageIndex == newCount)
            {
                sb.Append("<a href='?pageIndex=1'>首页</a>  <a href='?pageIndex=" + (pageIndex - 1) + "'>上一页</a>  <a href='?pageIndex=" + (pageIndex + 1) + "'>下一页</a>");
            }
            else
            {
                sb.Append("<a href='?pageIndex=1'>首页</a>  <a href='?pageIndex=" + (pageIndex - 1) + "'>上一页</a>  <a href='?pageIndex=" + (pageIndex + 1) + "'>下一页</a>\u3000<a href='?pageIndex=" + newCount + "'></a>");
            }
            // The jump box is a bare text input with no handler attached.
            sb.Append("  跳至 <input type='text' style='width:35px; height:12px'></input></ul>");

            return sb.ToString();
        }

        /// <summary>
        /// PelneLor_hotCommentPro
        /// </summary>
        /// <param name="showNum">评论数量</param>
        /// <param name="titleNum">名称截取长度</param>
        /// <returns></returns>
        public string PelneLor_hotCommentPro(int showNum, int titleNum)
        {
            BLL.Product proModel = new BLL.Product();
            // showNum and titleNum go unchanged to the Product BLL.
            return proModel.PelneLor_hotCommentPro(showNum, titleNum);
        }
        /// <summary>
        /// PelneLor_hotBrand
        /// </summary>
        /// <param name="showNum">评论数量</param>
        /// <param name="titleNum">显示字数</param>
        /// <returns></returns>
        public string PelneLor_hotBrand(int showNum, int titleNum)
        {
            BLL.Product proModel = new BLL.Product();
            // The Product BLL selects and renders the popular brands.
            return proModel.PelneLor_hotBrand(showNum, titleNum);

        }

        /// <summary>
        /// PelneLor_commentOrder
        /// </summary>
        /// <param name="showNum">评论数量</param>
        /// <param name="titleNum">显示字数</param>
        /// <returns></returns>
        public string PelneLor_commentOrder(int commentType, int showNum, int titleNum)
        {
            BLL.Product proModel = new BLL.Product();
            // The comment type and limits go unchanged to the Product BLL.
            return proModel.PelneLor_commentOrder(commentType, showNum, titleNum);
        }

        /// <summary>
        /// PelneLor_hotTag
        /// </summary>
        /// <param name="showNum">标签数量</param>
        /// <param name="titleNum">显示字数</param>
        /// <returns></returns>
        public string PelneLor_hotTag(int showNum, int titleNum)
        {
            BLL.Product proModel = new BLL.Product();
            // The Product BLL ranks and renders the tags.
            return proModel.PelneLor_hotTag(showNum, titleNum);
        }

        /// <summary>
        /// 点评列表，支持编辑功能。 PelneLor_proNewComment
        /// </summary>
        /// <param name="perPageNum">每页显示的评论数量</param>
        /// <returns></returns>
        public string PelneLor_proNewComment(int perPageNum, int commentType)
        {
            BLL.Product proModel = new BLL.Product();
            // Paging size and comment type go unchanged to the Product BLL, which also builds the
            // editing links.
            return proModel.PelneLor_proNewComment(perPageNum, commentType);

        }

        /// <summary>
        /// PelneLor_myTeamShopping
        /// </summary>
        /// <returns></returns>
        public string PelneLor_myTeamShopping()
        {
            BLL.PelneLor_IPReg iprBll = new BLL.PelneLor_IPReg();
            // The IPReg BLL builds this markup itself.
            return iprBll.PelneLor_myTeamShopping();
        }





        /// <summary>
        /// 投票标签： PelneLor_vote
        /// </summary>
        /// <returns></returns>
        public string PelneLor_vote()
        {
            // ParentPath from a new Substation is the only input the vote renderer receives.
            string parentPath = new Substation().ParentPath;
            BLL.QuestionList bll = new BLL.QuestionList();
            return bll.PelneLor_vote(parentPath);
        }

        /// <summary>
        /// PelneLor_voteResult
        /// </summary>
        /// <returns></returns>
        public string PelneLor_voteResult()
        {
            // Uses the same ParentPath source as PelneLor_vote, but calls the results renderer.
            string parentPath = new Substation().ParentPath;
            BLL.QuestionList bll = new BLL.QuestionList();
            return bll.PelneLor_voteResult(parentPath);

        }


    }
}
