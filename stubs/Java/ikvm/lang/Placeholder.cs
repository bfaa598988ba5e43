// Stand-in for the ikvm.lang namespace (IKVM runtime): 002 imports it but uses none of its members.
namespace ikvm.lang { internal static class NamespacePlaceholder { } }
