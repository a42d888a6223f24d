using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

// The site runs on Mono, whose GDI+ (libgdiplus) is not safe for the check-code images drawn for several
// sign-ins at once; the tests therefore run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PelneLor.Tests
{
    /// <summary>
    /// A browser-like client of the started site (PELNELOR_URL, default http://127.0.0.1:8080/): it keeps the
    /// cookies (session), follows redirects and posts a page's form back with the page's hidden fields.
    /// </summary>
    public partial class SiteClient
    {
        public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("PELNELOR_URL") ?? "http://127.0.0.1:8080/");

        private readonly CookieContainer cookies = new CookieContainer();

        /// <summary>Address of the last response, after redirects.</summary>
        public Uri Url { get; private set; }

        /// <summary>Body of the last response (also of an error response).</summary>
        public string Html { get; private set; }

        public string Get(string path)
        {
            return Send(new Uri(Root, path), null);
        }

        /// <summary>Posts the last page's form: its hidden fields plus the given fields (full control names).</summary>
        public string PostBack(IDictionary<string, string> fields)
        {
            return Send(Url, PostBackBody(fields));
        }

        /// <summary>The last page's hidden fields plus the given fields, form-encoded.</summary>
        private string PostBackBody(IDictionary<string, string> fields)
        {
            StringBuilder body = new StringBuilder();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                if (!fields.ContainsKey(name))
                    Append(body, name, WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value));
            }
            foreach (KeyValuePair<string, string> field in fields)
                Append(body, field.Key, field.Value);
            return body.ToString();
        }

        public string Cookie(string name)
        {
            Cookie cookie = cookies.GetCookies(Root)[name];
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>
        /// Signs in at Admin/Default.aspx. The check code is the one the check-code image of this session
        /// hands the browser in the CheckCode cookie.
        /// </summary>
        public string SignInAdmin(string user, string password)
        {
            Get("Admin/Default.aspx");
            Uri loginUrl = Url;
            string loginPage = Html;
            Get("Admin/tools/checkcode.aspx");
            Url = loginUrl;
            Html = loginPage;
            return PostBack(new Dictionary<string, string>
            {
                { "userloginname", user }, { "userloginpwd", password }, { "txtCheckCode", Cookie("CheckCode") },
                { "login.x", "1" }, { "login.y", "1" }
            });
        }

        /// <summary>A client signed in as the seeded administrator (admin / admin888).</summary>
        public static SiteClient Admin()
        {
            SiteClient site = new SiteClient();
            site.SignInAdmin("admin", "admin888");
            return site;
        }

        /// <summary>Form fields from name, value pairs.</summary>
        public static Dictionary<string, string> Form(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            return form;
        }

        /// <summary>Posts the given fields to a page, as a form or a page script does.</summary>
        public string Post(string path, IDictionary<string, string> fields)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
                Append(body, field.Key, field.Value);
            return Send(new Uri(Root, path), body.ToString());
        }

        /// <summary>
        /// Approves a member of the quick registration: checkUserName.aspx files it 未审核 (UState 0) when CP_Glyrz is 0,
        /// the seeded 注册即可使用 as userReg.aspx reads it.
        /// </summary>
        public static void Approve(string user)
        {
            foreach (PelneLor.Model.UserCommon member in new PelneLor.BLL.UserCommon().GetListByColumn("UserName", user))
                if (member.UState == 0) new PelneLor.BLL.UserCommon().Amend(member.UID, "UState", 1);
        }

        /// <summary>
        /// Registers a member through the quick registration (checkUserName.aspx) unless the name exists, approves it, then
        /// signs in the way the login box does (Membercenter/requestLogo.aspx); the session then holds MemberID.
        /// </summary>
        public string SignInMember(string user, string password)
        {
            Post("checkUserName.aspx?Event=Reg&uUserName=" + Uri.EscapeDataString(user)
                + "&uQuestion=q&uAnswer=a&uEMail=" + Uri.EscapeDataString(user) + "%40example.com", Form("uUserPwd", password));
            Approve(user);
            return Post("Membercenter/requestLogo.aspx", new Dictionary<string, string>
            {
                { "Name", user }, { "passWrod", password }, { "Option", "login" }
            });
        }

        private static void Append(StringBuilder body, string name, string value)
        {
            if (body.Length > 0) body.Append('&');
            // WebUtility: Uri.EscapeDataString refuses more than 32766 characters (a large __VIEWSTATE)
            body.Append(Uri.EscapeDataString(name)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
        }

        private string Send(Uri url, string form)
        {
            return Send(url, form == null ? null : Encoding.UTF8.GetBytes(form), "application/x-www-form-urlencoded; charset=utf-8");
        }

        /// <summary>GET when body is null, else POST of body; keeps the answer (also of an error) in Url and Html.</summary>
        private string Send(Uri url, byte[] body, string contentType)
        {
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)Request(url, body, contentType).GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Url = response.ResponseUri;
                Html = reader.ReadToEnd();
            }
            return Html;
        }

        private HttpWebRequest Request(Uri url, byte[] body, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            return request;
        }
    }
}
