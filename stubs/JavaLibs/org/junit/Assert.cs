// Stand-in for org.junit.Assert (JUnit 4): the assertions 002's tests call, throwing java.lang.AssertionError on failure.
namespace org.junit
{
    public class Assert : java.lang.Object
    {
        public static void assertTrue(string message, bool condition) { if (!condition) fail(message); }
        public static void fail(string message) => throw (message == null ? new java.lang.AssertionError() : new java.lang.AssertionError(message));
    }
}
