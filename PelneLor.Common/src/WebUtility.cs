/*
 * Static page helpers: input filters that differ in what they strip or escape, byte-width
 * truncation, a browser-side onblur trimmer, regex number checks, and text-to-HTML conversions
 * with one shared reverse.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace PelneLor.Common
{
    /// <summary>
    /// 页面输入的过滤、校验与 HTML 转换
    /// </summary>
    public class WebUtility
    {
        #region 输入过滤

        /// <summary>
        /// 过滤输入字符串中的危险字符（单引号加倍，尖括号转义），null 返回空字符串
        /// </summary>
        public static string replaceStr(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            // Ampersands are not escaped, so "&lt;" in the input stays as it is; "a'<b>" becomes
            // "a''&lt;b&gt;".
            return str.Replace("'", "''").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// 过滤输入：去首尾空格，去除 HTML 标签，合并连续空白，单引号加倍
        /// </summary>
        public static string InputText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            text = text.Trim();
            // Tags are removed, not escaped; a lone "<" with no later ">" survives.
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            // Runs of two or more whitespace characters, newlines included, collapse to one space:
            // "a \r\n b" becomes "a b".
            text = Regex.Replace(text, "\\s{2,}", " ");
            return text.Replace("'", "''");
        }

        /// <summary>
        /// 过滤输入并截取到最大长度
        /// </summary>
        public static string InputText(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            text = text.Trim();
            // Truncation happens before filtering, so the result can end up shorter after tag
            // removal or longer after quote doubling. With maxLength 3, "a'b" becomes "a''b".
            if (text.Length > maxLength)
                text = text.Substring(0, maxLength);
            return InputText(text);
        }

        /// <summary>
        /// 按字节长度（汉字计 2）截取字符串
        /// </summary>
        public static string GetLenghtAll(string str, int length)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            int bytes = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Any char above 255 counts 2. For GetLenghtAll("ab中文", 4) the count runs 1, 2, 4,
                // 6 and stops before 文, returning "ab中".
                bytes += str[i] > 255 ? 2 : 1;
                if (bytes > length)
                    return str.Substring(0, i);
            }
            return str;
        }

        /// <summary>
        /// 文本框失去焦点时去掉首尾空格和尖括号、单双引号
        /// </summary>
        public static void WebControlOnblur(WebControl control)
        {
            // The browser script deletes <, >, ' and " instead of escaping them. It only changes
            // text in the browser and does nothing to posted values.
            control.Attributes["onblur"] = "this.value=this.value.replace(/^\\s+|\\s+$/g,'').replace(/[<>'\"]/g,'');";
        }

        #endregion

        #region 校验

        /// <summary>
        /// 是否为非负整数
        /// </summary>
        public static bool isNumeric(object obj)
        {
            if (obj == null)
                return false;
            // Only ASCII digits pass, with no sign or point; "007" passes and an empty string
            // fails.
            return Regex.IsMatch(obj.ToString(), "^[0-9]+$");
        }

        /// <summary>
        /// 是否为非负数（金额、数量等数值）
        /// </summary>
        public static bool isNumeric(decimal value)
        {
            // This overload only checks the sign, and 0 counts as valid.
            return value >= 0;
        }

        /// <summary>
        /// 是否为数字（可带符号和小数）
        /// </summary>
        public static bool isDecimal(object obj)
        {
            if (obj == null)
                return false;
            // Digits are required on both sides of a point: "1.5" and "-3" pass, ".5" and "1."
            // fail.
            return Regex.IsMatch(obj.ToString(), "^[-+]?[0-9]+(\\.[0-9]+)?$");
        }

        #endregion

        #region HTML 转换

        /// <summary>
        /// 普通文本转为 HTML（转义特殊字符，换行转为 br）
        /// </summary>
        public static string StringToHtml(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            StringBuilder sb = new StringBuilder(str);
            // "&" is replaced first, so the entities added by the later replacements are not
            // escaped again.
            sb.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
            // CRLF is replaced first, so a Windows line break becomes one <br/> rather than two.
            sb.Replace("\r\n", "<br/>").Replace("\n", "<br/>");
            return sb.ToString();
        }

        /// <summary>
        /// 保存 HTML 代码（模板内容）：只转义单引号，标签保持不变
        /// </summary>
        public static string StringToHtml1(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            // Only the single quote changes, so HTML tags pass through intact.
            return str.Replace("'", "&#39;");
        }

        /// <summary>
        /// StringToHtml / StringToHtml1 的逆转换
        /// </summary>
        public static string HtmlToString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            StringBuilder sb = new StringBuilder(str);
            // "&amp;" is decoded last, so "&amp;lt;" becomes "&lt;" rather than "<".
            sb.Replace("<br/>", "\r\n").Replace("&#39;", "'").Replace("&quot;", "\"").Replace("&gt;", ">").Replace("&lt;", "<").Replace("&amp;", "&");
            return sb.ToString();
        }

        #endregion
    }
}
