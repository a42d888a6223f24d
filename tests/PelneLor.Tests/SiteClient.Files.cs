using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PelneLor.Tests
{
    /// <summary>
    /// Form posts with files (multipart/form-data), and form posts whose answer is a file, as the browser sends them.
    /// </summary>
    public partial class SiteClient
    {
        /// <summary>
        /// Posts the last page's form as multipart/form-data: its hidden fields, the given fields (a value with "\n"
        /// separated parts posts the field once per part) and the file inputs, each as (file name, content type,
        /// bytes); an input with an empty file name is posted empty, as a browser posts an input with no file chosen.
        /// </summary>
        public string PostBackFiles(IDictionary<string, string> fields, IList<KeyValuePair<string, Tuple<string, string, byte[]>>> files)
        {
            const string boundary = "----PelneLorTestBoundary";
            MemoryStream body = new MemoryStream();
            Action<string> write = text => { byte[] b = Encoding.UTF8.GetBytes(text); body.Write(b, 0, b.Length); };
            Action<string, string> field = (name, value) =>
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                if (name.Length > 0 && !fields.ContainsKey(name))
                    field(name, WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value));
            }
            foreach (KeyValuePair<string, string> given in fields)
                foreach (string part in (given.Value ?? "").Split('\n'))
                    field(given.Key, part);
            foreach (KeyValuePair<string, Tuple<string, string, byte[]>> file in files)
            {
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key + "\"; filename=\"" + file.Value.Item1
                    + "\"\r\nContent-Type: " + file.Value.Item2 + "\r\n\r\n");
                body.Write(file.Value.Item3, 0, file.Value.Item3.Length);
                write("\r\n");
            }
            write("--" + boundary + "--\r\n");
            return Send(Url, body.ToArray(), "multipart/form-data; boundary=" + boundary);
        }

        /// <summary>The body of a response that is a file (an export): its bytes.</summary>
        public byte[] PostBackForBytes(IDictionary<string, string> fields)
        {
            HttpWebRequest request = Request(Url, Encoding.UTF8.GetBytes(PostBackBody(fields)), "application/x-www-form-urlencoded");
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (MemoryStream data = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
