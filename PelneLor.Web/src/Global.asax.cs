/*
 * Rewrites incoming paths before a handler is chosen. Application_BeginRequest tries each
 * RewriteRules pattern in order against the app-relative path, and rewrites the first match to its
 * target with the captured groups and the original query string carried over. When no rule matches
 * and nothing exists on disk at that path, FindIgnoringCase walks the application folder one
 * segment at a time looking for a case-insensitive match, and the request is rewritten to the
 * spelling it finds.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace PelneLor.Web
{
    /// <summary>
    /// 站点应用程序：把页面和模板中生成的 .html 链接（以及地区页写的 Admin/Area/default.aspx）重写到对应的页面；
    /// 代码按 IIS 的方式不分大小写地写文件名（reg.aspx、shop/addshop.aspx、ProProperty_List.aspx ...），没有该文件时取只差大小写的文件
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// 重写规则：{ 匹配的虚拟路径, 重写后的地址 }
        /// </summary>
        private static readonly string[][] RewriteRules = new string[][]
        {
            new string[] { @"^~/ProductContent_(\d+)\.html$", "~/ProductContent.aspx?ID=$1" },
            new string[] { @"^~/compare_(\d+)\.html$", "~/compare.aspx?ID=$1" },
            new string[] { @"^~/BrandList_(\d+)\.html$", "~/BrandList.aspx?ID=$1" },
            new string[] { @"^~/search_(\d+)_\d+_\d+_(.*)\.html$", "~/search.aspx?ID=$1&ProKeyword=$2" },
            new string[] { @"^~/Reg\.html$", "~/Reg.aspx" },
            new string[] { @"^~/login\.html$", "~/login.aspx" },
            new string[] { @"^~/Membercenter/ExitMemberCenter\.(aspx|html)$", "~/Admin/Consumer/ExitMemberCenter.aspx" },
            new string[] { @"^~/Admin/Area/default\.aspx$", "~/Admin/Area/Area_List.aspx" },
            new string[] { @"^~/Admin/Product/Brand_List\.aspx$", "~/Admin/Product/Pro_Brand_List.aspx" },
            new string[] { @"^~/Admin/Product/Brand_Add\.aspx$", "~/Admin/Product/Pro_Brand_Add.aspx" }
        };

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.AppRelativeCurrentExecutionFilePath;
            // The first matching rule wins and the method returns, so later rules and the disk
            // lookup are skipped.
            foreach (string[] rule in RewriteRules)
            {
                Match m = Regex.Match(path, rule[0], RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    // the rule's target with the captured parts put into the query encoded: a search keyword may hold & + % #
                    string url = Regex.Replace(rule[1], @"\$(\d)", g => HttpUtility.UrlEncode(m.Groups[int.Parse(g.Groups[1].Value)].Value));
                    string query = Request.Url.Query.TrimStart('?');
                    if (query.Length > 0)
                    {
                        // For example, /search_5_0_0_tv.html?page=2 becomes
                        // ~/search.aspx?ID=5&ProKeyword=tv&page=2, because the target already
                        // holds a '?'.
                        url += (url.Contains("?") ? "&" : "?") + query;
                    }
                    Context.RewritePath(url);
                    return;
                }
            }
            // Existing files and folders are served as requested. The case-insensitive search runs
            // only for paths that are missing on disk.
            if (!File.Exists(Request.PhysicalPath) && !Directory.Exists(Request.PhysicalPath))
            {
                // Substring(2) strips the leading ~/ so the rest can be split into folder and file
                // names.
                string found = FindIgnoringCase(Request.PhysicalApplicationPath, path.Substring(2));
                if (found != null)
                {
                    Context.RewritePath("~/" + found + Request.Url.Query);
                }
            }
        }

        /// <summary>
        /// 不分大小写地找应用目录 root 下的相对路径 relative，返回其实际写法；找不到时返回 null
        /// </summary>
        private static string FindIgnoringCase(string root, string relative)
        {
            string found = "";
            foreach (string part in relative.Split('/'))
            {
                string dir = Path.Combine(root, found);
                // Entries are listed from the folder built so far. A missing folder, or a segment
                // with no case-insensitive match, ends the search with null.
                string entry = Directory.Exists(dir) ? Array.Find(Directory.GetFileSystemEntries(dir), e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) : null;
                if (entry == null)
                {
                    return null;
                }
                // found keeps the on-disk spelling of each segment joined with '/', so
                // shop/addshop.aspx can resolve to Shop/AddShop.aspx.
                found = found.Length == 0 ? Path.GetFileName(entry) : found + "/" + Path.GetFileName(entry);
            }
            return found;
        }
    }
}
