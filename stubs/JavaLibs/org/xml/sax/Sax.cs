// Stand-in for the org.xml.sax, org.xml.sax.ext/helpers and javax.xml.parsers/transform packages 002 imports.
// 002 imports these packages without using a name from them; each namespace needs one type to exist.
namespace org.xml.sax { internal static class PackagePlaceholder { } }
namespace org.xml.sax.ext { internal static class PackagePlaceholder { } }
namespace org.xml.sax.helpers { internal static class PackagePlaceholder { } }
namespace javax.xml.parsers { internal static class PackagePlaceholder { } }
namespace javax.xml.transform { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.dom { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.sax { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.stream { internal static class PackagePlaceholder { } }
