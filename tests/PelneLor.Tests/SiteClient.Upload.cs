using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PelneLor.Tests
{
    public partial class SiteClient
    {
        /// <summary>
        /// Posts the last page's form as multipart/form-data, as a browser does for a form with a file box: the
        /// page's hidden fields, the given fields and one file (name, bytes, content type) in the file box fileField.
        /// </summary>
        public string PostBackFile(IDictionary<string, string> fields, string fileField, string fileName, byte[] file, string contentType)
        {
            string boundary = "----i15" + DateTime.Now.Ticks.ToString("x");
            MemoryStream body = new MemoryStream();
            Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
            Dictionary<string, string> all = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
                all[Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            foreach (KeyValuePair<string, string> field in fields)
                all[field.Key] = field.Value;
            foreach (KeyValuePair<string, string> field in all)
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            body.Write(file, 0, file.Length);
            write("\r\n--" + boundary + "--\r\n");

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            byte[] data = body.ToArray();
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Url = response.ResponseUri;
                Html = reader.ReadToEnd();
            }
            return Html;
        }
    }
}
