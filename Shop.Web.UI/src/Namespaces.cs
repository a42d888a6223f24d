// The pages import Shop.Web and Shop.Web.ControlPanel without using a type from them; the namespaces only have to exist.
namespace Shop.Web
{
    internal static class NamespaceAnchor { }
}

namespace Shop.Web.ControlPanel
{
    internal static class NamespaceAnchor { }
}
