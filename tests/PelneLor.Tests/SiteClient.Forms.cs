/*
 * Rebuilds the last page's form from its HTML and posts it with the given changes through
 * PostBack. Inputs, selects and text areas are each scanned with a regular expression, and the
 * caller's changes are applied last.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace PelneLor.Tests
{
    public partial class SiteClient
    {
        /// <summary>
        /// Posts the last page's form as a browser does: every field with its current value (text boxes,
        /// checked boxes and radio buttons, selected options, text areas), with the given fields changed.
        /// </summary>
        public string Submit(IDictionary<string, string> changes)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input([^>]*)>"))
            {
                // An input without a type counts as text.
                string a = input.Groups[1].Value, type = Attr(a, "type") ?? "text", name = Attr(a, "name");
                // Buttons are skipped so that only the button the caller names in changes is
                // posted, as a browser sends only the button that was clicked.
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file")
                    continue;
                // Unchecked boxes are left out; a checked box without a value posts "on".
                if ((type != "checkbox" && type != "radio") || a.Contains("checked"))
                    fields[name] = WebUtility.HtmlDecode(Attr(a, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only the exact form selected="selected" followed by value is recognised as a
                // selected option.
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // Without a selected option, a drop-down posts its first option, while a list box
                // (one with size=) posts nothing.
                if (!option.Success && !select.Groups[1].Value.Contains("size="))
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
                if (option.Success)
                    fields[Attr(select.Groups[1].Value, "name")] = WebUtility.HtmlDecode(option.Groups[1].Value);
            }
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
            // Changes come last, so they override scraped values and can add fields the page does
            // not have.
            foreach (KeyValuePair<string, string> change in changes)
                fields[change.Key] = change.Value;
            return PostBack(fields);
        }

        private static string Attr(string attributes, string name)
        {
            // The \b keeps the search for "name" from matching inside another attribute name that
            // ends in it; only double-quoted values are found.
            Match m = Regex.Match(attributes, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
