// Stand-in for java.lang.Math (Java class library), written for 002's calls.
namespace java.lang
{
    public static class Math
    {
        public const double PI = global::System.Math.PI;

        static readonly global::System.Random rnd = new global::System.Random();

        public static int max(int a, int b) => a >= b ? a : b;
        public static double max(double a, double b) => double.IsNaN(a) ? a : global::System.Math.Max(a, b);
        public static int min(int a, int b) => a <= b ? a : b;
        public static double min(double a, double b) => double.IsNaN(a) ? a : global::System.Math.Min(a, b);

        public static double random() { lock (rnd) return rnd.NextDouble(); }
        /// <summary>
        /// Adding 0.5 before the floor can round up: 0.49999999999999994 gives 1 here, while Java's
        /// Math.round gives 0.
        /// </summary>
        public static long round(double a) => double.IsNaN(a) ? 0 : global::IKVM.Runtime.ByteCodeHelper.d2l(global::System.Math.Floor(a + 0.5d));
        public static int round(float a) => float.IsNaN(a) ? 0 : global::IKVM.Runtime.ByteCodeHelper.d2i(global::System.Math.Floor(a + 0.5d));
        public static double sqrt(double a) => global::System.Math.Sqrt(a);
        public static double toDegrees(double rad) => rad * 180.0 / PI;
        public static double toRadians(double deg) => deg / 180.0 * PI;
    }
}
