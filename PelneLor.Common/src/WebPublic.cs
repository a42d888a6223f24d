/*
 * Static page helpers: length truncation, quote and bracket escaping, MD5 hex digests, alert
 * scripts, client address lookup, database backup through the data-access factory, and a captcha
 * image. GetIP and the captcha read HttpContext.Current, so they work only inside a request. The
 * captcha also needs a writable session, because it stores the code there before writing the
 * image.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;

namespace PelneLor.Common
{
    /// <summary>
    /// 页面公用方法：字符串截取、输入过滤、加密、提示框、客户端地址、数据库备份
    /// </summary>
    public class WebPublic
    {
        #region 字符串处理

        /// <summary>
        /// 截取字符串到指定长度
        /// </summary>
        public static string SetLen(object str, int len)
        {
            string s = str == null ? string.Empty : str.ToString();
            // len counts characters, and a negative len makes Substring throw.
            return s.Length > len ? s.Substring(0, len) : s;
        }

        /// <summary>
        /// 截取字符串到指定长度，超出部分以“...”结尾
        /// </summary>
        public string SetLenEnd(string str, int len)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            // The "..." is added after len characters, so the result can be len + 3 long.
            return str.Length > len ? str.Substring(0, len) + "..." : str;
        }

        /// <summary>
        /// 过滤输入：去首尾空格，尖括号转义，单引号加倍
        /// </summary>
        public static string InputTexts(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            // Ampersands are not escaped, so existing entities pass through: " it's <b> " becomes
            // "it''s &lt;b&gt;".
            return text.Trim().Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "''");
        }

        /// <summary>
        /// 过滤输入（同 InputTexts）
        /// </summary>
        public string InputText(string text)
        {
            return InputTexts(text);
        }

        /// <summary>
        /// MD5 加密（大写十六进制）；is16 为 true 时取 32 位结果的中间 16 位
        /// </summary>
        public static string MD5(string str, bool is16)
        {
            byte[] hash;
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Null hashes like the empty string, and text is hashed as its UTF-8 bytes.
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? string.Empty));
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            // The 16-character form is characters 8 through 23 of the hex string, which are hash
            // bytes 4 to 11.
            return is16 ? sb.ToString().Substring(8, 16) : sb.ToString();
        }

        #endregion

        #region 页面

        /// <summary>
        /// 弹出提示框
        /// </summary>
        public static void WebMessageBox(Page page, string message)
        {
            // With the fixed key "WebMessageBox", only the first message registered on a page in
            // one request is shown; later calls with the same key are ignored.
            page.ClientScript.RegisterStartupScript(page.GetType(), "WebMessageBox",
                "alert('" + HttpUtility.JavaScriptStringEncode(message ?? string.Empty) + "');", true);
        }

        /// <summary>
        /// 取得客户端 IP 地址
        /// </summary>
        public static string GetIP()
        {
            HttpRequest request = HttpContext.Current.Request;
            // The forwarded header wins and is returned as sent, which can be a comma-separated
            // list when it passed through several proxies.
            string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
                ip = request.ServerVariables["REMOTE_ADDR"];
            if (string.IsNullOrEmpty(ip))
                ip = request.UserHostAddress;
            return ip;
        }

        #endregion

        #region 数据库备份

        /// <summary>
        /// 把当前数据库备份到指定文件（数据层 GetDataTable.ExecSqlForBKData），成功返回 true
        /// </summary>
        public static bool DbBackup(string fileName)
        {
            try
            {
                // Any exception, including a factory or connection failure, is reported as false,
                // the same as a failed backup.
                return PelneLor.DALFactory.DataAccess.CreateGetDataTable().ExecSqlForBKData(fileName);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 验证码图片

        /// <summary>
        /// 验证码图片（configuration/system/Image.aspx）：生成随机验证码存入 Session["Cookies"]（登录时
        /// Membercenter/requestLogo.aspx 用它核对 Valitar），把验证码画成 GIF 图片输出
        /// </summary>
        public class CreateImage
        {
            /// <summary>
            /// 生成 4 位验证码并把图片写入当前响应
            /// </summary>
            public static void DrawImage()
            {
                HttpContext context = HttpContext.Current;
                string code = string.Empty;
                Random random = new Random();
                for (int i = 0; i < 4; i++)
                {
                    code += "23456789ABCDEFGHJKLMNPQRSTUVWXYZ"[random.Next(32)];
                }
                // The code is stored before the image is drawn, so the session holds it even if
                // writing the response fails.
                context.Session["Cookies"] = code;

                using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(60, 22))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
                using (System.Drawing.Font font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold))
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    g.Clear(System.Drawing.Color.White);
                    for (int i = 0; i < 10; i++)
                    {
                        // The same Random that picked the code also places ten noise lines on the
                        // 60x22 canvas.
                        g.DrawLine(System.Drawing.Pens.Silver, random.Next(60), random.Next(22), random.Next(60), random.Next(22));
                    }
                    g.DrawString(code, font, System.Drawing.Brushes.DarkBlue, 4, 2);
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                    // ClearContent drops anything already buffered, so the response body is only
                    // the GIF bytes.
                    context.Response.ClearContent();
                    context.Response.ContentType = "image/gif";
                    context.Response.BinaryWrite(ms.ToArray());
                }
            }
        }

        #endregion
    }
}
