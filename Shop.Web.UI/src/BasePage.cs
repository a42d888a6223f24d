/*
 * Gives pages a base class whose error and success prompts all render the same small HTML page,
 * holding the message and a back link, and then end the request. The overloads that take a flag
 * ignore it, and error and success output are identical.
 */
using System;
using System.Web;

namespace Shop.Web.UI
{
    /// <summary>
    /// 页面提示：显示操作结果的消息后转到指定地址，并结束当前请求
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        public BasePage() { }

        #region 提示信息
        /// <summary>
        /// 错误提示：提示页显示 message（HTML，如“继续添加”的链接）和转到 url 的链接
        /// </summary>
        public void PageError(string message, string url)
        {
            ShowMessage(message, url);
        }

        /// <summary>
        /// 错误提示，同 PageError(message, url)
        /// </summary>
        public void PageError(string message, string url, bool flag)
        {
            ShowMessage(message, url);
        }

        /// <summary>
        /// 成功提示：提示页显示 message（HTML，如“继续添加”的链接）和转到 url 的链接
        /// </summary>
        public void PageRight(string message, string url)
        {
            ShowMessage(message, url);
        }

        /// <summary>
        /// 成功提示，同 PageRight(message, url)
        /// </summary>
        public void PageRight(string message, string url, bool flag)
        {
            ShowMessage(message, url);
        }

        /// <summary>
        /// 输出提示页并结束请求，调用之后的代码不再执行。提示页先送出，其后写出的内容不再输出：
        /// Mono 有时让调用处的 catch 吞掉 Response.End 的中止，页面便接着执行，会把自己的表单接在提示之后
        /// </summary>
        private static void ShowMessage(string message, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops whatever the page has already buffered, so the prompt is the entire
            // response.
            response.Clear();
            response.ContentType = "text/html";
            response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>提示信息</title></head><body>");
            // 转到后台或会员中心首页 index.aspx（框架页）的链接在整个窗口打开，不在右框架里再套一层
            string target = ("/" + url.Trim()).EndsWith("/index.aspx", StringComparison.OrdinalIgnoreCase) ? " target=\"_top\"" : "";
            // The leading "/" added above lets a bare path match: "Admin/index.aspx" becomes
            // "/Admin/index.aspx" and gets target _top, while "myindex.aspx" becomes
            // "/myindex.aspx" and does not. Only url is attribute-encoded; message is written as
            // given, so it can carry its own links.
            response.Write("<div class=\"message\">" + message + "</div><a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\"" + target + ">返回</a>");
            response.Write("</body></html>");
            // Flush must come before SuppressContent is set; setting it first would discard the
            // prompt as well.
            response.Flush();
            response.SuppressContent = true;
            response.End();
        }
        #endregion
    }
}
