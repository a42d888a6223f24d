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
        /// 错误提示，弹出 message 后转到 url
        /// </summary>
        public void PageError(string message, string url)
        {
            ShowMessage(message, url, false);
        }

        /// <summary>
        /// 错误提示；flag 为 true 时 message 是 HTML，显示在提示页中
        /// </summary>
        public void PageError(string message, string url, bool flag)
        {
            ShowMessage(message, url, flag);
        }

        /// <summary>
        /// 成功提示，弹出 message 后转到 url
        /// </summary>
        public void PageRight(string message, string url)
        {
            ShowMessage(message, url, false);
        }

        /// <summary>
        /// 成功提示；flag 为 true 时 message 是 HTML，显示在提示页中
        /// </summary>
        public void PageRight(string message, string url, bool flag)
        {
            ShowMessage(message, url, flag);
        }

        /// <summary>
        /// 输出提示并结束请求，调用之后的代码不再执行
        /// </summary>
        private static void ShowMessage(string message, string url, bool isHtml)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/html";
            response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>提示信息</title></head><body>");
            if (isHtml)
            {
                response.Write("<div class=\"message\">" + message + "</div><a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">返回</a>");
            }
            else
            {
                response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(message)
                    + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
            }
            response.Write("</body></html>");
            response.End();
        }
        #endregion
    }
}
