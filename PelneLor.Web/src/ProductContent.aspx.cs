/*
 * Renders a product detail page by filling the {$...$} placeholders of an HTML template with
 * product, brand, comment-form, purchase and property markup, and also serves side requests on the
 * same page. Page_Load either answers a form post carrying Option and PI with one page of comment
 * text and ends the response, or records the visited ID in the "aa" cookie, stores a posted
 * comment when act=coment, and writes the filled template. Page_Load sets classID and the static
 * Pro_Name before it calls PelneLor_commentForm, which reads both, so that order must hold.
 * addComment reads the field names that the generated form emits, and it calls login for guests;
 * on success login puts the member into Session. Collection and Temporar are exposed through
 * AjaxPro and work from the MemberID in Session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using PelneLor.BLL;
using PelneLor.Model;
using AjaxPro;
using System.Text;
using PelneLor.TemplateAction;
using PelneLor.Common;
using System.Security.Permissions;
using System.IO;
namespace PelneLor.Web
{
    public partial class ProductContent : System.Web.UI.Page
    {
        /// <summary>
        /// Brand lookups; brandName uses this only after pd has resolved the product's Brand_ID.
        /// </summary>
        PelneLor.BLL.Pro_Brand pb = new PelneLor.BLL.Pro_Brand();

        /// <summary>
        /// Product data access shared by Page_Load, brandName and proInfo; Temporar declares its
        /// own local of the same name.
        /// </summary>
        PelneLor.BLL.Product pd = new PelneLor.BLL.Product();

        /// <summary>
        /// Read from the query string only, when the page object is constructed; brandName and
        /// proInfo parse it, while other places read ID through Request["ID"], which also looks at
        /// form, cookie and server values.
        /// </summary>
        string proID = HttpContext.Current.Request.QueryString["ID"];

        /// <summary>
        /// Static, so one value is shared by every request in the process; Page_Load sets it from
        /// the current product just before PelneLor_commentForm puts it into the default comment
        /// title.
        /// </summary>
        public static string Pro_Name;

        /// <summary>
        /// Category of the current product, set in Page_Load; PelneLor_commentForm loads the extra
        /// comment fields for it, and it stays empty when the product was not found.
        /// </summary>
        public string classID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both Option and PI must be present and non-blank to take the comment-paging branch;
            // any other request renders the full page.
            if (Request.Form["Option"] != null && !Request.Form["Option"].Trim().Equals("") && Request.Form["PI"] != null && !Request.Form["PI"].Trim().Equals(""))
            {
                String Option = Request.Form["Option"].Trim();
                if (Option == "Commen")
                {
                    String PI = Request.Form["PI"].Trim();
                    String proID = Request.Form["ProID"].Trim();
                    // PI is the page index of the comment list; Convert.ToInt32 throws on
                    // non-numeric input.
                    String AppraiseStr = Info.Appraise("TitleOrCon", proID, Convert.ToInt32(PI));
                    Response.Write(PelneLor_Common.AngloChinese(AppraiseStr));
                }
                // Ends the response for every Option value, so an unknown Option returns an empty
                // body instead of the page.
                Response.End();
            }
            else
            {
                if (System.Web.HttpContext.Current.Request["ID"] != null && System.Web.HttpContext.Current.Request["ID"] != "")
                {
                    if (Request.Cookies["aa"] != null)
                    {
                        // Prepends the current ID to the earlier value, newest first: visiting 7
                        // then 9 leaves "9|7". The ID is added again on every view, so repeats are
                        // kept.
                        Response.Cookies["aa"].Value = System.Web.HttpContext.Current.Request["ID"] + "|" + Request.Cookies["aa"].Value;
                    }
                    else
                    {
                        // Indexing Response.Cookies creates the cookie when it is missing, so this
                        // starts the list with a single ID.
                        Response.Cookies["aa"].Value = System.Web.HttpContext.Current.Request["ID"];
                    }
                }


                // Registers this page's AjaxMethod members, Collection and Temporar, so that
                // client script can call them.
                AjaxPro.Utility.RegisterTypeForAjax(typeof(ProductContent));
                if (!IsPostBack)
                {
                    // The generated comment form posts to ?act=coment without any view state
                    // fields, so its submit arrives here with IsPostBack false, and the comment is
                    // stored before the page is rendered.
                    if (Request["act"] == "coment")
                    {
                        addComment();
                    }
                    // Placeholders such as {$name$} in this template are filled one at a time
                    // below; the two numeric arguments are passed as they stand.
                    string Temp = PelneLor.TemplateAction.PelneLor_TemplateReplace.GetAnalysisContent(3, 4);

                    // Brand is filled even when the product lookup fails, in which case
                    // brandName's fallback text is used.
                    Temp = Temp.Replace("{$brand$}", brandName());


                    // proInfo queries again on each call, so this test and the fetch below are
                    // separate lookups. On a bad ID it returns null, and every product placeholder
                    // is left unreplaced.
                    if (proInfo() != null && proInfo().Count > 0)
                    {
                        PelneLor.Model.Product pc = proInfo()[0];
                        // classID must be set here, before PelneLor_commentForm runs below,
                        // because that method builds the extra comment fields for this category.
                        classID = pc.Pro_CID;
                        // pc was read before addHit runs, so {$hit$} shows Pro_onClicks as it was
                        // loaded before this call.
                        pd.addHit(pc.Pro_ID);
                        // {$ID$} gets the raw query string value, not the parsed number.
                        Temp = Temp.Replace("{$ID$}", System.Web.HttpContext.Current.Request.QueryString["ID"]);

                        Temp = Temp.Replace("{$name$}", pc.Pro_Name);
                        // Also stored in the static field for the comment form's default title,
                        // which is built a few lines below.
                        Pro_Name = pc.Pro_Name;
                        Temp = Temp.Replace("{$breviaryImg$}", pc.Pro_MarkPic);
                        Temp = Temp.Replace("{$marketPrice$}", Convert.ToString(pc.Pro_MarketPrice));
                        Temp = Temp.Replace("{$shopPrice$}", Convert.ToString(pc.Pro_ShopPrice));
                        Temp = Temp.Replace("{$code$}", pc.Pro_NO);
                        Temp = Temp.Replace("{$store$}", Convert.ToString(pc.Pro_Stock));
                        Temp = Temp.Replace("{$introduce$}", pc.Pro_Description);
                        Temp = Temp.Replace("{$description$}", pc.Pro_Content);
                        Temp = Temp.Replace("{$otherInfo$}", pc.Pro_KeyWord);
                        Temp = Temp.Replace("{$hit$}", Convert.ToString(pc.Pro_onClicks));
                        Temp = Temp.Replace("{$seo_keyword$}", pc.Pro_MetaKeywords);
                        Temp = Temp.Replace("{$seo_desc$}", pc.Pro_MetaDescription);
                        Temp = Temp.Replace("{$seo_title$}", pc.Pro_MetaTitle);
                        // Built after classID and Pro_Name are set above; moving this call earlier
                        // would load the fields for an empty category and show an older title.
                        Temp = Temp.Replace("{$PelneLor_newComment$}", PelneLor_commentForm());
                        Temp = Temp.Replace("{$ip$}", PelneLor_IntePurchase());
                        // ProC_ID selects the property definitions, and Pro_PValues holds their
                        // values in matching order; see bindPro_PValues for that format.
                        Temp = Temp.Replace("{$proprtry$}", bindPro_PValues(Convert.ToString(pc.ProC_ID), pc.Pro_PValues));
                    }
                    // Written even when the product was not found, with the unfilled placeholders
                    // still in it.
                    Response.Write(Temp);
                }
            }
        }

        /// <summary>
        /// Follows the product ID to its Brand_ID and then to the brand record. Any failure on the
        /// way, such as a non-numeric ID, an empty result list or a brand that does not exist, is
        /// caught, and the fallback text is returned instead.
        /// </summary>
        private string brandName()
        {
            try
            {
                return pb.GetId(Convert.ToInt32(pd.GetId(Convert.ToInt32(proID))[0].Brand_ID))[0].Brand_Name;
            }
            catch
            {
                return "无品牌";
            }
        }

        /// <summary>
        /// Returns the product list for proID, or null after showing an alert when parsing or the
        /// lookup throws. A missing ID reaches Convert.ToInt32 as null, which gives 0, so GetId(0)
        /// is queried instead of the catch being reached.
        /// </summary>
        private List<PelneLor.Model.Product> proInfo()
        {
            try
            {
                return pd.GetId(Convert.ToInt32(proID));
            }
            catch
            {
                alert.show("对不起，传入的参数错误！");
                return null;
            }
        }

        /// <summary>
        /// Builds a PelneLor_Comment from the form produced by PelneLor_commentForm, stores the
        /// tags and then the comment, and reports each outcome through alert.showAndGo with the
        /// product page URL. It always returns null.
        /// </summary>
        public string addComment()
        {

            PelneLor.Model.PelneLor_Comment Comment = new PelneLor.Model.PelneLor_Comment();
            string ID = Request.QueryString["ID"];
            // Fixed comment type 2 for every comment posted here; Cmt_Score and Cmt_AuditingState
            // are likewise fixed at 0 below.
            int Cmt_Type = 2;
            string Cmt_UserName = "";
            string UserPwd = "";
            int Cmt_IsRegUser = 0;

            // A member already in Session posts under that name and counts as registered.
            // Convert.ToString turns a missing value into an empty string, so the Length test does
            // not throw.
            if (Convert.ToString(Session["MemberName"]).Length > 0)
            {
                Cmt_UserName = Convert.ToString(Session["MemberName"]);
                Cmt_IsRegUser = 1;
            }
            else
            {
                // The anonymous checkbox posts value 1 only when ticked; the poster then gets the
                // fixed name and stays unregistered.
                if (Request["hiddenName"] == "1")
                {
                    Cmt_UserName = "匿名";
                }
                else
                {
                    Cmt_UserName = Request["userName"];
                    UserPwd = Request["userPwd"];
                    // The password is hashed with MD5 here, and that hash, not the typed text, is
                    // what login passes on to UserLogin.
                    string md5Pass = FormsAuthentication.HashPasswordForStoringInConfigFile(UserPwd, "MD5");
                    // login returns 5 for blank input, 4 when no user matches, 3 on success with
                    // Session filled, and 2 or 1 for other account states; each code except 3 gets
                    // its own message.
                    int loginState = login(Cmt_UserName, md5Pass);

                    if (loginState == 5)
                    {
                        alert.showAndGo("请不要输入非法字符，请重试！", "/ProductContent_" + ID + ".html");
                    }
                    else if (loginState == 4)
                    {
                        alert.showAndGo("对不起，您的账号或密码错误，请重试！", "/ProductContent_" + ID + ".html");
                    }
                    else if (loginState == 3)
                    {

                    }
                    else if (loginState == 2)
                    {
                        alert.showAndGo("对不起，您的账号已经被冻结！", "/ProductContent_" + ID + ".html");
                    }
                    else
                    {
                        // Reached for code 1, which login returns when UState is 0. Code 3 needs
                        // no message because login has already put the member in Session, but
                        // Cmt_IsRegUser is not raised here, so it stays 0.
                        alert.showAndGo("对不起，您的账号尚未通过审核！", "/ProductContent_" + ID + ".html");

                    }
                }
            }
            int Cmt_Score = 0;
            string Cmt_Content = Request["comtent"];

            // Full-width commas in the tag box become ASCII commas so that both kinds split the
            // same way: "a，b,c" becomes three tags.
            string Cmt_Tag = Request["tag"].Replace("，", ",");

            string Cmt_ContentList = "";
            try
            {
                // The form emits one hidden hdparmName input per extra field, and ASP.NET joins
                // repeated names with commas, so fields 3 and 5 arrive as "3,5".
                string hdparmName = Request["hdparmName"];
                if (hdparmName.Length > 0 && hdparmName.IndexOf(",") != -1)
                {
                    string[] strName = hdparmName.Split(',');
                    foreach (string str in strName)
                    {
                        // Each field becomes "id,value|": with 3=good and 5=fine the list is
                        // "3,good|5,fine|". A group of ticked checkboxes already arrives
                        // comma-joined, for example "5,a,b|".
                        Cmt_ContentList += str + "," + Request[str] + "|";
                    }
                }
                else
                {
                    Cmt_ContentList = hdparmName + "," + Request[hdparmName] + "|";
                }
            }
            catch (SystemException)
            {
                // Reached when hdparmName is absent, as when the category has no extra fields. The
                // null string throws NullReferenceException, which is a SystemException, and a
                // placeholder pair is stored instead.
                Cmt_ContentList = "0,0|";
            }


            int Cmt_CommentedID = Convert.ToInt32(ID);
            int Cmt_AuditingState = 0;
            string Cmt_IP = Request.UserHostAddress;
            string Cmt_Email = "";
            string Cmt_ContentUserQQ = "";
            string Cmt_ContentUserMSN = "";
            string Cmt_Title = Request["Title"];
            // A null or empty Title stops here, before any tag or comment is stored; the form
            // pre-fills the title but clears it on focus.
            if (Cmt_Title == null || Cmt_Title == string.Empty || Cmt_Title == "")
            {
                alert.showAndGo("对不起，你评论的标题不能为空！", "/ProductContent_" + ID + ".html");
                return null;
            }
            else
            {
                Comment.Cmt_Type = Cmt_Type;
                Comment.Cmt_UserName = Cmt_UserName;
                Comment.Cmt_IsRegUser = Cmt_IsRegUser;
                Comment.Cmt_Email = Cmt_Email;
                Comment.Cmt_ContentUserQQ = Cmt_ContentUserQQ;
                Comment.Cmt_ContentUserMSN = Cmt_ContentUserMSN;
                Comment.Cmt_Score = Cmt_Score;
                Comment.Cmt_Content = Cmt_Content;
                Comment.Cmt_Tag = Cmt_Tag;
                Comment.Cmt_ContentList = Cmt_ContentList;
                Comment.Cmt_CommentedID = Cmt_CommentedID;
                Comment.Cmt_AuditingState = Cmt_AuditingState;
                Comment.Cmt_IP = Cmt_IP;
                Comment.Cmt_Title = Cmt_Title;
                PelneLor.BLL.PelneLor_Comment YComment = new PelneLor.BLL.PelneLor_Comment();
                PelneLor.BLL.PelneLor_Tag bllTag = new PelneLor.BLL.PelneLor_Tag();
                PelneLor.Model.PelneLor_Tag modTag = new PelneLor.Model.PelneLor_Tag();
                // Tags are stored before the comment itself, and a tag failure does not prevent
                // the comment from being created afterwards.
                if (Cmt_Tag.Length > 0)
                {
                    string[] tag = Cmt_Tag.Split(',');
                    try
                    {
                        // One modTag object is reused, and each pass overwrites its three fields
                        // before Add. Empty pieces, as from "a,,b", are added as empty tags, and
                        // the first Add that throws ends the loop, so the remaining tags are not
                        // saved.
                        foreach (string str in tag)
                        {
                            modTag.Pro_ID = Cmt_CommentedID;
                            modTag.Tag_Content = str;
                            modTag.Tag_UserName = Cmt_UserName;
                            bllTag.Add(modTag);

                        }
                    }
                    catch
                    {
                        alert.showAndGo("对不起，标签信息插入失败，请重试！", "/ProductContent_" + ID + ".html");
                    }
                }
                // A return value of 1 from Create counts as success; any other value gets the
                // failure message.
                if (YComment.Create(Comment) == 1)
                {
                    alert.showAndGo("评论成功！", "/ProductContent_" + ID + ".html");
                }
                else
                {
                    alert.showAndGo("对不起，评论失败，请重试！", "/ProductContent_" + ID + ".html");
                }
            }
            return null;
        }

        /// <summary>
        /// Called from client script through AjaxPro with read access to Session. Adds product
        /// strId to the member's favorites at most once and returns a message string for display.
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string Collection(string strId)
        {
            string s = "";
            if (Session["MemberID"] != null)
            {
                PelneLor.BLL.Favorite fvBll = new PelneLor.BLL.Favorite();
                // Looks for an existing favorite of type 2 for this product and member; a match
                // means nothing is added, so a product is stored once per member.
                List<PelneLor.Model.Favorite> fvlist = fvBll.GetListByColumn("CollectionType", 2, "CollectionID", strId, "CollectionUserID", Session["MemberID"].ToString());
                if (fvlist.Count > 0)
                {
                    s = "您以收藏此商品。";
                }
                else
                {
                    PelneLor.Model.Favorite fvMod = new PelneLor.Model.Favorite();
                    fvMod.CollectionUserID = Convert.ToInt32(Session["MemberID"]);
                    // Convert.ToInt32 throws on a non-numeric strId, and that exception ends the
                    // call.
                    fvMod.CollectionID = Convert.ToInt32(strId);
                    fvMod.CollectionType = 2;
                    // CollectionName is filled with the member name from Session, not with the
                    // product name.
                    fvMod.CollectionName = Session["MemberName"].ToString();
                    fvBll.Create(fvMod);
                    s = "恭喜您，收藏成功。";
                }
            }
            else
            {
                s = "您还没登陆，不能收藏此商品。";
            }
            return s;
        }

        /// <summary>
        /// AjaxPro entry point that adds product ProId to the member's Temporarily rows at most
        /// once, copying name, shop price and Pro_Integral from the product. Returns the marker
        /// "back" instead of a message when no member is in Session.
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string Temporar(int ProId)
        {
            string s = "";
            if (Session["MemberID"] != null)
            {
                int UserID_tm = Convert.ToInt32(Session["MemberID"]);
                PelneLor.BLL.Temporarily tmBll = new PelneLor.BLL.Temporarily();
                // An existing row for this user and product means no second row is added.
                List<PelneLor.Model.Temporarily> fvlist = tmBll.GetList("UserID_tm", UserID_tm, "ProductID_tm", ProId);
                if (fvlist.Count > 0)
                {
                    s = "你已经暂存了此商品。";
                }
                else
                {
                    // This local lookup object shadows the page's pd field inside this block.
                    PelneLor.BLL.Product pd = new PelneLor.BLL.Product();
                    List<PelneLor.Model.Product> pdList = pd.GetId(ProId);
                    PelneLor.Model.Temporarily tmMod = new PelneLor.Model.Temporarily();
                    // When the product is not found, only UserID_tm is set before Add, and the row
                    // is still added.
                    if (pdList != null && pdList.Count > 0)
                    {
                        tmMod.ProductID_tm = ProId;
                        tmMod.ProductName_tm = pdList[0].Pro_Name;
                        tmMod.ProductPrice_tm = pdList[0].Pro_ShopPrice;
                        tmMod.scalar_tm = 1;
                        tmMod.inDate_tm = DateTime.Now;
                        tmMod.Itegral_tm = Convert.ToInt32(pdList[0].Pro_Integral);
                    }
                    tmMod.UserID_tm = UserID_tm;
                    try
                    {
                        tmBll.Add(tmMod);
                        s = "暂存成功！";
                    }
                    catch (System.Data.EvaluateException e)
                    {
                        // Only EvaluateException is caught, and it is rethrown as a plain
                        // Exception carrying just its message; other failures from Add propagate
                        // unchanged.
                        throw new Exception(e.Message);
                    }
                }
            }
            else
            {
                s = "back";
            }
            return s;
        }

        /// <summary>
        /// 生成发表评论的表单
        /// </summary>

        public string PelneLor_commentForm()
        {
            // Returns an empty string when the request has no ID. Otherwise it builds a posting
            // form with one row for each extra comment field of category classID, then rows for
            // title, content and tag, and, for guests, rows for user name and password. Exceptions
            // are written into the markup as text with their details instead of being thrown.
            StringBuilder strTxt = new StringBuilder();
            StringBuilder strName = new StringBuilder();
            if (!string.IsNullOrEmpty(HttpContext.Current.Request["ID"]))
            {
                try
                {
                    // classID is empty unless Page_Load has already found the product.
                    string ClassID = classID;
                    PelneLor.BLL.PelneLor_CommentBook bookinfo = new PelneLor.BLL.PelneLor_CommentBook();
                    List<PelneLor.Model.PelneLor_CommentBook> Booklist = bookinfo.GetModelByClssID(ClassID);
                    strTxt.Append("<form id=\"proComtent\" name=\"proComment\" action=\"?act=coment\"  method=\"post\">\n");
                    strTxt.Append("<fieldset class=\"addComtent\"><legend><span class=\"addText\" style='font-weight:bold;font-size:14px'>" + PelneLor_Common.AngloChinese("[$发表评论$]") + "</span></legend><table class=\"proComentTable\">");

                    // With no extra fields, no hdparmName inputs are emitted, and addComment falls
                    // back to its placeholder pair.
                    if (Booklist.Count > 0)
                    {
                        try
                        {
                            foreach (PelneLor.Model.PelneLor_CommentBook book in Booklist) //展示数据   
                            {
                                // Reset for each field, so only the first option, radio or
                                // checkbox of each field starts selected.
                                int IsSelect = 1;
                                // Types 1 to 5 map to select, radio, checkbox, text and textarea.
                                // Any other CF_Type adds no row and no hdparmName input, so
                                // addComment never reads it.
                                switch (book.CF_Type)
                                {
                                    case 1://下拉选项
                                        strTxt.Append("<tr>\n");
                                        strTxt.Append("<td  class=\"ComentTd\" align=\"right\">");
                                        strTxt.Append(book.CF_Name + "：");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("<td  class=\"proComentDdlTd\" align=\"left\">\n");
                                        strTxt.Append("<select class=\"proComentDdl\"  name=\"" + book.CF_ID + "\" id=\"" + book.CF_ID + "\">\n");
                                        // CF_Value holds one choice per line. A "label|value" line
                                        // shows label and posts value, and a line without | uses
                                        // itself for both: "Good|3\nBad|1" gives option 3 (Good,
                                        // selected) and option 1 (Bad).
                                        foreach (string str in book.CF_Value.Split('\n'))
                                        {
                                            string[] spt;
                                            if (str.IndexOf("|") != -1)
                                            {
                                                spt = str.Split('|');
                                                // Only the first two pieces are used, so "a|b|c"
                                                // shows a and posts b.
                                                strTxt.Append("<option value=\"" + spt[1] + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" selected=\"selected\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append(">" + spt[0] + "</option>\n");
                                            }
                                            else
                                            {
                                                strTxt.Append("<option value=\"" + str + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" selected=\"selected\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append(">" + str + "</option>\n");
                                            }
                                        }
                                        strTxt.Append("</select>\n");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("</tr>\n");

                                        // Collected in strName and appended after the table, still
                                        // inside the form, so addComment can learn which field ids
                                        // to read.
                                        strName.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + book.CF_ID + "\" />\n");
                                        break;
                                    case 2://单选框
                                        strTxt.Append("<tr>\n");
                                        strTxt.Append("<td class=\"ComentTd\" align=\"right\">");
                                        strTxt.Append(book.CF_Name + "：");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("<td class=\"proComentRadioTd\"  align=\"left\">\n");
                                        foreach (string str in book.CF_Value.Split('\n'))
                                        {
                                            string[] spt;
                                            if (str.IndexOf("|") != -1)
                                            {
                                                spt = str.Split('|');
                                                // Radios of one field share the name CF_ID, so only
                                                // the chosen value is posted.
                                                strTxt.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + book.CF_ID + "\" value=\"" + spt[1] + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" checked=\"checked\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append("/>" + spt[0] + "\n");
                                            }
                                            else
                                            {
                                                strTxt.Append("<input class=\"proComentRadio\" type=\"radio\" name=\"" + book.CF_ID + "\" value=\"" + str + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" checked=\"checked\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append("/>" + str + "\n");
                                            }
                                        }
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("</tr>\n");
                                        strName.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + book.CF_ID + "\" />\n");
                                        break;
                                    case 3://多选按钮
                                        strTxt.Append("<tr>\n");
                                        strTxt.Append("<td class=\"ComentTd\" align=\"right\">");
                                        strTxt.Append(book.CF_Name + "：");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("<td class=\"proComentMuTD\"  align=\"left\">\n");
                                        foreach (string str in book.CF_Value.Split('\n'))
                                        {
                                            string[] spt;
                                            if (str.IndexOf("|") != -1)
                                            {
                                                spt = str.Split('|');
                                                // Checkboxes share the name CF_ID; several ticked
                                                // values are posted under it and arrive comma-joined
                                                // in addComment.
                                                strTxt.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + book.CF_ID + "\" value=\"" + spt[1] + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" checked=\"checked\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append(" />" + spt[0] + "\n");
                                            }
                                            else
                                            {
                                                strTxt.Append("<input class=\"proComentMu\" type=\"checkbox\" name=\"" + book.CF_ID + "\" value=\"" + str + "\"");
                                                if (IsSelect == 1)
                                                {
                                                    strTxt.Append(" checked=\"checked\" ");
                                                    IsSelect = 0;
                                                }
                                                strTxt.Append(" />" + str + "\n");
                                            }
                                        }
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("</tr>\n");
                                        strName.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + book.CF_ID + "\" />\n");
                                        break;
                                    case 4://文本框
                                        strTxt.Append("<tr>\n");
                                        strTxt.Append("<td class=\"ComentTd\" align=\"right\">");
                                        strTxt.Append(book.CF_Name + "：");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("<td  class=\"proComentTextTd\" align=\"left\">\n");
                                        strTxt.Append("<input class=\"proComentText\" type=\"text\" name=\"" + book.CF_ID + "\" />");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("</tr>\n");
                                        strName.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + book.CF_ID + "\" />\n");
                                        break;
                                    case 5://多行文本框
                                        strTxt.Append("<tr>\n");
                                        strTxt.Append("<td class=\"ComentTd\"  align=\"right\">");
                                        strTxt.Append(book.CF_Name + "：");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("<td class=\"proComentTaTd\" align=\"left\">\n");
                                        strTxt.Append("<textarea class=\"proComentTa\"  name=\"" + book.CF_ID + "\"></textarea>\n");
                                        strTxt.Append("</td>\n");
                                        strTxt.Append("</tr>\n");
                                        strName.Append("<input type=\"hidden\" name=\"hdparmName\" value=\"" + book.CF_ID + "\" />\n");
                                        break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // An error in the field loop keeps the rows built so far and appends
                            // the exception text; the rest of the form is still built after it.
                            strTxt.Append("查询扩展属性时出错，详细信息：" + e.ToString());
                        }
                    }
                    else
                    {

                    }
                    strTxt.Append("<tr>\n");
                    strTxt.Append("<td class=\"proComentTitleTd\" align=\"right\">\n");
                    strTxt.Append(PelneLor_Common.AngloChinese("[$评论标题$]") + "：");
                    strTxt.Append("</td>\n");
                    strTxt.Append("<td align=\"left\">");
                    // The default title quotes the static Pro_Name. onfocus clears it, and
                    // addComment refuses an empty title.
                    strTxt.Append("<input type=\"text\" class=\"proComentTitle\" name=\"Title\"  value='对商品\"" + Pro_Name + "\"的评价' onfocus=\"this.value=''\" />");
                    strTxt.Append("</td>\n");
                    strTxt.Append("</tr>\n");
                    strTxt.Append("<tr>\n");
                    strTxt.Append("<td class=\"proComentContentTd\"  align=\"right\">");
                    strTxt.Append(PelneLor_Common.AngloChinese("[$评论内容$]") + "：");
                    strTxt.Append("</td>\n");
                    strTxt.Append("<td align=\"left\">");
                    // The field name comtent is the one addComment reads as the comment content.
                    strTxt.Append("<textarea class=\"proComentContent\" name=\"comtent\" /></textarea>\n");
                    strTxt.Append("</td>\n");
                    strTxt.Append("</tr>\n");
                    strTxt.Append("<tr>\n");
                    strTxt.Append("<td class=\"proComentTagTd\" align=\"right\">\n");
                    strTxt.Append(PelneLor_Common.AngloChinese("[$商品标签$]") + "：");
                    strTxt.Append("</td>\n");
                    strTxt.Append("<td align=\"left\">");
                    strTxt.Append("<input type=\"text\" class=\"proComentTag\" name=\"tag\" />");
                    strTxt.Append("</td>\n");
                    strTxt.Append("</tr>\n");
                    strTxt.Append("<tr>\n");
                    strTxt.Append("<td  colspan=\"2\"  class=\"proComentNameTd\" align=\"center\">\n");
                    // Guests get user name and password inputs, which lead addComment to call
                    // login; members already in Session get none.
                    if (string.IsNullOrEmpty(Convert.ToString(Session["MemberName"])))
                    {
                        strTxt.Append("<span class=\"userName\">" + PelneLor_Common.AngloChinese("[$用户名$]") + "：</span>");
                        strTxt.Append("<input type=\"text\" class=\"proComentName\" name=\"userName\" />&nbsp;&nbsp;&nbsp;&nbsp;\n");
                        strTxt.Append("<span class=\"userPwd\">" + PelneLor_Common.AngloChinese("[$密码$]") + "：</span>");
                        strTxt.Append("<input  type=\"password\" class=\"proComentPwd\" name=\"userPwd\" />");
                        strTxt.Append("&nbsp;&nbsp;<span class=\"loginLeft\"><a href=\"reg.aspx\" target=\"_blank\">" + PelneLor_Common.AngloChinese("[$现在注册$]") + "？</a></span>&nbsp;&nbsp;");
                    }
                    // Shown to members too, but addComment checks hiddenName only when no member
                    // is in Session.
                    strTxt.Append("<span class=\"hiddenUserName\">" + PelneLor_Common.AngloChinese("[$匿名评论$]") + "<input type=\"checkbox\" class=\"proContentHiddenName\" value=\"1\" name=\"hiddenName\" /></span><span class=\"hiddenNameRight\"></span>");
                    if (string.IsNullOrEmpty(Convert.ToString(Session["MemberName"])))
                    {
                        // The label depends on login state; both buttons submit the same form.
                        strTxt.Append("<input type=\"submit\" value=\"" + PelneLor_Common.AngloChinese("[$登录并评论$]") + "\" class=\"addCommentSub\" />");
                    }
                    else
                    {
                        strTxt.Append("<input type=\"submit\" value=\"" + PelneLor_Common.AngloChinese("[$提交评论$]") + "\" class=\"addCommentSub\" />");
                    }
                    strTxt.Append("</td>\n");
                    strTxt.Append("</tr>\n");
                    strTxt.Append("</table>\n");
                    // The hidden hdparmName inputs are placed here, inside the form, so they are
                    // posted with it.
                    strTxt.Append(strName.ToString());
                    strTxt.Append("</fieldset>\n");
                    strTxt.Append("</form>\n");
                }
                catch (Exception e)
                {
                    // Any other failure, such as the category lookup throwing, returns the markup
                    // built so far plus the error text, which can leave tags unclosed.
                    strTxt.Append("程序错误，详细信息" + e.ToString());
                }

            }
            return strTxt.ToString();
        }
        public string PelneLor_IntePurchase()
        {
            PelneLor.BLL.Pro_intePurchase ipurchase = new PelneLor.BLL.Pro_intePurchase();
            // Passes the raw query string ID on; the markup returned fills {$ip$}.
            return ipurchase.PelneLor_IsIntePurchase(Request.QueryString["ID"]);
        }

        /// <summary>
        /// 显示商品扩展属性
        /// </summary>
        /// <param name="cID">分类ID</param>
        /// <param name="pID">属性集</param>
        /// <returns></returns>
        public string bindPro_PValues(string cID, string pID)
        {
            // Lists the property definitions of category cID, with values taken by position from
            // pID, a "|"-separated list of "id,value" pairs. With pID "1,Red|2,XL" and properties
            // Color and Size, the rows read Color：Red and Size：XL. The id part is never matched
            // against the property; only order pairs them.
            StringBuilder strTxt = new StringBuilder();
            try
            {
                PelneLor.BLL.PelneLor_ProProperty prop = new PelneLor.BLL.PelneLor_ProProperty();
                List<PelneLor.Model.PelneLor_ProProperty> pList = prop.GetModelByClssID(cID);
                // A category with no properties gives a message instead of a table.
                if (pList.Count > 0)
                {
                    try
                    {
                        strTxt.Append("<table>");//table开始
                        // A trailing | leaves an empty last piece, so "1,Red|" gives ["1,Red",
                        // ""]. A null pID throws here, and the inner catch adds the error text
                        // after the opening <table>.
                        string[] pp = pID.Split('|');
                        int n = 0;
                        foreach (PelneLor.Model.PelneLor_ProProperty pr in pList)
                        {
                            string[] ppp = null;
                            try
                            {
                                // Index n pairs the nth property with the nth piece. A piece past
                                // the end of pp throws and is replaced by "0,0", so that property
                                // shows 0.
                                ppp = pp[n].Split(',');
                            }
                            catch
                            {
                                ppp = "0,0".Split(',');
                            }
                            strTxt.Append("<tr>");//tr开始
                            strTxt.Append("<td align=\"right\">");//倒数第二td开始
                            strTxt.Append(pr.ProP_Filed + "：");
                            strTxt.Append("</td>");//倒数第二td结束
                            strTxt.Append("<td align=\"left\">");//类型td开始
                            // Only the second piece is shown. An empty or comma-free piece gives a
                            // single element and leaves the cell blank, and any text after a
                            // second comma is dropped.
                            if (ppp.Length > 1)
                            {
                                strTxt.Append(ppp[1]);
                            }

                            strTxt.Append("</td>");//类型td结束
                            strTxt.Append("</tr>");//tr结束
                            n++;
                        }
                        strTxt.Append("</table>");//table结束
                    }
                    catch (Exception e)
                    {
                        strTxt.Append("查询扩展属性时出错，详细信息：" + e.ToString());
                    }
                }
                else
                {
                    strTxt.Append("该商品没有扩展属性");
                }
                return strTxt.ToString();
            }
            catch (Exception e)
            {
                // Failures in the property lookup itself return the error text instead of
                // throwing.
                strTxt.Append("程序错误，详细信息" + e.ToString());
                return strTxt.ToString();
            }
        }

        /// <summary>
        /// 根据传入的参数返回，登陆状态
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public int login(string UserName, string Password)
        {
            // Returns a status code: 5 when user name, password or the ConMain input is empty, 4
            // when UserLogin finds no user, 1 when UState is 0, 2 when UState is 2, and 3
            // otherwise, after granting login points and putting the member in Session.
            WebPublic web = new WebPublic();
            // InputText("ConMain") must also be non-empty before any login is attempted.
            string str = web.InputText("ConMain");
            if (UserName != string.Empty && Password != string.Empty && str != string.Empty)
            {
                PelneLor.BLL.MemberInfo mb = new PelneLor.BLL.MemberInfo();
                PelneLor.BLL.UserCommon userC = new PelneLor.BLL.UserCommon();
                // The password is expected already hashed; addComment passes the MD5 hash.
                PelneLor.Model.UserCommon uc = userC.UserLogin(UserName, Password);
                if (uc != null)
                {
                    // UState is compared as text; states 0 and 2 return without touching Session
                    // or points.
                    if (uc.UState.ToString() == "0")
                    {
                        return 1;
                    }
                    else if (uc.UState.ToString() == "2")
                    {
                        return 2;
                    }
                    else
                    {
                        try
                        {
                            PelneLor.BLL.Customercsz cus = new PelneLor.BLL.Customercsz();
                            // Settings record 1 supplies CP_Dljf, the points added per login.
                            // Without that record, the points step is skipped and only Session is
                            // set.
                            List<PelneLor.Model.Customercsz> cuslist = cus.GetId(1);
                            if (cuslist.Count > 0)
                            {
                                DataTable dtmb = mb.GetId(uc.UID.ToString());
                                PelneLor.BLL.Integral integral = new PelneLor.BLL.Integral();
                                PelneLor.Model.Integral inte = new PelneLor.Model.Integral();
                                // Finds the user's existing IntegralClass 3 rows; only the first
                                // match is updated.
                                List<PelneLor.Model.Integral> intelist = integral.GetListByColumn("IntegralClass", 3, "UserID", uc.UID);
                                if (intelist.Count > 0)
                                {
                                    // Adds CP_Dljf to the stored amount, so 10 plus 5 becomes 15.
                                    // Convert.ToDecimal of an empty nullable gives 0, so no points
                                    // are added in that case.
                                    integral.Amend(Convert.ToInt32(intelist[0].ID), "Integral", Convert.ToDecimal(intelist[0].Integrals) + Convert.ToDecimal(cuslist[0].CP_Dljf));
                                }
                                else
                                {
                                    inte.UserId = uc.UID;
                                    inte.IntegralClass = 3;
                                    inte.Number = string.Empty;
                                    // A new row starts with CP_Dljf, or with 0 when CP_Dljf has no
                                    // value.
                                    inte.Integrals = cuslist[0].CP_Dljf.HasValue ? Convert.ToDecimal(cuslist[0].CP_Dljf) : 0;
                                    inte.GainDate = DateTime.Now;
                                    inte.Remark = string.Empty;
                                    // Expects mb.GetId to have returned a row for the user; an
                                    // empty table throws, and the catch below runs.
                                    inte.NoteName = dtmb.Rows[0]["cTrueName"].ToString();
                                    inte.IntegralStatus = 0;
                                    integral.Create(inte);
                                }

                                decimal fcostIntegral = 0;
                                // A blank fCostIntegral counts as 0 before the login points are
                                // added.
                                if (dtmb.Rows[0]["fCostIntegral"].ToString() != string.Empty)
                                {
                                    fcostIntegral = Convert.ToDecimal(dtmb.Rows[0]["fCostIntegral"]);
                                }
                                // The member's fCostIntegral grows by the same CP_Dljf, so both
                                // balances move together.
                                mb.Amend(uc.UID, "fCostIntegral", fcostIntegral + Convert.ToDecimal(cuslist[0].CP_Dljf));

                            }
                            System.Web.Profile.ProfileBase profle = System.Web.Profile.ProfileBase.Create(uc.UserName);
                        }
                        catch (Exception e)
                        {
                            // Any failure in the points step writes an error text and ends the
                            // response.
                            Response.Write("输入错误！");
                            Response.End();
                            throw new Exception(e.Message);
                        }
                        finally
                        {
                            // finally runs whether or not the points step failed, so every path
                            // through this branch puts the member into Session.
                            Session["MemberID"] = uc.UID.ToString();
                            Session["MemberName"] = uc.UserName;
                        }
                        // Code 3 is the only code that addComment treats as success.
                        return 3;
                    }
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
