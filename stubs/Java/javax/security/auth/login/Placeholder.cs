// Stand-in for the javax.security.auth.login namespace (Java class library): 002 imports it but uses none of its members.
namespace javax.security.auth.login { internal static class NamespacePlaceholder { } }
