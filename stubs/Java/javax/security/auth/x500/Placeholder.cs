// Stand-in for the javax.security.auth.x500 namespace (Java class library): 002 imports it but uses none of its members.
namespace javax.security.auth.x500 { internal static class NamespacePlaceholder { } }
