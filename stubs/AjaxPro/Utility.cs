// Stand-in for AjaxPro.Utility (AjaxPro.2.dll is served by no registry).
// RegisterTypeForAjax adds the <script> tags of the client proxy to the page being sent: they are put in
// just before </head>, so the page's own scripts can call ClassName.Method(args, callback).
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace AjaxPro
{
    public static class Utility
    {
        private const string ItemKey = "AjaxPro.Types";

        /// <summary>Sends the client proxy of the type's [AjaxMethod] methods with the current page.</summary>
        public static void RegisterTypeForAjax(Type type)
        {
            HttpContext context = HttpContext.Current;
            List<Type> types = context.Items[ItemKey] as List<Type>;
            if (types == null)
            {
                types = new List<Type>();
                context.Items[ItemKey] = types;
                context.Response.Filter = new HeadScriptFilter(context.Response.Filter, types);
            }
            if (!types.Contains(type))
            {
                types.Add(type);
            }
        }

        /// <summary>The script tags of the core script and of each registered type's proxy.</summary>
        internal static string ScriptTags(List<Type> types)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ScriptTag("core"));
            foreach (Type type in types)
            {
                sb.Append(ScriptTag(type.FullName + "," + type.Assembly.GetName().Name));
            }
            return sb.ToString();
        }

        private static string ScriptTag(string name)
        {
            return "<script type=\"text/javascript\" src=\"" + HttpUtility.HtmlAttributeEncode(HandlerUrl(name)) + "\"></script>\r\n";
        }

        /// <summary>The address of the handler for core or for a type ("Namespace.Class,Assembly").</summary>
        internal static string HandlerUrl(string name)
        {
            return VirtualPathUtility.ToAbsolute("~/ajaxpro/" + name + ".ashx");
        }
    }
}
