/*
 * Reads display settings for one section of an XML file under the site's ~/XML folder and returns
 * them as a string dictionary. Get opens the file named by name and narrows to the PreferencesInfo
 * element whose genre attribute equals node. From that element it pulls the columns, style id, row
 * and cell classes and url, using one XPath query each.
 */
using System.Data;
using System.Xml.XPath;
using System.Web;
using System.Collections.Generic;

namespace PelneLor.SQLServerDAL
{
    public class GetParams
    {
        public static Dictionary<string, string> Get(string node,string name)
        {
            Dictionary<string, string> reDict = new Dictionary<string, string>();
            string cols = string.Empty,id = string.Empty;
            string rowStyle = string.Empty, cellStyle = string.Empty;
            string url = string.Empty;
            string Exp = string.Empty;
            // Server.MapPath goes through HttpContext.Current, so this works only inside a live
            // web request. The file is name plus .xml; for example, name Grid opens
            // ~/XML/Grid.xml.
            XPathDocument doc = new XPathDocument(HttpContext.Current.Server.MapPath(@"~/XML/" + name + ".xml"));
            XPathNavigator navigator = doc.CreateNavigator();

            // With name Grid and node list this gives /Grid/PreferencesInfo[@genre='list']/, and
            // each query below appends a child path to it.
            Exp = string.Format("/{0}/PreferencesInfo[@genre='{1}']/",name, node);

            XPathNodeIterator iterator = navigator.Select(string.Format("{0}columns",Exp));

            while (iterator.MoveNext())
            {
                XPathNodeIterator it0 = navigator.Select(string.Format("{0}columns", Exp));
                while (it0.MoveNext())
                {
                    cols = it0.Current.Value;
                }
            }
            // However many nodes match, the value kept is the text of the last match, or empty
            // when none match; all five keys are always added, so callers can index them without
            // checking.
            reDict.Add("col",cols);

            XPathNodeIterator it1 = navigator.Select(string.Format("{0}style/id", Exp));
            while (it1.MoveNext())
            {
                id = it1.Current.Value;
            }
            reDict.Add("id", id);

            XPathNodeIterator it2 = navigator.Select(string.Format("{0}style/class[@type='row']",Exp));
            while (it2.MoveNext())
            {
                rowStyle = it2.Current.Value;
            }
            reDict.Add("rowStyle", rowStyle);

            XPathNodeIterator it3 = navigator.Select(string.Format("{0}style/class[@type='cell']", Exp));
            while (it3.MoveNext())
            {
                cellStyle = it3.Current.Value;
            }
            reDict.Add("cellStyle", cellStyle);


            XPathNodeIterator it4 = navigator.Select(string.Format("{0}url", Exp));
            while (it4.MoveNext())
            {
                url = it4.Current.Value;
            }
            reDict.Add("url", url);
            return 

            reDict;
        }
    }
}
