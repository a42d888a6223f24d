/*
 * Produces the HTML and text behind the category page's template tags. The ID and page values come
 * from the query string. Categories are loaded through GetClass, and the chain of parent links is
 * followed by Parent and Path to build the category names and the breadcrumb trail. Product lists
 * are handed off to PelneLor_Product. Category names are HTML-encoded, and a missing category
 * gives an empty string rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 商品分类页的模板标签：当前分类及上级分类名称、位置导航、分类说明、分类商品列表和属性筛选
    /// </summary>
    public partial class ProCategories
    {
        #region 分类名称
        /// <summary>
        /// 当前分类（地址栏 ID）的名称
        /// </summary>
        public static string ClassName()
        {
            // QueryID returns 0 when ID is missing or not numeric, and GetClass returns null for
            // 0, so the tag renders empty.
            PelneLor.Model.Pro_Categories cls = GetClass(QueryID());
            return cls == null ? string.Empty : HttpUtility.HtmlEncode(cls.ProC_CategroiesName);
        }

        /// <summary>
        /// 上级分类的名称
        /// </summary>
        public static string UpClassName()
        {
            PelneLor.Model.Pro_Categories cls = Parent(GetClass(QueryID()));
            return cls == null ? string.Empty : HttpUtility.HtmlEncode(cls.ProC_CategroiesName);
        }

        /// <summary>
        /// 上上级分类的名称
        /// </summary>
        public static string UPUpClassName()
        {
            // Parent returns null for a null input or a root category, so a null passes through
            // the whole chain; a category with fewer than two ancestors yields an empty string.
            PelneLor.Model.Pro_Categories cls = Parent(Parent(GetClass(QueryID())));
            return cls == null ? string.Empty : HttpUtility.HtmlEncode(cls.ProC_CategroiesName);
        }
        #endregion

        #region 位置导航
        /// <summary>
        /// 位置导航：首页 &gt; 上级分类 &gt; 当前分类（带链接）
        /// </summary>
        public static string GetLabel(int ID)
        {
            // Called before DummyList is read, so the links below are built with whatever prefix
            // it sets.
            SystemicParameter.SystemicParameters();
            StringBuilder sb = new StringBuilder();
            // Path is ordered from the root down, so the trail reads home, then root, then the
            // current category. For example, ID 7 under parent 3, where 3 is a root, appends links
            // to 3 and then 7.
            foreach (PelneLor.Model.Pro_Categories cls in Path(ID))
            {
                sb.Append(" &gt; <a href=\"" + SystemicParameter.DummyList + "thirdClass.aspx?ID=" + cls.ProC_ID + "\">" + HttpUtility.HtmlEncode(cls.ProC_CategroiesName) + "</a>");
            }
            return "<a href=\"" + SystemicParameter.DummyList + "Default.aspx\">[$首页$]</a>" + sb.ToString();
        }

        /// <summary>
        /// 位置导航（不带链接的文字）
        /// </summary>
        public static string GetLabel2(int ID)
        {
            StringBuilder sb = new StringBuilder("[$首页$]");
            foreach (PelneLor.Model.Pro_Categories cls in Path(ID))
            {
                sb.Append(" &gt; " + HttpUtility.HtmlEncode(cls.ProC_CategroiesName));
            }
            return sb.ToString();
        }
        #endregion

        #region 分类说明、商品和属性
        /// <summary>
        /// 分类说明
        /// </summary>
        public static string Particular(int ID)
        {
            PelneLor.Model.Pro_Categories cls = GetClass(ID);
            // Returns an empty string when ID is not positive or no category matches.
            return cls == null ? string.Empty : cls.ProC_Description;
        }

        /// <summary>
        /// 分类下的商品列表（地址栏 page 为页码）
        /// </summary>
        public static string ProClassPage(string Node, string ID)
        {
            // The page number comes from QueryPage, so a missing or bad page value gives page 1.
            return PelneLor_Product.ProductList(Node, "Pro_ID", QueryPage(), ID);
        }

        /// <summary>
        /// 按属性筛选的分类商品列表（地址栏 Cond 为筛选条件）
        /// </summary>
        public static string ProPropertyPage(string Node, string ID)
        {
            // Cond is passed through as it stands; it is the value that ProProperty places in its
            // links.
            return PelneLor_Product.ProductPropertyList(Node, "Pro_ID", QueryPage(), ID, HttpContext.Current.Request.QueryString["Cond"]);
        }

        /// <summary>
        /// 分类的商品属性及可选值，每个值链接到按该值筛选的列表
        /// </summary>
        public static string ProProperty(string ID)
        {
            int id;
            // A non-numeric ID returns empty output before any property lookup is made.
            if (!int.TryParse(ID, out id))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (PelneLor.Model.PelneLor_ProProperty p in new PelneLor.BLL.PelneLor_ProProperty().GetModelByClssID(id.ToString()))
            {
                // Properties with no values are skipped, so no empty list is emitted.
                if (string.IsNullOrEmpty(p.ProP_Value))
                    continue;
                sb.Append("<ul><li>" + HttpUtility.HtmlEncode(p.ProP_Filed) + "：</li>");
                // Each line of ProP_Value is one option; Trim also strips a trailing carriage
                // return left by CRLF line breaks.
                foreach (string value in p.ProP_Value.Split('\n'))
                {
                    string v = value.Trim();
                    if (v.Length == 0)
                        continue;
                    // For property 5 and value Red, this gives '%5,Red|%'; single quotes inside
                    // the value are doubled.
                    string cond = "'%" + p.ProP_ID + "," + v.Replace("'", "''") + "|%'";
                    // The href starts with ?, so it stays on the current page path and replaces
                    // the query with ID and the URL-encoded Cond.
                    sb.Append("<li><a href=\"?ID=" + id + "&Cond=" + HttpUtility.UrlEncode(cond) + "\">" + HttpUtility.HtmlEncode(v) + "</a></li>");
                }
                sb.Append("</ul>");
            }
            return sb.ToString();
        }
        #endregion

        #region 公共
        private static int QueryID()
        {
            int id;
            // On failure TryParse leaves 0, which GetClass treats as no category.
            int.TryParse(HttpContext.Current.Request.QueryString["ID"], out id);
            return id;
        }

        private static int QueryPage()
        {
            int page;
            // A missing, non-numeric, zero or negative page falls back to 1.
            return int.TryParse(HttpContext.Current.Request.QueryString["page"], out page) && page > 0 ? page : 1;
        }

        private static PelneLor.Model.Pro_Categories GetClass(int id)
        {
            // Ids that are not positive skip the lookup; if several rows match, only the first is
            // used.
            if (id <= 0)
                return null;
            List<PelneLor.Model.Pro_Categories> list = new PelneLor.BLL.Pro_Categories().GetId(id);
            return list.Count > 0 ? list[0] : null;
        }

        private static PelneLor.Model.Pro_Categories Parent(PelneLor.Model.Pro_Categories cls)
        {
            // A null ProC_CategroiesID marks a root, which ends the upward walk.
            return cls == null || cls.ProC_CategroiesID == null ? null : GetClass(cls.ProC_CategroiesID.Value);
        }

        /// <summary>
        /// 从根分类到 ID 的分类路径
        /// </summary>
        private static List<PelneLor.Model.Pro_Categories> Path(int ID)
        {
            List<PelneLor.Model.Pro_Categories> path = new List<PelneLor.Model.Pro_Categories>();
            // Walks upward and inserts each category at the front, so a chain 9→4→1 becomes
            // [1,4,9]. At most 10 levels are kept, which also stops the loop if the parent links
            // form a cycle.
            for (PelneLor.Model.Pro_Categories cls = GetClass(ID); cls != null && path.Count < 10; cls = Parent(cls))
                path.Insert(0, cls);
            return path;
        }
        #endregion
    }
}
