/*
 * Renders a product detail page by loading an HTML template and replacing its {$...$} placeholders
 * with product data, brand name, property values and a generated comment form for the product
 * given by the ID query value. The same page also receives that comment form's post (act=coment),
 * logging in a guest with posted credentials if needed, then storing the comment and its tags.
 * Page_Load must set classID and Pro_Name before PelneLor_commentForm runs, because the form reads
 * both. Collection and Temporar are AjaxPro methods that save a favourite or a held item for the
 * member in session. The login helper also credits login points and fills the MemberID and
 * MemberName session keys that the other methods check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelneLor.BLL;
using PelneLor.Model;
using System.Text;
using System.Data;
using System.Web.Profile;
using PelneLor.Common;
using PelneLor.TemplateAction;

namespace PelneLor.Web
{
    /// <summary>
    /// Page handler that writes the whole response itself with Response.Write instead of relying on
    /// the form1 markup tree.
    /// </summary>
    public class groupBuy : System.Web.UI.Page
    {
        /// <summary>
        /// Declared server form control; the page's output comes from the template string written
        /// in Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Brand business object, used only by brandName to turn a brand id into a name.
        /// </summary>
        PelneLor.BLL.Pro_Brand pb = new PelneLor.BLL.Pro_Brand();
        /// <summary>
        /// Product business object shared by brandName, proInfo and Page_Load for lookups and hit
        /// counting.
        /// </summary>
        PelneLor.BLL.Product pd = new PelneLor.BLL.Product();
        /// <summary>
        /// Read when the page instance is constructed; Convert.ToInt32 turns a missing ID into 0,
        /// and a non-numeric ID throws FormatException before Page_Load runs.
        /// </summary>
        int proID = System.Convert.ToInt32(HttpContext.Current.Request.QueryString["ID"]);
        /// <summary>
        /// Set from the product's Pro_CID in Page_Load so PelneLor_commentForm can load that
        /// class's extra comment fields; stays empty when no product is found.
        /// </summary>
        public string classID = "";
        /// <summary>
        /// Static, so one value is held for every request and page instance; Page_Load writes it
        /// just before PelneLor_commentForm uses it as the default comment title.
        /// </summary>
        public static string Pro_Name;


        /// <summary>
        /// Only acts on the first request (not a postback). It handles an incoming comment first,
        /// then builds the page from the template, so a posted comment is saved before the page is
        /// drawn again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the ProductContent type with AjaxPro so the browser gets script proxies
            // for that type's AjaxMethod members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PelneLor.Web.ProductContent));
            if (!IsPostBack)
            {
                // The generated comment form posts to ?act=coment with a plain HTML form that
                // carries no view state, so ASP.NET does not treat that post as a postback and it
                // reaches this branch.
                if (Request["act"] == "coment")
                {
                    addComment();
                }
                // Loads the raw template text; every later Replace swaps one placeholder for a
                // value, and any placeholder with no matching Replace stays in the output
                // unchanged.
                String content = PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(3, 10);

                // Brand text is filled in even when the product lookup below finds nothing,
                // because brandName catches its own failures and returns fallback text.
                content = content.Replace("{$brand$}", brandName());


                // Each proInfo call queries pd.GetId again, so the product is loaded here and once
                // more on the next line.
                if (proInfo().Count > 0)
                {
                    PelneLor.Model.Product product = proInfo()[0];
                    // Must be set before PelneLor_commentForm is called further down, because that
                    // method loads its comment fields by classID.
                    classID = product.Pro_CID;
                    // Counts the view through pd.addHit only when a product was found.
                    pd.addHit(product.Pro_ID);
                    // Uses the raw query string value rather than the parsed proID field, so the
                    // text the visitor sent is written into the page as it is.
                    content = content.Replace("{$ID$}", System.Web.HttpContext.Current.Request.QueryString["ID"]);
                    content = content.Replace("{$name$}", product.Pro_Name);
                    // Kept in the static field so PelneLor_commentForm can put the product name
                    // into the default comment title.
                    Pro_Name = product.Pro_Name;
                    content = content.Replace("{$breviaryImg$}", product.Pro_SmallImages);
                    content = content.Replace("{$marketPrice$}", System.Convert.ToString(product.Pro_MarketPrice));
                    content = content.Replace("{$shopPrice$}", System.Convert.ToString(product.Pro_ShopPrice));
                    content = content.Replace("{$code$}", product.Pro_NO);
                    content = content.Replace("{$store$}", System.Convert.ToString(product.Pro_Stock));
                    content = content.Replace("{$introduce$}", product.Pro_Description);
                    content = content.Replace("{$description$}", product.Pro_Content);
                    content = content.Replace("{$otherInfo$}", product.Pro_KeyWord);
                    content = content.Replace("{$hit$}", System.Convert.ToString(product.Pro_onClicks));

                    //seo
                    content = content.Replace("{$seo_keyword$}", product.Pro_MetaKeywords);
                    // The three SEO placeholders take the product's meta fields, so the template
                    // can put them in its head section.
                    content = content.Replace("{$seo_desc$}", product.Pro_MetaDescription);
                    content = content.Replace("{$seo_title$}", product.Pro_MetaTitle);

                    // Builds the comment form; it depends on classID and Pro_Name set above in
                    // this block.
                    content = content.Replace("{$PelneLor_newComment$}", PelneLor_commentForm());
                    // Integral purchase markup for this product, from PelneLor_IntePurchase.
                    content = content.Replace("{$ip$}", PelneLor_IntePurchase());
                    // Passes the product's class id and its stored "id,value|" string so
                    // bindPro_PValues can pair each class property with its value by position.
                    content = content.Replace("{$proprtry$}", bindPro_PValues(System.Convert.ToString(product.ProC_ID), product.Pro_PValues));
                }
               
                   
                // Writes the finished template straight to the response; with no product only the
                // brand placeholder has been replaced.
                Response.Write(content);

            }
        }

        /// <summary>
        /// 根据品牌编号，返回品牌名称
        /// </summary>
        /// <returns></returns>
        private String brandName()
        {
            // Looks the product up again by the proID field, then looks up its brand; any failure
            // on the way (no product row, no brand row, bad id) falls to the catch.
            try
            {
                // Indexing [0] throws when GetId returns an empty list, which sends an unknown
                // product to the fallback text.
                string bID =System.Convert.ToString( pd.GetId(proID)[0].Brand_ID);
                return pb.GetId(System.Convert.ToInt32(bID))[0].Brand_Name;
            }
            catch
            {
                // Fixed fallback text shown in place of a brand name whenever either lookup
                // throws.
                return "无品牌";
            }
        }

        /// <summary>
        /// 获取商品的的详细信息
        /// </summary>
        /// <returns></returns>
        private List<PelneLor.Model.Product> proInfo()
        {
            // Wraps the product lookup so an exception shows a browser message instead of an error
            // page.
            try
            {
                // Returns the list from pd.GetId as it is; Page_Load treats an empty list as "no
                // product".
                return pd.GetId(proID);
            }
            catch
            {
                // On any lookup exception the visitor sees a message and the caller receives null,
                // not an empty list.
                alert.show("对不起，传入的参数错误！");
                return null;
            }
        }



        /// <summary>
        /// 插入评论信息
        /// </summary>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public void addComment()
        {
            // Comment model filled field by field below and passed to PelneLor_Comment.Create at
            // the end.
            PelneLor.Model.PelneLor_Comment cont = new PelneLor.Model.PelneLor_Comment();

            // Local proID hides the int field of the same name; it comes from the proID value the
            // form put into its action URL, and it is a string here.
            string proID = Request["proID"];

            // Comments written from this page are always stored with type 2.
            int Cmt_Type = 2;//评论类型
            string Cmt_UserName = "";//评论者用户名
            string Pword = "";
            int Cmt_IsRegUser = 0;//是否是会员
            // A logged-in member (MemberName in session) is used as the author and marked as
            // registered; the anonymous checkbox and posted credentials are then ignored.
            if (System.Convert.ToString(Session["MemberName"]).Length > 0)
            {
                Cmt_UserName = System.Convert.ToString(Session["MemberName"]);
                Cmt_IsRegUser = 1;
            }
            else
            {
                // The anonymous checkbox posts value 1 when ticked; the author name then becomes
                // fixed anonymous text and no login is tried.
                if (Request["hiddenName"] == "1")
                {
                    Cmt_UserName = "匿名";
                }
                else
                {
                    // Otherwise the guest must log in with the posted name and password; a
                    // successful login also fills MemberID and MemberName in session.
                    Cmt_UserName = Request["userName"];
                    Pword = Request["userPwd"];
                    // The password is hashed with MD5 through FormsAuthentication before the
                    // check, so login receives the hash and not the typed text.
                    string password = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Pword, "MD5");
                    //0-该用户不存在，1-该帐号未审核，2-该用户被冻结，3-登录成功，4密码错误
                    int loginResult = login(Cmt_UserName, password);
                    // Result 5 comes from login when the name, hashed password or its InputText
                    // check is empty.
                    if (loginResult == 5)
                    {
                        alert.showAndGo("请不要输入非法字符，请重试！", "?ID=" + proID);
                    }
                    else if (loginResult == 4)
                    {
                        // Result 4 means UserLogin found no matching account.
                        alert.showAndGo("对不起，您的账号或密码错误，请重试！", "?ID=" + proID);
                    }
                    else if (loginResult == 3)
                    {

                    }
                    else if (loginResult == 2)
                    {
                        alert.showAndGo("对不起，您的账号已经被冻结！", "?ID=" + proID);
                    }
                    else
                    {
                        // Every other result, 0 or 1, takes this branch; login itself never
                        // returns 0.
                        alert.showAndGo("对不起，您的账号尚未通过审核！", "?ID=" + proID);
                    }
                }

            }
            // Score is not taken from the form; every comment is stored with 0.
            int Cmt_Score = 0;//用户评分
            string Cmt_Content = Request["comtent"];//评论内容
            // Full-width commas are turned into ASCII commas so both separators split tags later,
            // e.g. "红，大" becomes "红,大".
            string Cmt_Tag = Request["tag"].Replace("，", ",");//多个标注用逗号分开
            string Cmt_ContentList = "";
            // Every extra field writes a hidden input named hdparmName, and ASP.NET joins repeated
            // values of one name with commas, so fields 7 and 9 arrive as "7,9".
            string y, hdparmName = Request["hdparmName"];
            try
            {
                // Null means the form had no extra fields; a single "0,0|" pair is stored then.
                if (hdparmName == null)
                {
                    Cmt_ContentList = "0,0|";
                }
                else if (hdparmName.Length > 0 && hdparmName.IndexOf(",") != -1)
                {
                    // Builds "id,value|" for each field, e.g. hdparmName "7,9" with posted 7=Good
                    // and 9=Red gives "7,Good|9,Red|"; ticked checkboxes post comma-joined values
                    // too, so one value can contain commas.
                    string[] arr = hdparmName.Split(',');
                    foreach (string i in arr)
                    {
                        y = i;
                        Cmt_ContentList += i + "," + Request[i] + "|";
                    }
                }
                else
                {
                    // A single field id gives a single pair, e.g. "7,Good|".
                    Cmt_ContentList = hdparmName + "," + Request[hdparmName] + "|";
                }
            }
            catch (Exception ex)
            {
                Cmt_ContentList = "0,0|";
                throw ex;
            }


            // Convert.ToInt32 turns a missing proID into 0 and throws on non-numeric text; this
            // value links the comment and each tag to the product.
            int Cmt_CommentedID = System.Convert.ToInt32(proID);//被评论的ID
            // New comments start with auditing state 0.
            int Cmt_AuditingState = 0;//审核状态
            // The client address as ASP.NET reports it for this request.
            string Cmt_IP = Request.UserHostAddress; ;//评论者的IP地址
            string Cmt_Email = "";//评论者的email
            string Cmt_ContentUserQQ = "";//内容提供者的QQ
            string Cmt_ContentUserMSN = "";//内容提供者的MSN
            string Cmt_Title = Request["Title"];
            cont.Cmt_Type = Cmt_Type;
            cont.Cmt_UserName = Cmt_UserName;
            cont.Cmt_IsRegUser = Cmt_IsRegUser;
            cont.Cmt_Email = Cmt_Email;
            cont.Cmt_ContentUserQQ = Cmt_ContentUserQQ;
            cont.Cmt_ContentUserMSN = Cmt_ContentUserMSN;
            cont.Cmt_Score = Cmt_Score;
            cont.Cmt_Content = Cmt_Content;
            cont.Cmt_Tag = Cmt_Tag;
            cont.Cmt_ContentList = Cmt_ContentList;
            cont.Cmt_CommentedID = Cmt_CommentedID;
            cont.Cmt_AuditingState = Cmt_AuditingState;
            cont.Cmt_IP = Cmt_IP;
            cont.Cmt_Title = Cmt_Title;
            PelneLor.BLL.PelneLor_Comment dcat = new PelneLor.BLL.PelneLor_Comment();
            PelneLor.BLL.PelneLor_Tag tv = new PelneLor.BLL.PelneLor_Tag();
            // One tag model is reused for every tag; its fields are overwritten before each Add.
            PelneLor.Model.PelneLor_Tag dtv = new PelneLor.Model.PelneLor_Tag();
            //如果有添加标签，加添加标签信息存数据库
            if (Cmt_Tag.Length > 0)
            {
                // Split keeps empty pieces, so "a,,b" or a trailing comma also adds an empty tag.
                string[] TagArry = Cmt_Tag.Split(',');
                try
                {
                    foreach (string i in TagArry)
                    {
                        dtv.Pro_ID = Cmt_CommentedID;
                        dtv.Tag_Content = i;
                        dtv.Tag_UserName = Cmt_UserName;
                        // Each tag is stored with the product id and the author name chosen above,
                        // including the anonymous text.
                        tv.Add(dtv);
                    }
                }
                catch
                {
                    // Any failure while adding tags shows this message; code after the catch still
                    // runs and the comment itself is created next.
                    alert.showAndGo("对不起，标签信息插入失败，请重试！", "?ID=" + proID);
                }
            }

            // Create returning 1 counts as success; any other value shows the failure message.
            if (dcat.Create(cont) == 1)
            {
                alert.showAndGo("评论成功！", "?ID=" + proID);
            }
            else
            {
                alert.showAndGo("对不起，评论失败，请重试！", "?ID=" + proID);
            }

        }

        /// <summary>
        /// 商品收藏
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string Collection(string strId)
        {
            // Returns a message string that the browser script shows to the user.
            string str = "";
            // Only members with MemberID in session can save favourites.
            if (Session["MemberID"] != null)
            {
                PelneLor.BLL.Favorite bFavorite = new PelneLor.BLL.Favorite();
                // Looks for an existing row matching all three column/value pairs, so one member
                // can save one product only once (type 2).
                List<PelneLor.Model.Favorite> favorite = bFavorite.GetListByColumn("CollectionType", 2, "CollectionID", strId, "CollectionUserID", Session["MemberID"].ToString());
                if (favorite.Count > 0)
                {
                    str = "您以收藏此商品。";
                }
                else
                {
                    PelneLor.Model.Favorite fav = new PelneLor.Model.Favorite();
                    fav.CollectionUserID = Convert.ToInt32(Session["MemberID"]);
                    // strId must be numeric text; Convert.ToInt32 throws FormatException
                    // otherwise.
                    fav.CollectionID = Convert.ToInt32(strId);
                    fav.CollectionType = 2;
                    // The member's name from session is stored as CollectionName.
                    fav.CollectionName = Session["MemberName"].ToString();
                    bFavorite.Create(fav);
                    str = "恭喜您，收藏成功。";
                }
            }
            else
            {
                str = "您还没登陆，不能收藏此商品。";
            }

            return str;
        }

        /// <summary>
        /// 商品暂存
        /// </summary>
        /// <param name="ProId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.Read)]
        public string Temporar(int ProId)
        {
            // Returns a message for the script, or "back" when nobody is logged in.
            string str = "";

            if (Session["MemberID"] != null)
            {
                int _UserID_tm = Convert.ToInt32(Session["MemberID"]);
                PelneLor.BLL.Temporarily _temporarily = new PelneLor.BLL.Temporarily();
                // A row with this user and product already present means the item is held already.
                List<PelneLor.Model.Temporarily> tm = _temporarily.GetList("UserID_tm", _UserID_tm, "ProductID_tm", ProId);
                if (tm.Count > 0)
                {
                    str = "你已经暂存了此商品。";
                }
                else
                {

                    PelneLor.BLL.Product product = new PelneLor.BLL.Product();
                    // Loads the product so its current name, shop price and integral value are
                    // copied into the held row.
                    List<PelneLor.Model.Product> model = product.GetId(ProId);
                    PelneLor.Model.Temporarily Temporarily = new PelneLor.Model.Temporarily();
                    // When the product is missing, only UserID_tm is set below and the row is
                    // still added.
                    if (model != null && model.Count > 0)
                    {
                        Temporarily.ProductID_tm = ProId;
                        Temporarily.ProductName_tm = model[0].Pro_Name;
                        Temporarily.ProductPrice_tm = model[0].Pro_ShopPrice;
                        // A newly held item always starts with quantity 1.
                        Temporarily.scalar_tm = 1;
                        Temporarily.inDate_tm = DateTime.Now;
                        // Convert.ToInt32 rounds Pro_Integral to the nearest whole number, so 2.5
                        // becomes 2 and 3.5 becomes 4.
                        Temporarily.Itegral_tm = Convert.ToInt32(model[0].Pro_Integral);
                        
                    }
                    
                    Temporarily.UserID_tm = _UserID_tm;
                    
                    try
                    {
                         // Only EvaluateException is caught and rethrown; other exceptions leave
                         // the method without a return value.
                         _temporarily.Add(Temporarily);
                        str = "暂存成功！";
                    }
                    catch (EvaluateException ex)
                    {
                        throw ex;
                    }
                }

            }
            else
            {
                // "back" is a signal value for the calling script.
                str = "back";
            }

            return str;
        }
        /// <summary>
        /// 评论表单驱动
        /// </summary>
        /// <returns></returns>
        public string PelneLor_commentForm()
        {
            // Collects the form HTML; an empty string is returned when the request has no ID.
            StringBuilder reVal = new StringBuilder();

            //隐藏域，加存扩展属性ID
            StringBuilder hiddenHtml = new StringBuilder();
            //fieldset表格标题


            if (!string.IsNullOrEmpty(HttpContext.Current.Request["ID"]))
            {

                try
                {
                    // classID must already hold the product's class id (set in Page_Load), or no
                    // extra fields are found.
                    String classid = classID;
                    PelneLor.BLL.PelneLor_CommentBook yc = new PelneLor.BLL.PelneLor_CommentBook();

                    // Each entry is one extra comment field with a type (CF_Type), a label, an id
                    // used as the input name, and its option lines.
                    List<PelneLor.Model.PelneLor_CommentBook> model = yc.GetModelByClssID(classid);
                    // Posts back to this page with act=coment and the parsed int proID field (0 if
                    // the ID was missing), which Page_Load and addComment read.
                    reVal.Append("<form id=\"proComtent\" name=\"proComment\" action=\"?act=coment&proID=" + this.proID + "\"  method=\"post\">\n");
                    reVal.Append("<fieldset class=\"addComtent\"><legend><span class=\"addText\">发表评论</span></legend><table class=\"proComentTable\">");
                    if (model.Count > 0)
                    {
                        try
                        {
                            foreach (PelneLor.Model.PelneLor_CommentBook cb in model)
                            {
                                // Reset for each field so the first option of every select, radio
                                // or checkbox group starts selected or checked.
                                int FristSelect = 1;
                                string[] vals = null;
                                string val = null;
                                // Types 1 to 5 are select, radio, checkbox, text box and text
                                // area; any other type writes no row and no hidden id.
                                switch (cb.CF_Type)
                                {
                                    case 1: //下拉框

                                        reVal.Append("<tr>\n");
                                        reVal.Append("<td  class=\"ComentTd\" align=\"right\">");
                                        reVal.Append(cb.CF_Name + "：");
                                        reVal.Append("</td>\n");
                                        reVal.Append("<td  class=\"proComentDdlTd\" align=\"left\">\n");
                                        // The field id becomes the input name, which is how
                                        // addComment later reads its value with Request[id].
                                        reVal.Append("<select class=\"proComentDdl\"  name=\"" + cb.CF_ID + "\" id=\"" + cb.CF_ID + "\">\n");

                                        // Option lines are split only on '\n'; a line "Good|5"
                                        // gives label Good with value 5, and a line without '|' is
                                        // used as both label and value.
                                        foreach (string comment in cb.CF_Value.Split('\n'))
                                        {
                                            val = comment;
                                            if (val.IndexOf("|") != -1)
                                            {
                                                vals = val.Split('|');
                                                // Only the first two parts are used, so "a|b|c"
                                                // gives label a with value b.
                                                reVal.Append("<option value=\"" + vals[1] + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    reVal.Append(" selected=\"selected\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append(">" + vals[0] + "</option>\n");
                                            }
                                            else
                                            {
                                                reVal.Append("<option value=\"" + val + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    reVal.Append(" selected=\"selected\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append(">" + val + "</option>\n");
                                            }

                                        }
                                        reVal.Append("</select>\n");
                                        reVal.Append("</td>\n");
                                        reVal.Append("</tr>\n");

                                        // Collected apart and written after the table, so the
                                        // posted hdparmName lists every field id in the order the
                                        // fields were drawn.
                                        hiddenHtml.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + cb.CF_ID + "\" />\n");
                                        break;
                                    case 2: //单选
                                        reVal.Append("<tr>\n");
                                        reVal.Append("<td class=\"ComentTd\" align=\"right\">");
                                        reVal.Append(cb.CF_Name + "：");
                                        reVal.Append("</td>\n");
                                        reVal.Append("<td class=\"proComentRadioTd\"  align=\"left\">\n");
                                        foreach (string comment in cb.CF_Value.Split('\n'))
                                        {
                                            val = comment;
                                            if (val.IndexOf("|") != -1)
                                            {
                                                vals = val.Split('|');
                                                // All radios of one field share the field id as
                                                // name, so one value is posted for it.
                                                reVal.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + cb.CF_ID + "\" value=\"" + vals[1] + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    reVal.Append(" checked=\"checked\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append("/>" + vals[0] + "\n");

                                            }
                                            else
                                            {
                                                reVal.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + cb.CF_ID + "\" value=\"" + val + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    reVal.Append(" checked=\"checked\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append("/>" + val + "\n");
                                            }
                                        }
                                        reVal.Append("</td>\n");
                                        reVal.Append("</tr>\n");
                                        hiddenHtml.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + cb.CF_ID + "\" />\n");
                                        break;

                                    case 3: //多选
                                        reVal.Append("<tr>\n");
                                        reVal.Append("<td class=\"ComentTd\" align=\"right\">");
                                        reVal.Append(cb.CF_Name + "：");
                                        reVal.Append("</td>\n");
                                        reVal.Append("<td class=\"proComentMuTD\"  align=\"left\">\n");
                                        foreach (string comment in cb.CF_Value.Split('\n'))
                                        {
                                            val = comment;
                                            if (val.IndexOf("|") != -1)
                                            {
                                                vals = val.Split('|');
                                                // Checkboxes share the field id as name; several
                                                // ticked values are posted and arrive comma-joined.
                                                reVal.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + cb.CF_ID + "\" value=\"" + vals[1] + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    // Unlike a radio group, this leaves the first
                                                    // checkbox ticked by default, and it stays posted
                                                    // unless the user unticks it.
                                                    reVal.Append(" checked=\"checked\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append(" />" + vals[0] + "\n");

                                            }
                                            else
                                            {
                                                reVal.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + cb.CF_ID + "\" value=\"" + val + "\"");
                                                if (FristSelect == 1)
                                                {
                                                    reVal.Append(" checked=\"checked\" ");
                                                    FristSelect = 0;
                                                }
                                                reVal.Append(" />" + val + "\n");
                                            }
                                        }
                                        reVal.Append("</td>\n");
                                        reVal.Append("</tr>\n");
                                        hiddenHtml.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + cb.CF_ID + "\" />\n");
                                        break;

                                    case 4: //文本框
                                        reVal.Append("<tr>\n");
                                        reVal.Append("<td class=\"ComentTd\" align=\"right\">");
                                        reVal.Append(cb.CF_Name + "：");
                                        reVal.Append("</td>\n");
                                        reVal.Append("<td  class=\"proComentTextTd\" align=\"left\">\n");
                                        // Free text typed here is stored as it is inside the
                                        // "id,value|" list, so '|' or ',' in the text ends up
                                        // inside that list.
                                        reVal.Append("<input class=\"proComentText\" type=\"text\" name=\"" + cb.CF_ID + "\" />");
                                        reVal.Append("</td>\n");
                                        reVal.Append("</tr>\n");
                                        hiddenHtml.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + cb.CF_ID + "\" />\n");
                                        break;

                                    case 5: //多行文本框
                                        reVal.Append("<tr>\n");
                                        reVal.Append("<td class=\"ComentTd\"  align=\"right\">");
                                        reVal.Append(cb.CF_Name + "：");
                                        reVal.Append("</td>\n");
                                        reVal.Append("<td class=\"proComentTaTd\" align=\"left\">\n");
                                        reVal.Append("<textarea class=\"proComentTa\"  name=\"" + cb.CF_ID + "\"></textarea>\n");
                                        reVal.Append("</td>\n");
                                        reVal.Append("</tr>\n");
                                        hiddenHtml.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + cb.CF_ID + "\" />\n");
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // On a field error the exception text is written into the form HTML,
                            // and building carries on with the fixed rows below.
                            reVal.Append("查询扩展属性时出错，详细信息：" + ex.ToString() + "");
                        }
                    }
                    else
                    {

                    }
                    //评论标题
                    reVal.Append("<tr>\n");
                    // The fixed rows below are always drawn, even when the class has no extra
                    // fields.
                    reVal.Append("<td class=\"proComentTitleTd\" align=\"right\">\n");
                    reVal.Append("评论标题：");
                    reVal.Append("</td>\n");
                    reVal.Append("<td align=\"left\">");
                    // Default title text contains the static Pro_Name and is cleared on focus; the
                    // input name Title is what addComment reads.
                    reVal.Append("<input type=\"text\" class=\"proComentTitle\" name=\"Title\"  value='对商品\"" + Pro_Name + "\"的评价' onfocus=\"this.value=''\" />");
                    reVal.Append("</td>\n");
                    reVal.Append("</tr>\n");
                    //评论内容
                    reVal.Append("<tr>\n");
                    reVal.Append("<td class=\"proComentContentTd\"  align=\"right\">");
                    reVal.Append("评论内容：");
                    reVal.Append("</td>\n");
                    reVal.Append("<td align=\"left\">");
                    // Named comtent, matching the key addComment reads for the comment body.
                    reVal.Append("<textarea class=\"proComentContent\" name=\"comtent\" /></textarea>\n");
                    reVal.Append("</td>\n");
                    reVal.Append("</tr>\n");
                    //商品标签
                    reVal.Append("<tr>\n");
                    reVal.Append("<td class=\"proComentTagTd\" align=\"right\">\n");
                    reVal.Append("商品标签：");
                    reVal.Append("</td>\n");
                    reVal.Append("<td align=\"left\">");
                    // Tags typed here may be separated by ASCII or full-width commas; addComment
                    // turns both into separate tag rows.
                    reVal.Append("<input type=\"text\" class=\"proComentTag\" name=\"tag\" />");
                    reVal.Append("</td>\n");
                    reVal.Append("</tr>\n");
                    //评论人信息

                    reVal.Append("<tr>\n");
                    reVal.Append("<td  colspan=\"2\"  class=\"proComentNameTd\" align=\"center\">\n");
                    // Guests get name and password inputs (userName, userPwd) so addComment can
                    // log them in when they submit.
                    if (string.IsNullOrEmpty(System.Convert.ToString(Session["MemberName"])))
                    {
                        reVal.Append("<span class=\"userName\">用户名：</span>");
                        reVal.Append("<input type=\"text\" class=\"proComentName\" name=\"userName\" />&nbsp;&nbsp;&nbsp;&nbsp;\n");
                        reVal.Append("<span class=\"userPwd\">密&nbsp;&nbsp;码：</span>");
                        reVal.Append("<input  type=\"password\" class=\"proComentPwd\" name=\"userPwd\" />");
                        reVal.Append("&nbsp;&nbsp;<span class=\"loginLeft\"><a href=\"reg.aspx\" target=\"_blank\">现在注册？</a></span>&nbsp;&nbsp;");
                    }
                    // Shown to members too, but addComment checks the session name first and then
                    // ignores this box.
                    reVal.Append("<span class=\"hiddenUserName\">匿名评论<input type=\"checkbox\" class=\"proContentHiddenName\" value=\"1\" name=\"hiddenName\" /></span><span class=\"hiddenNameRight\"></span>");


                    if (string.IsNullOrEmpty(System.Convert.ToString(Session["MemberName"])))
                    {
                        // Only the button label depends on login state; both post the same form.
                        reVal.Append("<input type=\"submit\" value=\"登录并评论\" class=\"addCommentSub\" />");
                    }
                    else
                    {
                        reVal.Append("<input type=\"submit\" value=\"提交评论\" class=\"addCommentSub\" />");
                    }

                    reVal.Append("</td>\n");
                    reVal.Append("</tr>\n");

                    reVal.Append("</table>\n");
                    // Hidden field ids go inside the form after the table so they are posted with
                    // the inputs.
                    reVal.Append(hiddenHtml.ToString());
                    reVal.Append("</fieldset>\n");
                    reVal.Append("</form>\n");
                }
                catch (Exception ex)
                {
                    // Any other error writes the exception text in place of the rest of the form.
                    reVal.Append("程序错误，详细信息" + ex.ToString() + "");
                }
            }
            else
            {
            }
            // Empty when the request had no ID, which leaves {$PelneLor_newComment$} replaced with
            // nothing.
            return reVal.ToString();
        }

        /// <summary>
        /// 积分购买
        /// </summary>
        /// <returns></returns>
        public string PelneLor_IntePurchase()
        {
            // The returned string replaces the {$ip$} placeholder in Page_Load.
            PelneLor.BLL.Pro_intePurchase intePurhca = new PelneLor.BLL.Pro_intePurchase();

            // Passes the raw ID query text, not the parsed proID field.
            return intePurhca.PelneLor_IsIntePurchase(Request.QueryString["ID"]);
        }


        /// <summary>
        /// cID selects the property definitions for the class; pID is the stored
        /// "id,value|id,value|" list whose entries are paired with those definitions by position.
        /// </summary>
        public string bindPro_PValues(string cID, string pID)
        {
            StringBuilder dsValue = new StringBuilder();
            try
            {
                PelneLor.BLL.PelneLor_ProProperty pp = new PelneLor.BLL.PelneLor_ProProperty();
                List<PelneLor.Model.PelneLor_ProProperty> model = pp.GetModelByClssID(cID);
                // A class with no properties shows fixed text in place of a table.
                if (model.Count > 0)
                {
                    try
                    {

                        dsValue.Append("<table>");
                        // Splitting "3,Red|4,XL|" gives "3,Red", "4,XL" and a trailing empty
                        // entry; the i-th property takes the i-th entry.
                        string[] numArr = pID.Split('|');
                        int i = 0;
                        foreach (PelneLor.Model.PelneLor_ProProperty pv in model)
                        {
                            string[] val = null;
                            try
                            {
                                // Only the text after the first comma is shown; the id before it
                                // is not checked against the property.
                                val = numArr[i].Split(',');
                            }
                            catch
                            {
                                // Missing entries, such as more properties than stored pairs, fall
                                // back to "0,0", so 0 is displayed.
                                val = "0,0".Split(',');
                            }
                            dsValue.Append("<tr>");
                            dsValue.Append("<td align=\"right\">");
                            dsValue.Append(pv.ProP_Filed + "：");
                            dsValue.Append("</td>");
                            dsValue.Append("<td align=\"left\">");
                            // An entry with no comma (including the empty trailing one, if
                            // reached) has no val[1]; the exception leaves the loop and the outer
                            // catch appends error text after the partial table.
                            dsValue.Append(val[1]);
                            dsValue.Append("</td>");
                            dsValue.Append("</tr>");
                            i++;
                        }
                        dsValue.Append("</table>");
                    }
                    catch (Exception ex)
                    {
                        dsValue.Append("查询扩展属性时出错，详细信息：" + ex.ToString() + "");
                    }
                }
                else
                {
                    // Fixed text shown when the class has no properties.
                    dsValue.Append("该商品没有扩展属性");
                }
                return dsValue.ToString();
            }
            catch (Exception ex)
            {
                // Reached when loading the definitions fails or pID is null, since Split on null
                // throws.
                dsValue.Append("程序错误，详细信息" + ex.ToString() + "");
                return dsValue.ToString();
            }
        }
        /// <summary>
        /// 登录接口(普通会员登陆方法)
        /// </summary>
        /// <param name="UserName">会员帐号</param>
        /// <param name="Password">密码</param>
        /// <remarks>
        /// <para>返回参数说明：</para>
        /// <para>0-该用户不存在，1-该帐号未审核，2-该用户被冻结，3-登录成功，4密码错误，5-请不要输入非法字符</para>
        /// </remarks>
        /// <returns></returns>
        public int login(string UserName, string Password)
        {
            // InputText with "ConMain" must return non-empty text, or the call ends with 5 before
            // any account lookup.
            WebPublic inval = new WebPublic();
            string rnd = inval.InputText("ConMain");
            // Empty name, password hash or InputText result returns 5; the hash passed in from
            // addComment is never empty, even for an empty password.
            if (UserName != string.Empty && Password != string.Empty && rnd != string.Empty)
            {
                PelneLor.BLL.MemberInfo Bll = new PelneLor.BLL.MemberInfo();
                PelneLor.BLL.UserCommon userBll = new PelneLor.BLL.UserCommon();
                // UserLogin returns null when no account matches, which maps to 4; code 0 from the
                // summary is never returned here.
                PelneLor.Model.UserCommon mcom = userBll.UserLogin(UserName, Password);

                if (mcom != null)
                {
                    // UState 0 gives 1 and UState 2 gives 2; any other state goes on as a
                    // successful login.
                    if (mcom.UState.ToString() == "0")
                    {
                        return 1;
                    }
                    if (mcom.UState.ToString() == "2")
                    {
                        return 2;
                    }
                    try
                    {
                        PelneLor.BLL.Customercsz cBll = new PelneLor.BLL.Customercsz();
                        // Settings record 1 holds CP_Dljf, the points added on each login; with no
                        // such record no points are added.
                        List<PelneLor.Model.Customercsz> cmodel = cBll.GetId(1);
                        if (cmodel.Count > 0)
                        {
                            DataTable dt = Bll.GetId(mcom.UID.ToString());
                            PelneLor.BLL.Integral intBll = new PelneLor.BLL.Integral();
                            PelneLor.Model.Integral intModel = new PelneLor.Model.Integral();
                            // Points are kept in one IntegralClass 3 row per user; an existing row
                            // is increased, otherwise a new row is created.
                            List<PelneLor.Model.Integral> intList = intBll.GetListByColumn("IntegralClass", 3, "UserID", mcom.UID);
                            if (intList.Count > 0)
                            {
                                // Adds CP_Dljf to the stored total; a null CP_Dljf converts to 0,
                                // e.g. 40 + 5 stores 45.
                                intBll.Amend(Convert.ToInt32(intList[0].ID), "Integral", (Convert.ToDecimal(intList[0].Integrals) + Convert.ToDecimal(cmodel[0].CP_Dljf)));
                            }
                            else
                            {
                                intModel.UserId = mcom.UID;
                                intModel.IntegralClass = 3;
                                intModel.Number = string.Empty;
                                // A null CP_Dljf starts the new row at 0.
                                intModel.Integrals = cmodel[0].CP_Dljf.HasValue ? Convert.ToDecimal(cmodel[0].CP_Dljf) : 0;
                                intModel.GainDate = DateTime.Now;
                                intModel.Remark = string.Empty;
                                // Uses the member row loaded at 705; if GetId returned no rows
                                // this index throws and is rethrown below.
                                intModel.NoteName = dt.Rows[0]["cTrueName"].ToString();
                                intModel.IntegralStatus = 0;
                                intBll.Create(intModel);
                            }
                            // The member's fCostIntegral column is raised by the same amount, so
                            // every successful login through this method adds points twice: once
                            // to the points row and once to the member row.
                            Bll.Amend(mcom.UID, "fCostIntegral", Convert.ToDecimal(dt.Rows[0]["fCostIntegral"]) + Convert.ToDecimal(cmodel[0].CP_Dljf));


                        }
                        // Loads the profile for the user name; the returned object is not kept.
                        ProfileBase.Create(mcom.UserName);   //Create方法根据用户名检索特定用户的档案集

                    }
                    catch (SystemException ex)
                    {
                        // Rethrows as a plain Exception with only the message, dropping the
                        // original type and stack.
                        throw new Exception(ex.Message);
                    }
                    finally
                    {
                        // In finally, so the session is filled even when point handling throws; a
                        // caller that catches that exception still sees the user as logged in.
                        Session["MemberID"] = mcom.UID.ToString();
                        Session["MemberName"] = mcom.UserName;
                    }
                    // 3 is the only success code; addComment then goes on with the session filled
                    // in.
                    return 3;
                }
                else
                {
                    return 4;
                }

            }
            else
            {
                return 5;
            }
        }
  }  
}
