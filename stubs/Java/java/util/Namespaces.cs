// Stand-in for the Java class library namespaces java.util.concurrent.atomic/locks, java.util.logging and java.nio.charset.spi: 002 imports them but uses none of their types, so each holds one internal placeholder. Of java.util.regex only Matcher.quoteReplacement is called.
namespace java.util.concurrent.atomic { internal static class __Placeholder { } }
namespace java.util.concurrent.locks { internal static class __Placeholder { } }
namespace java.util.regex
{
    public sealed class Matcher : java.lang.Object
    {
        Matcher() { }
        // Escapes '\' and '$' so that replaceAll inserts the text as it stands.
        public static string quoteReplacement(string s) => s.Replace("\\", "\\\\").Replace("$", "\\$");
    }
}
namespace java.util.logging { internal static class __Placeholder { } }
namespace java.nio.charset.spi { internal static class __Placeholder { } }
