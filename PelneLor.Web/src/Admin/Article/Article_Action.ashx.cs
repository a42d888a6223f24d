/*
 * Handles admin article requests sent to one endpoint. When actionDel is "del", it checks delete
 * permission and deletes the article named by articleId. Otherwise it checks audit permission and
 * applies the action and typeId change to that article. Both paths hand the work to
 * VelvilixArticle and, on success, redirect back to the referring page. IReadOnlySessionState lets
 * the handler read session data but not change it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PelneLor.BLL;
using PelneLor.Common;
using PelneLor.Model;

namespace PelneLor.Web.Admin.Article
{
    /// <summary>
    /// Article_Action 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Article_Action : System.Web.IHttpHandler, System.Web.SessionState.IReadOnlySessionState
    {
        /// <summary>
        /// Set only when a permission check fails, to show the error page.
        /// </summary>
        global::Shop.Web.UI.BasePage bp = null;
        public void ProcessRequest(System.Web.HttpContext context)
        {
            context.Response.ContentType = "text/html";
            if (context.Request["actionDel"] == "del")
            {
                // Delete rights are checked under code "012001003"; on failure, PageError is shown
                // with a link to ../index.aspx.
                if (!PowerTree.PowerPass.isPass("012001003", PowerTree.PowerPanel.PowerType.Delete))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有删除文章的权限！", "../index.aspx");
                }
                // This compares with "" and does not test for null, so a missing articleId reaches
                // Action_Articles as null, where IsNullOrEmpty stops it.
                if (context.Request["articleId"] != "")
                {
                    Action_Articles(context.Request["articleId"]);
                }
            }
            else
            {
                if (!PowerTree.PowerPass.isPass("012001006", PowerTree.PowerPanel.PowerType.Audit))
                {
                    bp = new global::Shop.Web.UI.BasePage();
                    bp.PageError("对不起，你没有审核/置顶/推荐的权限！", "../index.aspx");
                }
                // Missing parameters are null and pass these "" tests; Action_Article then ignores
                // them through its IsNullOrEmpty check.
                if (context.Request["articleId"] != "" && context.Request["action"] != "" && context.Request["typeId"] != "")
                {
                    //未合法调用
                    if (WebUtility.InputText((context.Request["articleId"] + "ok").ToString(), (context.Request["articleId"] + "ok").ToString().Length) != "ok")
                    {
                        // Only articleId goes through WebUtility.InputText, with its own length as
                        // the limit; action and typeId pass unchanged.
                        Action_Article(WebUtility.InputText(context.Request["articleId"].ToString(), context.Request["articleId"].ToString().Length), context.Request["action"].ToString(), context.Request["typeId"].ToString());
                        HttpContext.Current.Response.Redirect(HttpContext.Current.Request.UrlReferrer.ToString());
                    }
                }
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new instance per request, so the bp field
                // is never shared.
                return false;
            }
        }
        /// <summary>
        /// 文章审核处理
        /// </summary>
        /// <param name="articleId">文章Id</param>
        /// <param name="action">状态</param>
        /// <param name="typeId">0表示审核,1表示推荐,2表示置顶</param>
        public void Action_Article(string articleId, string action, string typeId)
        {
            // All three values must be non-empty, otherwise the method does nothing.
            if (!string.IsNullOrEmpty(articleId) && !string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(typeId))
            {
                VelvilixArticle bll = new VelvilixArticle();
                try
                {
                    bll.Action_Article(articleId, action, typeId);
                    return;
                }
                catch
                {
                    // Any business-layer exception is swallowed, so the caller still redirects as
                    // if the update succeeded.
                    return;
                }
            }

        }
        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="articleId">文章ID</param>
        public void Action_Articles(string articleId)
        {
            try
            {
                if (!string.IsNullOrEmpty(articleId))
                {
                    VelvilixArticle bll = new VelvilixArticle();
                    // Only a return value of exactly 1 counts as success; any other value shows an
                    // alert instead of redirecting.
                    if (bll.Del_Article(articleId) == 1)
                    {
                        HttpContext.Current.Response.Redirect(HttpContext.Current.Request.UrlReferrer.ToString());
                    }
                    else
                    {
                        alert.show("出现异常！删除失败！");
                    }

                }

            }
            catch
            {
                // Exceptions from the lookup or delete end the method without reporting anything.
                return;
            }
        }
    }
}
