// Stand-in for java.lang.Float (Java class library), written for 002's calls.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class Float : Number, Comparable
    {
        readonly float value;

        public Float(float value) { this.value = value; }
        public Float(string s) { value = parseFloat(s); }

        /// <summary>
        /// Rounds via double, so rare near-halfway inputs may differ from Java's direct float
        /// rounding.
        /// </summary>
        public static float parseFloat(string s) => (float)Double.parseText(s, true);
        public static Float valueOf(float f) => new Float(f);
        public static string toString(float f) => JavaText.flt(f);
        public static int compare(float a, float b) => a < b ? -1 : a > b ? 1 : floatToIntBits(a).CompareTo(floatToIntBits(b));
        public static int floatToIntBits(float f) => float.IsNaN(f) ? 0x7fc00000 : global::System.BitConverter.ToInt32(global::System.BitConverter.GetBytes(f), 0);

        public override int intValue() => global::IKVM.Runtime.ByteCodeHelper.d2i(value);
        public override long longValue() => global::IKVM.Runtime.ByteCodeHelper.d2l(value);
        public override float floatValue() => value;
        public override double doubleValue() => value;

        public override bool equals(object obj) => obj is Float o && floatToIntBits(o.value) == floatToIntBits(value);
        public override int hashCode() => floatToIntBits(value);
        public override string toString() => toString(value);
        public int compareTo(Float o) => compare(value, o.value);
        public int compareTo(object o) => compareTo((Float)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
