/*
 * Replaces system labels of the form [$name$] in page text. The whole text first goes through
 * PelneLor_Common.AngloChinese. SystemicParameter is then loaded, and a per-call dictionary is
 * built from it and from the visitor's Substation. A single regex pass then swaps each remaining
 * label for its dictionary value, or for its own inner name when the dictionary has none.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PelneLor.Common;

namespace PelneLor.TemplateAction
{
    /// <summary>
    /// 系统标签 [$名称$]：[$WebUrl$]、[$DummyList$]、[$WebSkins$]、[$WebName$]、[$MyCity$]、[$MyCityPath$] 换成系统参数，
    /// 其它标签（页面文字，如 [$购买$]）按访客选择的中文/英文（PelneLor_Common.AngloChinese）换成文字，表中没有的换成标签中的文字
    /// </summary>
    public class SystemLable
    {
        /// <summary>
        /// The name may not contain '$' or ']', so "[$a]b$]" is not one label, while "[$WebUrl$]"
        /// captures "WebUrl".
        /// </summary>
        private static readonly Regex label = new Regex(@"\[\$(?<name>[^\$\]]+)\$\]", RegexOptions.Compiled);

        /// <summary>
        /// 替换内容中的全部系统标签
        /// </summary>
        public static string GetSysInfoStr(string content)
        {
            // Null, empty or label-free text is returned unchanged, before any parameter loading
            // or database access.
            if (string.IsNullOrEmpty(content) || content.IndexOf("[$") < 0)
                return content;
            content = PelneLor_Common.AngloChinese(content);
            SystemicParameter.SystemicParameters();
            Substation city = new Substation();
            Dictionary<string, string> values = new Dictionary<string, string>();
            values["WebUrl"] = SystemicParameter.WebUrl;
            values["DummyList"] = SystemicParameter.DummyList;
            values["WebSkins"] = SystemicParameter.WhetherfilePath;
            values["MyCity"] = city.CityName;
            values["MyCityPath"] = city.ParentPath;
            return label.Replace(content, delegate(Match m)
            {
                string name = m.Groups["name"].Value;
                if (name == "WebName")
                {
                    // WebName is read from the database on every occurrence, and an empty site
                    // table gives an empty string.
                    List<PelneLor.Model.WebsitePz> site = new PelneLor.BLL.Websitepz().GetAll();
                    values[name] = site.Count > 0 ? site[0].WP_Mc : string.Empty;
                }
                string value;
                // An unknown label is replaced by its inner name, so "[$Foo$]" becomes "Foo".
                return values.TryGetValue(name, out value) ? value : name;
            });
        }
    }
}
