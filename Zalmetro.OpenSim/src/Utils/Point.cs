namespace Zalmetro.OpenSim.Utils
{
    /// <summary>
    /// A point of the plane for the convex hull, ordered by X, then Y.
    /// </summary>
    public class Point : Ordered<Point>
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override bool Less(Ordered<Point> that)
        {
            Point p = (Point)that;
            return X < p.X || (X == p.X && Y < p.Y);
        }

        /// <summary>
        /// Twice the signed area of the triangle p0, p1, p2: positive when they turn counter-clockwise.
        /// </summary>
        public static double Area2(Point p0, Point p1, Point p2)
        {
            return p0.X * (p1.Y - p2.Y) + p1.X * (p2.Y - p0.Y) + p2.X * (p0.Y - p1.Y);
        }

        public override bool Equals(object obj)
        {
            Point p = obj as Point;
            return p != null && X == p.X && Y == p.Y;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }
    }
}
