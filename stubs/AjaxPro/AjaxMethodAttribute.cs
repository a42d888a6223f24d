// Stand-in for AjaxPro's AjaxMethodAttribute (AjaxPro.2.dll is served by no registry).
// Marks a public instance method of a page that the browser may call through the AjaxPro handler.
using System;

namespace AjaxPro
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }
}
