using System;
using System.Web;
using System.Web.Security;
using PelneLor.Model;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PelneLor.Common;
namespace PelneLor.TemplateAction
{
    /// <summary>
    /// LabelParse 模板页面自定义标签解析
    /// </summary>
    public partial class LabelParse
    {
        #region 头部、尾部信息

        /// <summary>
        /// 头部、尾部信息
        /// </summary>
        /// <returns></returns>
        public string HeadOrBottomInfo()
        {

            string cntnts = string.Empty;//临时变量去存储Label_Inserted
            // Work on a local copy so that each Replace builds on the previous result;
            // Label_Inserted itself is not reassigned here.
            string MainBody = Label_Inserted;
            // The comparisons below are exact and case-sensitive, so "head" matches neither branch
            // and no token is replaced.
            string strH = GetParamValue("YX:Class");

            SysParameter sysPara = new SysParameter();
            if (strH == "Head")//头部
            {
                #region 公共头部和底部信息解析
                string Inserted = "";

                //"[#SetAsDefault]","[#AddToMyFavorite]","[#ShopCatchline]","[#Banner]","[#Logo]","[#LoginAndReg]"
                if (MainBody.IndexOf("[#SetAsDefault]") > -1)
                {
                    Inserted = "<span style=\"CURSOR: hand\" onclick=\"var strHref=window.location.href;this.style.behavior='url(#default#homepage)';this.setHomePage('" + sysPara.SiteHttp + "');\">设为首页</span>";
                    // Replace substitutes every occurrence, so a token placed twice in the
                    // template yields two identical elements.
                    MainBody = MainBody.Replace("[#SetAsDefault]", Inserted);
                }
                if (MainBody.IndexOf("[#AddToMyFavorite]") > -1)
                {
                    Inserted = "<span title=\"" + sysPara.WebSiteName + "\" style=\"CURSOR: hand\" onclick=\"javascript:window.external.addFavorite(''+window.location.href+'','" + sysPara.WebSiteName + "')\">加入收藏</span>";
                    MainBody = MainBody.Replace("[#AddToMyFavorite]", Inserted);
                }
                if (MainBody.IndexOf("[#Logo]") > -1)
                {
                    // DummyPaht is prefixed to both the home link and the logo file, so
                    // WebSiteLogo is joined to it as a relative path.
                    Inserted = "<a href='" + sysPara.DummyPaht + "default.aspx'><img src='" + sysPara.DummyPaht + sysPara.WebSiteLogo + "' border='0'></a>";
                    MainBody = MainBody.Replace("[#Logo]", Inserted);
                }
                if (MainBody.IndexOf("[#Banner]") > -1)
                {
                    Inserted = "<img src='" + sysPara.DummyPaht + sysPara.WebSiteBrannd + "' border='0'/>";
                    MainBody = MainBody.Replace("[#Banner]", Inserted);
                }
                if (MainBody.IndexOf("[#LoginAndReg]") > -1)
                {
                    // This reset is needed because the else branch appends with +=, and Inserted
                    // may still hold the banner or logo markup from an earlier block.
                    Inserted = "";
                    // Any non-null session value counts as logged in; the value itself is not
                    // inspected in this block.
                    if (HttpContext.Current.Session["MemberName"]!=null)
                    {
                        string membercenter = Common.UrlStr("exitmembercenter",string.Empty, "membercenter/");
                        Inserted = "【<a href='" + membercenter + "'>退出管理</a>】";
                    }
                    else
                    {                        
                        string login = Common.UrlStr("login", string.Empty,"membercenter/");
                        Inserted += " <a href=\"" + login + "\">[登录]</a>";
                        // When IsRegistered is false, only the login link is emitted, e.g. " <a
                        // href=\"…\">[登录]</a>" with no register link.
                        if (sysPara.IsRegistered) //是否开启会员注册
                        {
                            string registered = Common.UrlStr("registered",string.Empty, "membercenter/");
                            Inserted +="&nbsp;&nbsp;<a href='" + registered + "'>[免费注册]</a>";
                        }
                    }
                    MainBody = MainBody.Replace("[#LoginAndReg]", Inserted);
                }
                if (MainBody.IndexOf("[#ShopCatchline]") > -1)
                {
                    Inserted = "";
                    if (HttpContext.Current.Session["MemberName"]!=null)
                    {                        
                        string membercenter = Common.UrlStr("exitmembercenter", string.Empty, "membercenter/");
                        // The member name is HTML-encoded because it comes from the session and is
                        // placed inside a label element.
                        Inserted = "您好，<label style='color:red'>" + HttpUtility.HtmlEncode(HttpContext.Current.Session["MemberName"].ToString()) + "</label>欢迎您回来！";
                    }
                    else
                    {                        
                        string login = Common.UrlStr("login", string.Empty, "membercenter/");
                        Inserted += "您好，欢迎光临！开始购物之旅。";
                    }
                    MainBody = MainBody.Replace("[#ShopCatchline]", Inserted);
                }
                
                #endregion
            }
            else if (strH == "Bottom")//底部
            {
                #region 底部站点版权信息解析
                //[#WebSiteTel][#WebSiteFax][#SiteEmail][#Copyright][#Versions][#StatisticalCode]
                if (MainBody.IndexOf("[#WebSiteTel]") > -1)
                {
                    // Footer values are inserted exactly as SysParameter returns them, with no
                    // encoding, so any markup they hold reaches the page as markup.
                    MainBody = MainBody.Replace("[#WebSiteTel]", sysPara.SiteTel);
                }
                if (MainBody.IndexOf("[#WebSiteFax]") > -1)
                {
                    MainBody = MainBody.Replace("[#WebSiteFax]", sysPara.SiteFax);
                }
                if (MainBody.IndexOf("[#SiteEmail]") > -1)
                {
                    MainBody = MainBody.Replace("[#SiteEmail]", sysPara.SiteEmail);
                }
                if (MainBody.IndexOf("[#Copyright]") > -1)
                {
                    MainBody = MainBody.Replace("[#Copyright]", sysPara.Copyright);
                }
                if (MainBody.IndexOf("[#Versions]") > -1)
                {
                    MainBody = MainBody.Replace("[#Versions]", sysPara.Versions);
                }
                if (MainBody.Contains("[#StatisticalCode]"))
                {
                    MainBody = MainBody.Replace("[#StatisticalCode]", sysPara.StatisticalCode);
                }
                #endregion
            }
            // The first pass runs the label parser over the text after token substitution; the
            // second pass runs it again over that output, so label text still present after the
            // first pass gets another round of processing.
            cntnts = Template.ReplaceLabels(MainBody);//先分析插入的标签
            return Template.ReplaceLabels(cntnts);
        }


        #endregion
    }
}
