/*
 * Serves the site-level shop directory and the script calls behind it. Page_Load dispatches on the
 * posted Option field. "ConMain" and "TyContent" write a page of shops passed through
 * AngloChinese. "ProCategories" writes the category popup, and a plain first load writes the page
 * template. Methods marked AjaxMethod become callable from script once Page_Load registers the
 * type. The Provinces methods build province, city and district select lists from one Provinces
 * table, where each row's Fid holds its parent's id and top-level rows have Fid 0. Search builds a
 * filter from name, area and owner, then renders one page of matching shops as HTML.
 */
using System;
using System.Xml.XPath;
using System.Data;
using System.Text;
using System.Web;
using PelneLor.BLL;
using PelneLor.Common;
using System.Collections.Generic;
using AjaxPro;

namespace PelneLor.Web
{
    public partial class shopall : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registration runs on every load so the AjaxMethod proxies are available to the
            // page's script whatever branch follows.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(shopall));

            // Both Option and OF must be non-empty to reach the listing branch. Requests carrying
            // only Option fall through to the category branch below.
            if ((Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("")) && (Request.Form["OF"] != null && !Request.Form["OF"].Trim().Equals("")))
            {
                //获取客户端脚本传入的参数值（判断网站主体页面是否是否将触发事件）
                string SEOString;
                SEOString = Request.Form["Option"].Trim();
                if (SEOString == "ConMain")
                {
                    string ClassId = Request.Form["CID"].Trim();
                    string OrderFiled = Request.Form["OF"].Trim();
                    string PageIndex = Request.Form["PI"].Trim();
                    // CID, OF and PI must all be posted, and PI must parse as an integer in
                    // MainContent.
                    MainContent(OrderFiled, PageIndex,ClassId);      //主体内容
                }
                if (SEOString == "TyContent")
                {
                    string  ClassId= Request.Form["OF"].Trim();
                    string PageIndex = Request.Form["OrderFiled"].Trim();
                    // This branch always renders page 1. It reads the class id from OF and passes
                    // the value posted as OrderFiled as shopall's first argument.
                    string st = PelneLor.TemplateAction.shop.shopall(PageIndex, 1, ClassId);
                    Response.Write(PelneLor.TemplateAction.PelneLor_Common.AngloChinese(st));      //类型主体内容
                }

                // The response ends here even when Option matches neither name, so nothing else is
                // written.
                Response.End();
            }
            else if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals(""))
            {
                string SEOString;
                SEOString = Request.Form["Option"].Trim();
                if (SEOString == "ProCategories")
                { 
                int id = Convert.ToInt32(Request.Form["ID"].Trim());
                Response.Write(Categories());
                }
                Response.End();
            }
            else if (!IsPostBack)
            {
                // Postbacks without Option write nothing; posted actions are all handled by the
                // branches above.
                Response.Write(PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(10, 12));
            }
        }
         /// <summary>
         /// Shared helper instance used only by Categories.
         /// </summary>
         PelneLor.TemplateAction.shop tp = new PelneLor.TemplateAction.shop();
        private void MainContent(string OrderFiled, string PageIndex,string  ClassId)
        {
            // The rendered list goes through AngloChinese before being written, the same as in the
            // TyContent branch.
            string  st= PelneLor.TemplateAction.shop.shopall(OrderFiled, Convert.ToInt32(PageIndex), ClassId);
            Response.Write(PelneLor.TemplateAction.PelneLor_Common.AngloChinese(st));
        }

        [AjaxMethod]
        public string Categories()
        {
            return tp.ProClass();
        }

        /// <summary>
        /// Lists the top-level rows (Fid 0) as the Provinces select with the placeholder selected;
        /// its change handler is the script function Province. An empty result returns an empty
        /// string, not an empty select.
        /// </summary>
        [AjaxMethod]
        public string Provinces()
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            PelneLor.BLL.GarrenixEstablish garrenix;
            garrenix = new PelneLor.BLL.GarrenixEstablish();
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {
          
                strb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                strb.Append("<option value='' selected>--请选择--</option>");


                foreach (PelneLor.Model.Provinces item in list)
                {
                    strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");
                
                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }

        /// <summary>
        /// Overload that preselects a province. A numeric str becomes the id whose option gets the
        /// selected attribute, for example "12" marks the row with ID 12. Otherwise id stays 0.
        /// </summary>
        [AjaxMethod]
        public string Provinces(string str)
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
           
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", 0);
            if (list.Count > 0)
            {

                strb.Append("<select id=\"Provinces\" name=\"Provinces\" onchange=\"Province(this)\">");
                // Stays 0 for non-numeric input, so only a row whose ID is 0 could be marked
                // below.
                int id = 0;
                if (WebUtility.isNumeric(str))
                {
                    id = Convert.ToInt32(str.Trim());
                    strb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    strb.Append("<option value='' checked>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces item in list)
                {
                    if (id == item.ID)
                    {
                        strb.Append("<option value=" + item.ID + " selected>" + item.Province_city + "</option> ");

                    }
                    else
                    {
                        strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");
                    }
                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }

        /// <summary>
        /// Lists the children of the row whose id is idstr as the City select, wired to the script
        /// function Citys. idstr goes to GetListByColumn as given, and a parent with no children
        /// yields an empty string.
        /// </summary>
        [AjaxMethod]
        public string Provinces_City(string idstr)
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {

                strb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                strb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces item in list)
                {
                    strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");
                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }

        /// <summary>
        /// Preselecting variant for cities. The list is loaded only when proStr is numeric, so a
        /// non-numeric parent returns an empty string. cityStr chooses the selected option: proStr
        /// "5" with cityStr "51" lists the children of 5 and marks 51.
        /// </summary>
        private string Provinces_City(string proStr,string cityStr)
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = new List<PelneLor.Model.Provinces>();
            if (WebUtility.isNumeric(proStr))
            {
                 list = bll.GetListByColumn("Fid",  proStr);
            }
            if (list.Count > 0)
            {
                strb.Append("<select id=\"City\" name=\"City\" onchange=\"Citys(this)\">");
                int id=0;
                // A non-numeric cityStr leaves id at 0 and selects the placeholder instead.
                if (WebUtility.isNumeric(cityStr))
                {
                    id = Convert.ToInt32(cityStr);
                 strb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    strb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces item in list)
                {
                    if (id == item.ID)
                    {
                        strb.Append("<option value=" + item.ID + " selected='selected'>" + item.Province_city + "</option> ");
                    }
                    else
                    {
                        strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");
                    }
                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }

         /// <summary>
         /// Third level: lists the children of the city id in idstr as a select named borough,
         /// whose change handler is Borough.
         /// </summary>
         [AjaxMethod]
        public string Provinces_Borough(string idstr)
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = bll.GetListByColumn("Fid", idstr);
            if (list.Count > 0)
            {

                strb.Append("<select id=\"borough\" name=\"borough\" onchange=\"Borough(this)\">");
                strb.Append("<option value='' selected>--请选择--</option> ");
                foreach (PelneLor.Model.Provinces item in list)
                {

                    strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");

                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }

        /// <summary>
        /// Preselecting variant for districts. proStr is used as the Fid, so it is the parent city
        /// id, and cityStr picks the district to select. A non-numeric proStr returns an empty
        /// string.
        /// </summary>
        private string Provinces_Borough(string proStr, string cityStr)
        {
            StringBuilder strb = new StringBuilder();
            PelneLor.BLL.Provinces bll = new PelneLor.BLL.Provinces();
            List<PelneLor.Model.Provinces> list = new List<PelneLor.Model.Provinces>();
            if (WebUtility.isNumeric(proStr))
            {
                list = bll.GetListByColumn("Fid", proStr);
            }
            if (list.Count > 0)
            {
                strb.Append("<select id=\"Borough\" name=\"Borough\" onchange=\"Borough(this)\">");
                int id = 0;
                if (WebUtility.isNumeric(cityStr))
                {
                    id = Convert.ToInt32(cityStr);
                    strb.Append("<option value=''>--请选择--</option>");
                }
                else
                {
                    strb.Append("<option value='' selected='selected'>--请选择--</option>");
                }
                foreach (PelneLor.Model.Provinces item in list)
                {
                    if (id == item.ID)
                    {
                        strb.Append("<option value=" + item.ID + " selected='selected'>" + item.Province_city + "</option> ");
                    }
                    else
                    {
                        strb.Append("<option value=" + item.ID + ">" + item.Province_city + "</option> ");
                    }
                }
                strb.Append("</select>");

            }
            return strb.ToString();
        }


        /// <summary>
        /// 表示用户的搜寻条件
        /// </summary>
        /// <param name="shopName">店铺名称</param>
        /// <param name="userName">店铺会员</param>
        /// <param name="areat1">省</param>
        /// /// <param name="areat2">市</param>
        /// /// <param name="areat3">（县）</param>
        [AjaxMethod]
        public string Search(string shopName,string userName,string areat1,string areat2,string areat3)
        {
            // Builds a WHERE fragment from the non-empty arguments in a fixed order. First comes a
            // shop-name LIKE, then one AreatID LIKE using the most specific area given (areat3,
            // else areat2, else areat1), then an owner LIKE. Every condition after the first
            // starts with or, and single quotes in each value are doubled before embedding. For
            // example, shopName "tea" and areat2 "51" give ShopName like '%tea%' or AreatID like
            // '%51%'.
            string where = "";
            // Passed to GetSearch as its second argument, alongside the condition.
            string ParmStr = "SID";
            string _strSql = " 1=1 ";
            int totalcount = 0;
            int allcount = 0; 
            // Search always requests the first page.
            int PageIndex = 1;

            if ((shopName != null) && (shopName != string.Empty))
            {
                _strSql = " ShopName like '%" + shopName.Replace("'", "''") + "%'";
                where += _strSql;
            }
            PelneLor.Model.PelneLor_Shop ModelShop = new PelneLor.Model.PelneLor_Shop();
            PelneLor.BLL.PelneLor_Shop BLLShop = new PelneLor.BLL.PelneLor_Shop();
       
            if ((areat3 != null) && (areat3 != string.Empty))
            {
                if (where == "")
                {
                    _strSql = " AreatID like '%" + areat3.Replace("'", "''") + "%'";
                }
                else
                {
                    _strSql = " or AreatID like '%" + areat3.Replace("'", "''") + "%'";
                }
                where += _strSql;
 
            }
            else if ((areat2 != null) && (areat2 != string.Empty))
            {
                if (where == "")
                {
                    _strSql = "AreatID like '%" + areat2.Replace("'", "''") + "%'";
                }
                else
                {
                    _strSql = " or AreatID like '%" + areat2.Replace("'", "''") + "%'";
                }
                where += _strSql;
            }
            else if ((areat1 != null) && (areat1 != string.Empty))
            {
                if (where == "")
                {
                    _strSql = " AreatID like '%" + areat1.Replace("'", "''") + "%'";
                }
                else
                {
                    _strSql = " or AreatID like '%" + areat1.Replace("'", "''") + "%'";
                }
                where += _strSql;
            }


            if ((userName != null) && (userName != string.Empty))
            {
                if (where == "")
                {
                    _strSql = " UserName  like '%" + userName.Replace("'", "''") + "%'";
                }
                else
                {
                    _strSql = " or UserName  like '%" + userName.Replace("'", "''") + "%'";
                }
                where += _strSql;
            }

            // With no arguments at all the condition matches every shop.
            if (where == "")
            {
                where = " 1=1";
            }
          
            #region 获取列表显示锁需要的一些自定义参数
            string _imgheight = "";
            string _imgwidth = "";
        
            
            string _path ="";
            int _pageSize = 0;
            int _ProNameLen = 0;
            int _ContentLen = 0;
            XPathDocument xpathdoc;
            // Display settings come from ~/XML/shop.xml. Each Info element whose genre attribute
            // is Gls is scanned, and its descendants named ImgHeight, ImgWidth, ProNameLen,
            // ContentLen, PageSize and Url fill the locals; other element names are ignored. A
            // missing file throws. A non-numeric length or page size makes Convert.ToInt32 throw.
            // A missing PageSize leaves the page size at 0.
            xpathdoc = new XPathDocument(HttpContext.Current.Server.MapPath(@"~/XML/shop.xml"));

            XPathNavigator nav = xpathdoc.CreateNavigator();
            XPathNodeIterator Items = nav.Select("/shop/Info[@genre='Gls']");
             XPathNodeIterator Item1;

            while (Items.MoveNext())
            {
                // With false, the Info element itself is excluded and nested elements at any depth
                // are visited. A later element with the same name overwrites an earlier value.
                Item1 = Items.Current.SelectDescendants(XPathNodeType.Element, false);

                while (Item1.MoveNext())
                {

                    switch (Item1.Current.Name)
                    {
                        case "ImgHeight":
                            _imgheight = Item1.Current.Value;

                            break;
                        case "ImgWidth":
                            _imgwidth = Item1.Current.Value;

                            break;

                        

                        case "ProNameLen":
                            _ProNameLen = Convert.ToInt32(Item1.Current.Value);
                            break;
                        case "ContentLen":
                            _ContentLen = Convert.ToInt32(Item1.Current.Value);
                            break;
                        case "PageSize":
                            _pageSize = Convert.ToInt32(Item1.Current.Value);
                            break;
                        case "Url":
                            _path = Item1.Current.Value;



                            break;

                        default:
                            break;
                    }
                }
            }
            Substation BLLSub = new Substation();
            string _parentpath = BLLSub.ParentPath;



            #endregion
            #region 设置搜索显示模式
            StringBuilder strb = new StringBuilder();
            #endregion

            #region 实例化后台操作封装类
            BLL.PelneLor_Shop bllshop = new BLL.PelneLor_Shop();
             string _strsql = ParmStr;
            // Returns the rows for the requested page. totalcount is shown below as the record
            // count and allcount as the page count.
            DataTable ds = bllshop.GetSearch(where,_strsql,  PageIndex, _pageSize, out totalcount, out allcount);
            #endregion

            // Clamps the page into 1..allcount. With no results allcount is 0, so PageIndex first
            // drops to 0 and the next check raises it back to 1. With allcount 3, page 1 is left
            // unchanged.
            if (PageIndex >= allcount)
            {
                PageIndex = allcount;
            }
            if (PageIndex <= 0)
            {
                PageIndex = 1;
            }
            BLL.Pro_Categories procatesbll = new BLL.Pro_Categories();
            BLL.UserCommon bllUser = new BLL.UserCommon();

            BLL.Product Prod = new BLL.Product();
            List<PelneLor.Model.Product> ProdList = new List<PelneLor.Model.Product>();
            PelneLor.BLL.PelneLor_LeaveWord bllLeave;
            bllLeave = new PelneLor.BLL.PelneLor_LeaveWord();
            // The same pager bar is written above and below the list. Its links call the page
            // script functions Up, Down and Go with the current page number.
            strb.Append(("<ul class=\"brand-rg2\">"));
            strb.Append("<li class=\"brand-rg2-1\">" + "以下 <span style=\"color:#FF6600\">" + totalcount + "</span> 条结果，显示方式是 图文版</li>");
            strb.Append("<li class=\"brand-rg2-2\">共有记录" + totalcount + "条  当前是第" + PageIndex + "页  共有" + allcount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input> </li>");
            strb.Append("</ul>");//brand-rg2

            // A null table still produces the two pager bars, with nothing between them.
            if (ds != null)
            {
                for (int i = 0; i < ds.Rows.Count; i++)
                {

                    //获取店铺分类
                    List<PelneLor.Model.Pro_Categories> procates = procatesbll.GetListByColumn("ProC_ID", ds.Rows[i]["Categories"]);
                    // Takes the first category whose ProC_ID equals the shop's Categories value,
                    // so each listed shop's category must exist.
                    PelneLor.Model.Pro_Categories CategorieModel = procates[0];



                    //获取该店铺的上架商品数量
                    string _str = "  where Pro_PutoutID=" + ds.Rows[i]["UID"].ToString();
                    // Counts the products whose Pro_PutoutID is the shop owner's UID. This
                    // condition includes the where keyword, while the one passed to GetListtj
                    // below does not.
                    ProdList = Prod.GetListyz(_str);

                    List<PelneLor.Model.PelneLor_LeaveWord> tblshop = new List<PelneLor.Model.PelneLor_LeaveWord>();
                    string strshp = "";
                    strshp = "  LW_StoreID=" + ds.Rows[i]["UID"].ToString();
                    tblshop = bllLeave.GetListtj(strshp);

                    // Link target is the shop's own page keyed by SID and owner UID; the sign
                    // image's click handler opens it through shopNews.
                    string path = "Storeshop/shopindex.aspx?ID=" + ds.Rows[i]["SID"] + "&ShopID=" + ds.Rows[i]["UID"];

               
                      strb.Append("<ul class=\"brand-rg3\">");
                    // Width and height are the raw ImgWidth and ImgHeight strings from shop.xml,
                    // inserted as CSS values.
                    strb.Append("<ul class=\"brand-rg3-1\"><img border='0' src=\"" + ds.Rows[i]["ShopSign"] + "\" style=\"cursor:hand;width:" + _imgwidth + "; height:" + _imgheight + "\"  onclick=\"shopNews('" + path + "'); \"></ul>");
                    strb.Append(("<ul class=\"brand-rg3-2\">"));
                   	// The shop name is cut by SetLen to ProNameLen and followed by the category
                   	// name in brackets.
                   	strb.Append(("<Li id=\"brand-rg3-2-1\"><a href='Storeshop/shopindex.aspx?ID=" + ds.Rows[i]["SID"] + "&ShopID=" + ds.Rows[i]["UID"] + "'>" + PelneLor.Common.WebPublic.SetLen(ds.Rows[i]["ShopName"].ToString(), _ProNameLen) +
                                         "</a>(" + CategorieModel.ProC_CategroiesName + ")</Li>"));
                   	strb.Append(("<Li>店铺主人: <span style=\"color:#FF6600\">" + ds.Rows[i]["UserName"] + "</span>  合计有<span style=\"color:Red\">" + ProdList.Count + "</span>条商品。</Li>"));
                    
                    
                    // AreatID holds comma-separated area ids. Each id other than "0" is looked up
                    // by ID and the names are joined without separators, so "5,51,0" yields the
                    // name of 5 followed by the name of 51. Every non-zero id must exist, because
                    // the first match is taken.
                    string StoreAddr = Convert.ToString(ds.Rows[i]["AreatID"]);
                    if (StoreAddr.Length != 0)
                    {
                        PelneLor.Model.Provinces Pmodel = new PelneLor.Model.Provinces();
                        PelneLor.BLL.Provinces BLLProvice = new PelneLor.BLL.Provinces();
                        List<PelneLor.Model.Provinces> listProvice = new List<PelneLor.Model.Provinces>();
                        string[] str = StoreAddr.Split(new Char[] { ',' });
                        StoreAddr = "";
                        foreach (string item in str)
                        {
                            if (item != "0")
                            { 
                            listProvice = BLLProvice.GetListByColumn("ID", item);
                            Pmodel = listProvice[0];
                            StoreAddr += Pmodel.Province_city;
                            }
                        }                                               
                    }                    
                    // Covers both an empty AreatID and a list made only of zeros.
                    if (StoreAddr == "")
                    {
                        StoreAddr = "地址不详！";
                    }
                    
                  
                      
                     strb.Append(("<Li>创店时间: <span style=\"color:#FF6600\">" + ds.Rows[i]["StartDate"] + "(" + StoreAddr + ")</span> </Li>"));
                     // The description is cut to ContentLen and links to the same shop page.
                     strb.Append(("<Li>店铺介绍:<a href='Storeshop/shopindex.aspx?ID=" + ds.Rows[i]["SID"] + "&ShopID=" + ds.Rows[i]["UID"] + "'>" + PelneLor.Common.WebPublic.SetLen(ds.Rows[i]["Discription"].ToString(), _ContentLen) + "</a></Li>"));
                    strb.Append("</ul>");
              
               
                    strb.Append("</ul>");

                  
                }
               
            }

            // Footer pager showing the same counts and page as the header.
            strb.Append(("<ul class=\"brand-rg2\">"));
            strb.Append("<li class=\"brand-rg2-2\">共有记录" + totalcount + "条  当前是第" + PageIndex + "页  共有" + allcount + "页  <a href=\"javascript:Up(" + PageIndex + ")\">上一页</a>  <a href=\"javascript:Down(" + PageIndex + ")\">下一页</a>  <a href=\"javascript:Go()\">跳至</a> <input type=\"text\" id=\"Goto\" name=\"Goto\" style=\"width:20px; height:12px\" value=\"" + PageIndex + "\"></input></li>");
            strb.Append("</ul>");

            return strb.ToString();
        }
    }
}
