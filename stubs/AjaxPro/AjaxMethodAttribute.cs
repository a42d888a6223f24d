// Stand-in for AjaxPro's AjaxMethodAttribute (AjaxPro.2.dll is served by no registry).
// Marks a public instance method of a page that the browser may call through the AjaxPro handler.
// The handler always gives the method the session, so the requirement is only kept.
using System;

namespace AjaxPro
{
    public enum HttpSessionStateRequirement { ReadWrite, Read }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute()
        {
        }

        public AjaxMethodAttribute(HttpSessionStateRequirement requirement)
        {
        }
    }
}
