// Stand-in for the cli namespace (IKVM's view of .NET types): 002 imports it but uses none of its members.
namespace cli { internal static class NamespacePlaceholder { } }
