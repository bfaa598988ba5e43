// Stand-in for the Java class library namespaces java.util.concurrent.atomic/locks, java.util.regex, java.util.logging and java.nio.charset.spi: 002 imports them but uses none of their types, so each holds one internal placeholder.
namespace java.util.concurrent.atomic { internal static class __Placeholder { } }
namespace java.util.concurrent.locks { internal static class __Placeholder { } }
namespace java.util.regex { internal static class __Placeholder { } }
namespace java.util.logging { internal static class __Placeholder { } }
namespace java.nio.charset.spi { internal static class __Placeholder { } }
