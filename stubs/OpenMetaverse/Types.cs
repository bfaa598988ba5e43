// Stands in for OpenMetaverse's math and id types (UUID, Vector2/3/3d, Quaternion, Matrix4, Utils) as 010 calls them.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace OpenMetaverse
{
    [Serializable]
    public struct UUID : IEquatable<UUID>
    {
        public Guid Guid;
        public static readonly UUID Zero = new UUID(Guid.Empty);

        public UUID(Guid guid) { Guid = guid; }
        /// <summary>
        /// Unlike the OpenMetaverse UUID, whose string constructor gives Zero for a null or empty
        /// string, this stub passes the text straight to Guid.Parse, so null or empty text throws
        /// here, and Parse and the explicit string cast do the same.
        /// </summary>
        public UUID(string value) { Guid = Guid.Parse(value); }

        public static UUID Parse(string value) { return new UUID(value); }
        public static bool TryParse(string value, out UUID result)
        {
            Guid g;
            bool ok = Guid.TryParse(value ?? "", out g);
            result = new UUID(g);
            return ok;
        }
        public static UUID Random() { return new UUID(Guid.NewGuid()); }
        /// <summary>Same text gives the same id (used by the simulated grid for stable ids).</summary>
        internal static UUID FromName(string name)
        {
            using (var md5 = MD5.Create())
                return new UUID(new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))));
        }
        public ulong GetULong() { return BitConverter.ToUInt64(Guid.ToByteArray(), 0); }
        public static explicit operator UUID(string value) { return new UUID(value); }
        public static bool operator ==(UUID a, UUID b) { return a.Guid == b.Guid; }
        public static bool operator !=(UUID a, UUID b) { return a.Guid != b.Guid; }
        public bool Equals(UUID other) { return Guid == other.Guid; }
        public override bool Equals(object obj) { return obj is UUID && Equals((UUID)obj); }
        public override int GetHashCode() { return Guid.GetHashCode(); }
        public override string ToString() { return Guid.ToString("D"); }
    }

    [Serializable]
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X, Y, Z;
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public Vector3(Vector3 v) { X = v.X; Y = v.Y; Z = v.Z; }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        public bool ApproxEquals(Vector3 v, float tolerance) { return (this - v).Length() <= tolerance; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).Length(); }
        public static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)); }
        public static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z)); }
        public static Vector3 Normalize(Vector3 v)
        {
            float l = v.Length();
            return l > 0 ? new Vector3(v.X / l, v.Y / l, v.Z / l) : Zero;
        }
        /// <summary>Row vector times matrix: v * m (with translation in row 4).</summary>
        public static Vector3 Transform(Vector3 v, Matrix4 m)
        {
            return new Vector3(
                v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
                v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
                v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public bool Equals(Vector3 other) { return this == other; }
        public override bool Equals(object obj) { return obj is Vector3 && this == (Vector3)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2); }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0}, {1}, {2}>", X, Y, Z);
        }
    }

    [Serializable]
    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "<{0}, {1}>", X, Y); }
    }

    [Serializable]
    public struct Vector3d
    {
        /// <summary>
        /// Unlike the OpenMetaverse Vector3d, which holds double X, Y and Z, this stub declares no
        /// fields, so Zero is the only value it can take.
        /// </summary>
        public static readonly Vector3d Zero = new Vector3d();
    }

    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float X, Y, Z, W;
        public static readonly Quaternion Identity = new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        /// <summary>Roll about X, pitch about Y, yaw about Z, applied in that order (q = yaw * pitch * roll).</summary>
        public static Quaternion CreateFromEulers(Vector3 euler)
        {
            double cr = Math.Cos(euler.X / 2), sr = Math.Sin(euler.X / 2);
            double cp = Math.Cos(euler.Y / 2), sp = Math.Sin(euler.Y / 2);
            double cy = Math.Cos(euler.Z / 2), sy = Math.Sin(euler.Z / 2);
            return new Quaternion(
                (float)(sr * cp * cy - cr * sp * sy),
                (float)(cr * sp * cy + sr * cp * sy),
                (float)(cr * cp * sy - sr * sp * cy),
                (float)(cr * cp * cy + sr * sp * sy));
        }

        public void GetEulerAngles(out float roll, out float pitch, out float yaw)
        {
            roll = (float)Math.Atan2(2 * (W * X + Y * Z), 1 - 2 * (X * X + Y * Y));
            double s = 2 * (W * Y - Z * X);
            pitch = (float)(Math.Abs(s) >= 1 ? Math.Sign(s) * Math.PI / 2 : Math.Asin(s));
            yaw = (float)Math.Atan2(2 * (W * Z + X * Y), 1 - 2 * (Y * Y + Z * Z));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
                a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
        }
        public static bool operator ==(Quaternion a, Quaternion b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
        public bool Equals(Quaternion other) { return this == other; }
        public override bool Equals(object obj) { return obj is Quaternion && this == (Quaternion)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode() ^ W.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "<{0}, {1}, {2}, {3}>", X, Y, Z, W); }
    }

    /// <summary>Row-major 4x4 matrix for row vectors (v * M); translation sits in M41..M43.</summary>
    [Serializable]
    public struct Matrix4
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;
        public static readonly Matrix4 Zero = new Matrix4();
        public static Matrix4 Identity { get { return new Matrix4 { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; } }

        public static Matrix4 CreateTranslation(Vector3 t)
        {
            Matrix4 m = Identity; m.M41 = t.X; m.M42 = t.Y; m.M43 = t.Z; return m;
        }
        public static Matrix4 CreateScale(Vector3 s)
        {
            return new Matrix4 { M11 = s.X, M22 = s.Y, M33 = s.Z, M44 = 1 };
        }
        public static Matrix4 CreateFromQuaternion(Quaternion q)
        {
            float xx = q.X * q.X, yy = q.Y * q.Y, zz = q.Z * q.Z;
            float xy = q.X * q.Y, xz = q.X * q.Z, yz = q.Y * q.Z, xw = q.X * q.W, yw = q.Y * q.W, zw = q.Z * q.W;
            return new Matrix4
            {
                M11 = 1 - 2 * (yy + zz), M12 = 2 * (xy + zw), M13 = 2 * (xz - yw),
                M21 = 2 * (xy - zw), M22 = 1 - 2 * (xx + zz), M23 = 2 * (yz + xw),
                M31 = 2 * (xz + yw), M32 = 2 * (yz - xw), M33 = 1 - 2 * (xx + yy),
                M44 = 1
            };
        }
        public static Matrix4 operator *(Matrix4 a, Matrix4 b)
        {
            float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return new Matrix4
            {
                M11 = r[0], M12 = r[1], M13 = r[2], M14 = r[3], M21 = r[4], M22 = r[5], M23 = r[6], M24 = r[7],
                M31 = r[8], M32 = r[9], M33 = r[10], M34 = r[11], M41 = r[12], M42 = r[13], M43 = r[14], M44 = r[15]
            };
        }
        private float[] ToArray()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }
    }

    public static class Utils
    {
        /// <summary>UTF-8 bytes of the text followed by a terminating zero, as assets are sent.</summary>
        public static byte[] StringToBytes(string str)
        {
            if (string.IsNullOrEmpty(str)) return new byte[0];
            if (!str.EndsWith("\0")) str += "\0";
            return Encoding.UTF8.GetBytes(str);
        }
    }
}
