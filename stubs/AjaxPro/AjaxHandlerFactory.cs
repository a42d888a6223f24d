// Stand-in for AjaxPro's HTTP handler (AjaxPro.2.dll is served by no registry), registered in web.config for
// ajaxpro/*.ashx. GET ajaxpro/core.ashx sends the client core script; GET ajaxpro/<Type>,<Assembly>.ashx sends the
// proxy of the type's [AjaxMethod] methods; a POST to it with the header X-AjaxPro-Method runs that method on a new
// instance of the page class, the arguments and the answer as JSON ({"value":...,"error":...}).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace AjaxPro
{
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            return new AjaxHandler();
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }

    internal class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            context.Response.ContentEncoding = Encoding.UTF8;
            if (name == "core")
            {
                context.Response.ContentType = "text/javascript";
                using (Stream s = typeof(AjaxHandler).Assembly.GetManifestResourceStream("AjaxPro.core.js"))
                {
                    context.Response.Write(new StreamReader(s, Encoding.UTF8).ReadToEnd());
                }
                return;
            }
            Type type = Type.GetType(name, false);
            if (type == null)
            {
                throw new HttpException(404, "AjaxPro: unknown type " + name);
            }
            string method = context.Request.Headers["X-AjaxPro-Method"];
            if (string.IsNullOrEmpty(method))
            {
                context.Response.ContentType = "text/javascript";
                context.Response.Write(Proxy(type, name));
            }
            else
            {
                context.Response.ContentType = "application/json";
                context.Response.Write(Invoke(context, type, method));
            }
        }

        /// <summary>The page's methods marked [AjaxMethod].</summary>
        private static List<MethodInfo> AjaxMethods(Type type)
        {
            List<MethodInfo> list = new List<MethodInfo>();
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.IsDefined(typeof(AjaxMethodAttribute), true))
                {
                    list.Add(m);
                }
            }
            return list;
        }

        /// <summary>AjaxPro.register("Namespace.Class", url, {Method: [parameter names], ...});</summary>
        private static string Proxy(Type type, string name)
        {
            Dictionary<string, string[]> methods = new Dictionary<string, string[]>();
            foreach (MethodInfo m in AjaxMethods(type))
            {
                ParameterInfo[] ps = m.GetParameters();
                string[] names = new string[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    names[i] = ps[i].Name;
                }
                methods[m.Name] = names;
            }
            JavaScriptSerializer json = new JavaScriptSerializer();
            return "AjaxPro.register(" + json.Serialize(type.FullName) + "," + json.Serialize(Utility.HandlerUrl(name)) + "," + json.Serialize(methods) + ");\r\n";
        }

        /// <summary>Runs the method with the posted JSON arguments and answers {"value":..., "error":...}.</summary>
        private static string Invoke(HttpContext context, Type type, string methodName)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            Dictionary<string, object> answer = new Dictionary<string, object>();
            try
            {
                MethodInfo method = AjaxMethods(type).Find(delegate(MethodInfo m) { return m.Name == methodName; });
                if (method == null)
                {
                    throw new MissingMethodException(type.FullName, methodName);
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                IDictionary<string, object> posted = body.Length == 0 ? null : json.DeserializeObject(body) as IDictionary<string, object>;
                ParameterInfo[] ps = method.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    object value = null;
                    if (posted != null)
                    {
                        posted.TryGetValue(ps[i].Name, out value);
                    }
                    args[i] = Convert(value, ps[i].ParameterType);
                }
                answer["value"] = method.Invoke(CreatePage(context, type), args);
                answer["error"] = null;
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                answer["value"] = null;
                answer["error"] = new Dictionary<string, object> { { "Message", inner.Message }, { "Type", inner.GetType().FullName } };
            }
            return json.Serialize(answer);
        }

        /// <summary>
        /// A new instance of the page class. A page made outside the page pipeline has no Request or Response, so it
        /// is handed the current context the way the framework does before it runs a page (Mono: SetContext,
        /// .NET Framework: SetIntrinsics), which lets the methods read Request[...] as in a page request.
        /// </summary>
        private static object CreatePage(HttpContext context, Type type)
        {
            object target = Activator.CreateInstance(type);
            if (target is System.Web.UI.Page)
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                Type[] args = new Type[] { typeof(HttpContext) };
                MethodInfo setContext = typeof(System.Web.UI.Page).GetMethod("SetContext", flags, null, args, null)
                    ?? typeof(System.Web.UI.Page).GetMethod("SetIntrinsics", flags, null, args, null);
                if (setContext != null)
                {
                    setContext.Invoke(target, new object[] { context });
                }
            }
            return target;
        }

        private static object Convert(object value, Type to)
        {
            if (value == null || (value is string && (string)value == "" && to != typeof(string)))
            {
                return to.IsValueType ? Activator.CreateInstance(to) : null;
            }
            return System.Convert.ChangeType(value, to, CultureInfo.InvariantCulture);
        }
    }
}
