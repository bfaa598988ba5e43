// Stand-in for the javax.security.auth namespace (Java class library): 002 imports it but uses none of its members.
namespace javax.security.auth { internal static class NamespacePlaceholder { } }
