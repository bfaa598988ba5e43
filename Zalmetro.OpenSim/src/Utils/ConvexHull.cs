using System;
using System.Drawing;
using System.Linq;

namespace Zalmetro.OpenSim.Utils
{
    /// <summary>
    /// Builds the hull by splitting points by which side of the line from the first to the last
    /// sorted point they fall on, then trimming each side chain.
    /// </summary>
    class ConvexHull
    {        /// <summary>
        /// graham's scan to create a convex hull
        /// </summary>
        /// <param name="pts">input points</param>
        /// <returns>convex hull from input points</returns>
        public static PointF[] CreateConvexHull(Point[] pts)
        {
            // pts must hold at least one point, or pts[n - 1] throws. The caller's array is sorted
            // in place.
            var n = pts.Length;
            Polysort.Quicksort(pts);
            Point bottom = pts[0];
            Point top = pts[n - 1];

            CDLL<Point> clock = new CDLL<Point>(bottom);
            CDLL<Point> ccwclock = new CDLL<Point>(bottom);
            for (int i = 0; i < n; i++)
            {
                // Points exactly on the bottom-top line, including bottom and top themselves, join
                // neither chain. Bottom already seeds both chains and top is tied in below.
                double a = Point.Area2(bottom, top, pts[i]);
                if (a > 0.0)
                {
                    ccwclock = ccwclock.Append(new CDLL<Point>(pts[i]));
                }
                else if (a < 0.0)
                {
                    clock = clock.Prepend(new CDLL<Point>(pts[i]));
                }
            }

            //tie top in
            clock = clock.Prepend(new CDLL<Point>(top));
            ccwclock = ccwclock.Append(new CDLL<Point>(top)).Next;

            Eliminate(clock);
            Eliminate(ccwclock);

            //get rid of duplicates that are at ends
            if (clock.Prev.val.Equals(ccwclock.val))
            {
                clock.Prev.Delete();
            }
            if (ccwclock.Prev.val.Equals(clock.val))
            {
                ccwclock.Prev.Delete();
            }

            Point[] hull = new Point[clock.Size() + ccwclock.Size()];
            clock.CopyInto(hull, 0);
            ccwclock.CopyInto(hull, clock.Size());
            PointF[] ret = new PointF[hull.Length];
            for (int i = 0; i < hull.Length; i++)
            {
                ret[i] = new PointF((float)hull[i].X, (float)hull[i].Y);
            }
            return ret;
        }

        /// <summary>
        /// eliminates points from a points polygon that are not part of their convex hull
        /// </summary>
        /// <param name="start">incoming point list</param>
        private static void Eliminate(CDLL<Point> start)
        {
            CDLL<Point> a = start;
            CDLL<Point> b = start.Prev;

            //catch the start
            bool inFlag = false;

            // inFlag is set once a reaches the node before start, so the loop cannot end on its
            // first pass before the whole ring has been checked.
            while (a.Next != start || !inFlag)
            {
                // catch the start
                if (a.Next == b)
                {
                    inFlag = true;
                }

                // Below zero is a clockwise turn (see Point.Area2).
                double area2 = Point.Area2(a.val, a.Next.val, a.Next.Next.val);

                // Only strict turns of one sign keep the middle point. Collinear points are
                // removed, and a steps back so the earlier triple is checked again.
                if (area2 < 0.0)
                {
                    a = a.Next;
                }
                else
                {
                    a.Next.Delete();
                    a = a.Prev;
                }
            }
        }
    }
}
