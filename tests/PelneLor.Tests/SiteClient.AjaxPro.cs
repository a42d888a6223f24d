using System;
using System.IO;
using System.Net;
using System.Text;

namespace PelneLor.Tests
{
    public partial class SiteClient
    {
        /// <summary>
        /// Calls a page method marked [AjaxMethod] the way the page's script does through the AjaxPro handler
        /// (ajaxpro/Namespace.Class,PelneLor.Web.ashx, header X-AjaxPro-Method, JSON arguments); returns the
        /// JSON answer {"value":...,"error":...}.
        /// </summary>
        public string Ajax(string pageClass, string method, string jsonArguments)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(Root, "ajaxpro/" + pageClass + ",PelneLor.Web.ashx"));
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.Headers["X-AjaxPro-Method"] = method;
            byte[] data = Encoding.UTF8.GetBytes(jsonArguments);
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
