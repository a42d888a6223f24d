/*
 * Builds page HTML and links for the storefront. PelneLor_PageContent, PelneLor_PageContent2,
 * InformationChannel and StorePageContent follow one pattern: pick a template path (from a named
 * template record, a direct path, a channel record or a shop style), prefix it with a template
 * folder, map it under the application root, run a Template through GetHTML and label replacement,
 * and return FinallyContent. The two URL overloads rebuild the current request's query with one
 * parameter swapped in. UrlStr, or the inline copy in the second overload, turns that query into
 * either a .aspx link with a query string or, when rewriting is on, a dash-joined static name.
 * ProvinceStr and CodStr build a filter fragment and an id list from substation and product-class
 * data, and ProductAlbum emits the product image gallery markup.
 */
using System;
using System.Text;
using System.Web;
using PelneLor.Common;
using PelneLor.Model.SystemInfo;
using PelneLor.Model.Shop;
using PelneLor.BLL.SystemInfo;
using PelneLor.BLL.Shop;
using PelneLor.Model.Product;
using System.Data;
using PelneLor.BLL.Product;
using ChangeHope.WebPage;
using System.Text.RegularExpressions;

namespace PelneLor.TemplateAction
{
   /// <summary>
   /// Every member is static and there are no fields, so request data, settings and business data
   /// are read anew on each call and nothing is kept between calls.
   /// </summary>
   public class Common
    {
        /// <summary>
        /// 网站静态页面
        /// <param name="FormerName">页面 FormerName:product_list</param>
        /// </summary>
        public static string PelneLor_PageContent(string FormerName)
       {
           // Stays empty, so an empty FormerName, an unknown template record or an empty
           // WebPagePath yields an empty string rather than an error.
           StringBuilder pageContent = new StringBuilder();

           if (!string.IsNullOrEmpty(FormerName))
           {
               PelneLor.BLL.SystemInfo.MouldInfo modelbll = new PelneLor.BLL.SystemInfo.MouldInfo();

               PelneLor.Model.SystemInfo.MouldInfo mModelInfo = modelbll.GetModelName(FormerName);

               SysParameter _Parameter = new SysParameter();
               // When IsOpenSite is true, the site-closed text is written and Response.End stops
               // the request, so nothing below runs; this check comes after the template record
               // lookup.
               if (_Parameter.IsOpenSite)
               {
                   // 网站关闭
                   HttpContext.Current.Response.Write(_Parameter.ColecSiteDescription);
                   HttpContext.Current.Response.End();
               }
               if (mModelInfo != null)
               {
                   // 网站源代码
                   string templatePage = _Parameter.WebSiteTemplatePath + "/" + mModelInfo.WebPagePath;

                   if (mModelInfo.WebPagePath != string.Empty)
                   {
                       // Template takes the full physical file path; GetHTML is called before
                       // FrontReplaceLabels, and FinallyContent is read only after both.
                       Template tmp = new Template(HttpContext.Current.Server.MapPath("~/") + templatePage);
                       tmp.GetHTML();
                       tmp.FrontReplaceLabels();

                       string pageCont = tmp.FinallyContent;
                       if (Regex.Match(pageCont, "\\</head\\>[\\s\\S]*\\<body", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                       {
                           pageCont = Regex.Replace(pageCont, "<body", "<body", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                       }

                       pageContent.Append(pageCont);
                   }
               }
           }
           return pageContent.ToString();
       }
        /// <summary>
        /// 网站静态页面 直接使用Label中得TemplatePath路径
        /// <param name="WebTemplatePath">页面 TemplatePath:/usertheme/1/index.htm</param>
        /// </summary>
        public static string PelneLor_PageContent2(string WebTemplatePath)
        {
            StringBuilder pageContent = new StringBuilder();
            // Here the closed-site check runs first, before anything else, and the page path comes
            // straight from the caller instead of a template record.
            SysParameter _Parameter = new SysParameter();
            if (_Parameter.IsOpenSite)
            {
                // 网站关闭
                HttpContext.Current.Response.Write(_Parameter.ColecSiteDescription);
                HttpContext.Current.Response.End();
            }
            // A null or empty path skips rendering and returns an empty string.
            if (!string.IsNullOrEmpty(WebTemplatePath))
            {
                // 网站源代码
                string templatePage = _Parameter.WebSiteTemplatePath + "/" + WebTemplatePath;
                Template tmp = new Template(HttpContext.Current.Server.MapPath("~/") + templatePage);
                tmp.GetHTML();
                tmp.FrontReplaceLabels();

                string pageCont = tmp.FinallyContent;
                if (Regex.Match(pageCont, "\\</head\\>[\\s\\S]*\\<body", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                {
                    pageCont = Regex.Replace(pageCont, "<body", "<body", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                }

                pageContent.Append(pageCont); 
      
            }
            return pageContent.ToString();
        }//网站静态页面 直接使用Label中得TemplatePath路径 end

        /// <summary>
        /// 静态页面获取当前页面后续URL，并替换当前的参数
        /// </summary>
        /// <param name="pra">替换参数</param>
        public static string URL(string pra)
        {
            // Query includes the leading '?', which is stripped below; FilePath is the request
            // path without the query, e.g. "/product/list.aspx".
            string url_Qc = HttpContext.Current.Request.Url.Query;
            string url_filePath = HttpContext.Current.Request.FilePath.ToString();
            //获取当前文件名称
            string filename = url_filePath.Substring(url_filePath.LastIndexOf("/") + 1, url_filePath.Length - (url_filePath.LastIndexOf("/") + 1));
            // Keeps the text before the first dot, so "list.aspx" becomes "list"; a file name with
            // no dot makes IndexOf return -1 and Substring throw.
            filename = filename.Substring(0, filename.IndexOf('.'));

            // Takes the folder between the leading slash and the last slash, keeping the trailing
            // slash: "/product/list.aspx" gives "product/", and "/index.aspx" gives "".
            string GetUrl_Path = url_filePath.Substring(1, url_filePath.LastIndexOf("/"));

            // With a query string present, pra either replaces the parameter of the same name or
            // is appended; with no query string, pra alone becomes the query.
            if (url_Qc != "" && url_Qc!=null)
            {
                url_Qc = url_Qc.Substring(1, url_Qc.Length - 1);

                if (pra != "" && pra != null)
                {
                    string[] namer = pra.Split('=');

                    string[] parameter = url_Qc.Split('&');

                    if (namer[0] != "" && namer[0] != null)
                    {

                        // Names are compared whole, so a name such as "id" does not match
                        // "cid=5". The parameter with that name is replaced by pra.
                        if (Array.Exists(parameter, x => x.Split('=')[0] == namer[0]))
                        {
                            // Every parameter with that name is overwritten, so duplicates such as
                            // "page=1&page=2" both become pra.
                            for (int i = 0; i < parameter.Length; i++)
                            {
                                if (parameter[i].Split('=')[0] == namer[0])
                                {
                                    parameter[i] = pra;
                                }
                            }
                            url_Qc = string.Join("&", parameter);
                        }
                        else
                        {
                            // Appended with ';', the same separator that the '&' signs are turned
                            // into before UrlStr, so it splits the same way.
                            url_Qc = url_Qc + ";" + pra;
                        }

                    }
                }

            }
            else
            {
                url_Qc = pra;
            }

            // Example: "/product/list.aspx?cid=5&page=2" with pra "page=3" gives "cid=5&page=3",
            // passed on as "cid=5;page=3" with filename "list" and path "product/".
            string httpstr = UrlStr(filename, url_Qc.Replace("&", ";"), GetUrl_Path);

            return httpstr;
        }
        /// <summary>
        ///  静态页面获取当前页面后续URL，并替换当前的参数+自定义的静态页面
        /// </summary>
        /// <param name="pra">替换参数</param>
        /// <param name="fileNames">自定义的静态页面</param>
        /// <returns></returns>
        public static string URL(string pra, string fileNames)
        {
            // Performs the same query rewrite as URL(string), then builds the link inline instead
            // of calling UrlStr.
            string url_Qc = HttpContext.Current.Request.Url.Query;
            string url_filePath = HttpContext.Current.Request.FilePath.ToString();
            //获取当前文件名称
            string filename = url_filePath.Substring(url_filePath.LastIndexOf("/") + 1, url_filePath.Length - (url_filePath.LastIndexOf("/") + 1));
            filename = filename.Substring(0, filename.IndexOf('.'));

            string GetUrl_Path = url_filePath.Substring(1, url_filePath.LastIndexOf("/"));

            if (url_Qc != "" && url_Qc != null)
            {
                url_Qc = url_Qc.Substring(1, url_Qc.Length - 1);

                if (pra != "" && pra != null)
                {
                    string[] namer = pra.Split('=');

                    string[] parameter = url_Qc.Split('&');

                    if (namer[0] != "" && namer[0] != null)
                    {

                        if (Array.Exists(parameter, x => x.Split('=')[0] == namer[0]))
                        {
                            for (int i = 0; i < parameter.Length; i++)
                            {
                                if (parameter[i].Split('=')[0] == namer[0])
                                {
                                    parameter[i] = pra;
                                }
                            }
                            url_Qc = string.Join("&", parameter);
                        }
                        else
                        {
                            url_Qc = url_Qc + ";" + pra;
                        }

                    }
                }

            }
            else
            {
                url_Qc = pra;
            }

            // A non-empty fileNames replaces the current page name, so the link can point to
            // another page in the same folder.
            if (!string.IsNullOrEmpty(fileNames))
            {
                filename = fileNames;
            }

            string urlparameter = url_Qc.Replace("&", ";");
            string httpstr = string.Empty;
            string p = string.Empty;
            string mc = string.Empty;

            if (urlparameter != "" && urlparameter != null)
            {
                string[] TParameter = urlparameter.Split(';');

                for (int i = 0; i < TParameter.Length; i++)
                {
                    if (TParameter[i].Trim() != string.Empty)
                    {
                        if (TParameter[i].IndexOf('=') > -1)
                        {
                            string[] Str = TParameter[i].Split('=');
                            // Only the text after the first '=' is kept, so names are dropped and
                            // the static form depends on the order of the parameters.
                            p += "-" + Str[1];
                        }
                    }
                }
                mc = urlparameter.Replace(";", "&");

            }
            //获取动静态配置
            SysParameter sysParameter = new SysParameter();

            // Unlike UrlStr, the prefix is a plain "/" rather than DummyPaht, so for the example
            // above the link starts with "/product/".
            string v = "/" + GetUrl_Path;
            // 是否开启伪静态
            if (!sysParameter.ISRewrite)
            {
                if (mc != "" && mc != null)
                {
                    httpstr = v + filename + ".aspx?" + mc;
                }
                else
                {
                    httpstr = v + filename + ".aspx";
                }

            }
            else
            {
                //配置伪静态
                if (p != "" && p != null)
                {
                    httpstr = v + filename + p + sysParameter.StaticPageFileType;
                }
                else
                {
                    httpstr = v + filename + sysParameter.StaticPageFileType;
                }

            }

            return httpstr;
        }
        /// <summary>
        /// 创建相对路径url
        /// </summary>
        /// <param name="filename">页面</param>
        /// <param name="urlparameter">参数</param>
        /// <param name="Path">路径</param>
        /// <returns></returns>
        public static string UrlStr(string filename, string urlparameter ,string Path)
        {
            string httpstr = string.Empty;
            string p = string.Empty;
            string mc = string.Empty;

                // urlparameter holds ';'-separated name=value pairs; empty items and items without
                // '=' are skipped for the static form but still kept in the query string.
                if (urlparameter != "" && urlparameter != null)
                {
                    string[] TParameter = urlparameter.Split(';');

                    for (int i = 0; i < TParameter.Length; i++)
                    {
                        if (TParameter[i].Trim() != string.Empty)
                        {
                            if (TParameter[i].IndexOf('=') > -1)
                            {
                                string[] Str = TParameter[i].Split('=');
                                // Only the value after the first '=' is kept: "cid=5;page=3" gives
                                // p "-5-3" and mc "cid=5&page=3".
                                p += "-" + Str[1];
                            }
                        }
                    }
                    mc = urlparameter.Replace(";", "&");

                }
                //获取动静态配置
                SysParameter parameter =new SysParameter();

                // DummyPaht is prepended to Path, so the link does not depend on the folder of the
                // current page.
                string v = parameter.DummyPaht + Path;
                 // 是否开启伪静态
                 if (!parameter.ISRewrite )
                 {
                     if (mc != "" && mc != null)
                     {
                         httpstr = v + filename + ".aspx?" + mc;
                     }
                     else
                     {
                         httpstr = v + filename + ".aspx";
                     }

                 }
                 else
                 {
                     //配置伪静态
                     if (p != "" && p != null)
                     {
                         httpstr = v + filename + p +parameter.StaticPageFileType;
                     }
                     else
                     {
                         httpstr = v + filename + parameter.StaticPageFileType ;
                     }

                 }
            
            return httpstr;
        }

        /// <summary>
        /// 转换地区共用的SQL方法
        /// </summary>
        /// <param name="field">数据库字段名</param>
        /// <returns></returns>
        public static string ProvinceStr(string field)
        {
            //分站位置
            string path = Regex.Replace(new Substation().ParentPath, "^0,", "");
            // Stays empty when substations are not closed or the path is "0," or empty, and in
            // those cases an empty string is returned; ParentPath has its leading "0," removed
            // first, so "0,3,7" becomes "3,7".
            string mc = string.Empty;
            SysParameter substationconfig = new SysParameter();
            // 关闭分站 且 不是一级域名
            if (substationconfig.IsCloseStation && path != "0,")
            {
                // 如果三级分站是总站
                if (path != null && path != "")
                {
                    // Single quotes are doubled so the path stays inside the quoted SQL string
                    // literal.
                    string safePath = path.Replace("'", "''");
                    //一级分站
                    if (path == "0,1")
                    {
                        // An exact match is used only for the path "0,1"; with field "area" the
                        // result is area= '0,1'.
                        mc = field + "= '" + safePath + "'";
                    }
                    else
                    {
                        // Other paths use a containment test with the field wrapped in commas, so
                        // only whole comma-separated items match: path "3,7" gives ','+area+','
                        // like '%,3,7,%', which matches "1,3,7,9" but not "13,7".
                        mc = "','+" + field + "+',' like '%," + safePath + ",%'";
                    }
                }
                
            }
            return mc;
        }

        /// <summary>
        /// 信息分类
        /// </summary>
        /// <param name="FileType">类型 default list content</param>
        /// <returns>页面内容</returns>

        public static string InformationChannel(string FileType)
        {
            StringBuilder pageContent = new StringBuilder();
            // The channel comes from the q_ChannelId query value, not from a method argument.
            string phnm=PageRequest.GetQueryString("q_ChannelId");
            PelneLor.BLL.SystemInfo.ArticleChannel mChann = new PelneLor.BLL.SystemInfo.ArticleChannel();
            var info = mChann.GetModel(phnm);
            SysParameter paramer=new SysParameter();
            if (info != null)
            {
                var type = info.Type;
                string path = string.Empty;
                //内部链接
                switch (type)
                {
                    // Type "1" picks the template that matches FileType; an unknown FileType
                    // leaves path empty and the method returns an empty string.
                    case ("1"):
                        if (FileType == "default")
                        {
                            path = info.DefaultTemplate;
                        }
                        else if (FileType == "list")
                        {
                            path = info.ListTemplate;
                        }
                        else if (FileType == "content")
                        {
                            path = info.ContentTemplate;
                        }
                        break;
                    case ("2"):
                        // Type "2" always uses the default template, whatever FileType is.
                        path = info.DefaultTemplate;
                        break;
                    //外部链接
                    case ("3"):
                        // Type "3" sends the visitor to ExternalLink; Redirect with one argument
                        // ends the response, so the rendering below is not reached.
                        HttpContext.Current.Response.Redirect(info.ExternalLink);
                        break;
                }
                // Any other type value also leaves path empty, giving an empty result.
                if (path != string.Empty)
                {
                    // Channel templates lie under the site template folder and are prefixed the
                    // same way as in PelneLor_PageContent.
                    path = paramer.WebSiteTemplatePath + "/" + path;
                    Template tmp = new Template(HttpContext.Current.Server.MapPath("~/") + path);
                    tmp.GetHTML();
                    tmp.FrontReplaceLabels();

                    string pageCont = tmp.FinallyContent;
                    if (Regex.Match(pageCont, "\\</head\\>[\\s\\S]*\\<body", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                    {
                        pageCont = Regex.Replace(pageCont, "<body", "<body", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    }
                    pageContent.Append(pageCont);
                }
            }
            return pageContent.ToString();
        }
        /// <summary>
        /// 店铺静态页面
        /// </summary>
        /// <returns></returns>
        public static string StorePageContent(string path)
        {
            StringBuilder pageContent = new StringBuilder();
            // StoreId is read from the request; an empty value yields the fixed not-found text
            // instead of a page.
            string storeId = PageRequest.GetString("StoreId");
            if (storeId == "")
            {
                pageContent.Append("该店铺不存在!");
            }
            else
            {
                PelneLor.BLL.Shop.Shop mShop = new PelneLor.BLL.Shop.Shop();
                SysParameter pSysPara = new SysParameter(); 
                // When shops are closed, CloseStoreDescription is written and the response ends
                // before any shop is looked up.
                if(!pSysPara.IsOpenShops)
                {
                     HttpContext.Current.Response.Write(pSysPara.CloseStoreDescription);
                     HttpContext.Current.Response.End();
                }
                // Convert.ToInt32 throws on a non-numeric StoreId; an unknown shop or style
                // returns an empty string.
                PelneLor.Model.Shop.Shop mShopInfo = mShop.GetModelById(Convert.ToInt32(storeId));
                if (mShopInfo != null)
                {
                    PelneLor.BLL.Shop.ShopColor mShopPath = new PelneLor.BLL.Shop.ShopColor();
                    // The shop's Shopstyle is the key of a ShopColor record; its Templatepath is
                    // the folder that holds path, and WebSiteTemplatePath is not used here.
                    PelneLor.Model.Shop.ShopColor mPath = mShopPath.GetModel(Convert.ToInt32(mShopInfo.Shopstyle));
                    if (mPath != null)
                    {
                        string templatePath = mPath.Templatepath + "/" + path;
                        Template tmp = new Template(HttpContext.Current.Server.MapPath("~/") + templatePath);

                        // BackPath and GetEidtLable(false) are called before GetHTML, and
                        // ReplaceLabels takes the place of FrontReplaceLabels.
                        tmp.BackPath("", mPath.Templatepath);

                        tmp.GetEidtLable(false);
                        tmp.GetHTML();
                        tmp.ReplaceLabels();
                        string pageCont = tmp.FinallyContent;

                        if (Regex.Match(pageCont, "\\</head\\>[\\s\\S]*\\<body", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
                        {
                            pageCont = Regex.Replace(pageCont, "<body", "<body", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        }

                        pageContent.Append(pageCont);
                    }
                }
            }



            return pageContent.ToString();
        }

        /// <summary>
        /// 处理父类id
        /// </summary>
        /// <param name="CID">传入的商品分类</param>
        /// <returns></returns>
        public static string CodStr(string CID)
        {
            // The result always starts with CID itself; an unknown class returns CID unchanged,
            // and Convert.ToInt32 throws on a non-numeric CID.
            string id = CID;
            PelneLor.BLL.Product.Productclass bll = new PelneLor.BLL.Product.Productclass(); ;
            string parentpath = CID;
            PelneLor.Model.Product.Productclass model = bll.GetModelID(Convert.ToInt32(CID));
            if (model != null)
            {
                // Example: class 12 with Parentpath "0,3" gives "0,3,12,", the prefix passed to
                // GetBlurList.
                parentpath = model.Parentpath + "," + model.ID.ToString()+",";
                System.Data.DataTable dt = bll.GetBlurList(parentpath);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Ids from both lists are appended in row order with no duplicates removed,
                    // e.g. "12,15,16".
                    id = id + "," + dt.Rows[i]["cid"].ToString();
                }

                //某一级下的所有子级
                System.Data.DataTable ct = bll.GetFatherList(model.ID);
                for (int i = 0; i < ct.Rows.Count; i++)
                {
                    id = id + "," + ct.Rows[i]["cid"].ToString();
                }

            }
            return id;
        }

        /// <summary>
        /// 商品详情页图片列表
        /// </summary>
        /// <param name="productID">商品ID</param>
        /// <param name="productName">商品名称</param>
        /// <param name="productImages">商品缩略图</param>
        /// <param name="productOriginal">商品大图</param>
        /// <param name="IsSpecification">是否规格</param>
        /// <param name="SpeIndexof">规格第几个</param>
        /// <returns></returns>
        public static string ProductAlbum(string productID, string productName, string productImages, string productOriginal, bool IsSpecification, int SpeIndexof)
        {   
            SysParameter para = new SysParameter();

            StringBuilder ProductAlbum = new StringBuilder();


            PelneLor.BLL.Product.ProductAlbum palbum = new PelneLor.BLL.Product.ProductAlbum(); ;

          
            // Stays null unless the specification branch gets a table back; null later selects the
            // whole product album.
            DataTable dt = null;
            
                if (IsSpecification)
                {
                    //获取商品相册对应规格DataTable
                    DataTable  dtSpecAlbum = palbum.GetProAlbumAll(Convert.ToInt32(productID), SpeIndexof, 1);
                    
                    if (dtSpecAlbum.Rows.Count > 0)
                    {
                        // The first row's id becomes the second argument of another call with
                        // product id 0, and that call's first row supplies the images.
                        int Speid = Convert.ToInt32(dtSpecAlbum.Rows[0]["id"].ToString());

                        //获取一条相对应的规格图片 取商品信息的id 相册id
                        dt = palbum.GetProAlbumAll(0, Speid, 1);
                        if (dt.Rows.Count > 0)
                        {

                            // The specification images replace the passed thumbnail and original,
                            // so the big image shows that specification.
                            productImages = dt.Rows[0]["thumbnailaddress"].ToString();
                            productOriginal = dt.Rows[0]["originaladdress"].ToString();
                        }
                    }           
              }
            
                //取商品相册展示数据源
                if (dt == null)
                {
                    // The full album is loaded only while dt is null: if the second specification
                    // call returns no rows, dt is an empty table and the strip holds only the lead
                    // image.
                    dt = palbum.GetProAlbumAll(Convert.ToInt32(productID), -1, 0);
                }
          
                // urs points to the product_album page for this product through UrlStr, so it
                // follows the rewrite setting.
                string urs = UrlStr("product_album", "id=" + productID, "product/"); //取得当前商品相册动静态集成路径

                ProductAlbum.Append("<div id=\"divProductAlbum\">");
                ProductAlbum.Append("<div id=\"Product_BigImage\" class=\"jqzoom\" onclick = \"window.open('" + urs + "')\">\r\n");
                // Every value placed in an attribute goes through HtmlAttributeEncode; jqimg
                // carries the original image beside the 349px-wide shown image.
                ProductAlbum.Append("<img  onerror = \"this.src='" + para.DummyPaht + "images/NaughtImages.gif'\"  alt=\"" + HttpUtility.HtmlAttributeEncode(productName) + "\" src=\"" + para.DummyPaht + HttpUtility.HtmlAttributeEncode(productImages) + "\" width=\"349\" jqimg=\"" + para.DummyPaht + HttpUtility.HtmlAttributeEncode(productOriginal) + "\"/>\r\n");
                ProductAlbum.Append("</div>\r\n");

                ProductAlbum.Append("<div id=\"Product_LittleImage\">\r\n");
                ProductAlbum.Append("<ul id=\"mycarousel\" class=\"jcarousel-skin-tango\">\r\n");
                //把首张图片的大图和小图加载到集合中去
                ProductAlbum.Append("<li><img  onerror = \"this.src='" + para.DummyPaht + "images/none_50.gif'\"  alt=\"" + HttpUtility.HtmlAttributeEncode(productName) + "\" src=\"" + para.DummyPaht + HttpUtility.HtmlAttributeEncode(productOriginal) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(productImages) + "\" id=\"" + HttpUtility.HtmlAttributeEncode(productOriginal) + "\"></li>\r\n");
                // After the lead image, one list item follows for each album row, with the row's
                // description as alt text.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ProductAlbum.Append("<li><img  onerror = \"this.src='" + para.DummyPaht + "images/none_50.gif'\"  alt=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["descriptoin"].ToString()) + "\" src=\"" + para.DummyPaht + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["thumbnailaddress"].ToString()) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["originaladdress"].ToString()) + "\" id=\"" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["originaladdress"].ToString()) + "\"></li>\r\n");
                }
                ProductAlbum.Append("</ul>\r\n");
                ProductAlbum.Append("</div>\r\n");

                //查看更多虚拟静态目录
                 urs = UrlStr("product_album", "id=" + productID, "product/"); //取得当前商品相册动静态集成路径
                // The view-larger link opens urs in a new window.
                ProductAlbum.Append("<div style='text-align:center;width:100%'><ul class='clickbigimage'><img alt=\"点此查看大图\" src=\"" + para.DummyPaht + para.WebSiteTemplatePath + "/images/zoom.gif\" />&nbsp; <a  class=\"link_1\"  onerror = \"this.src='" + para.DummyPaht + para.DummyPaht + "images/zoom.gif'\"    target=\"_blank\"  href=\"" + urs + "\">查看大图</a></ul></div>");

                ProductAlbum.Append("</div>");
           
            return ProductAlbum.ToString();
        }

    }
}
