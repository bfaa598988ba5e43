// Stand-in for the javax.security.cert namespace (Java class library): 002 imports it but uses none of its members.
namespace javax.security.cert { internal static class NamespacePlaceholder { } }
