// Stand-in for the IKVM.Internal namespace (IKVM runtime): 002 imports it but uses none of its members.
namespace IKVM.Internal { internal static class NamespacePlaceholder { } }
