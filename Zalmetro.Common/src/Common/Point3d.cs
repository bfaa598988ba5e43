using System;

namespace Zalmetro.Common
{
    /// <summary>
    /// A point in the virtual world; a class so that callers can leave it null, serializable for
    /// XmlSerializer and .NET Remoting.
    /// </summary>
    [Serializable]
    public class Point3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3d() { }

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
