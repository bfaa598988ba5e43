// Stand-in for the sun.awt namespace (Java class library): 002 imports it but uses none of its members.
namespace sun.awt { internal static class NamespacePlaceholder { } }
