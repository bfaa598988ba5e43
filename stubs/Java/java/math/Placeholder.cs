// Stand-in for the java.math namespace (Java class library): 002 imports it but uses none of its members.
namespace java.math { internal static class NamespacePlaceholder { } }
