using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OpenMetaverse;
using OpenMetaverse.Imaging;

using SLog;

namespace Zalmetro.OpenSim.Navigation
{
    /// <summary>
    /// NavigationMemory 
    /// maintains all the obstacles in a simulator and keeps them updated.
    /// </summary>
    public class NavigationMemory
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Maintains the bitmap for bots internal memory
        /// </summary>
        private Bitmap m_obstaclesMap;
        /// <summary>
        /// Is handy for modifying the bitmap
        /// </summary>
        private Graphics m_graphicsMap;
        /// <summary>
        /// Bottom left position of the navigation memory
        /// Refered to origin coordinates
        /// </summary>
        public Point min = new Point(0, 0);
        /// <summary>
        /// Top right position of the navigation memory
        /// </summary>
        public Point max = new Point(kMemoryUpperBound, kMemoryUpperBound);
        /// <summary>
        /// Maintains a table of all the obstacles, used to generate the memory bitmap
        /// </summary>
        public List<NavigationMemoryItem> MemoryItems { get; private set; }

        /// <summary>
        /// The bitmap is fixed at 1024 pixels a side, so map points must stay within 1023 of min.
        /// </summary>
        public const int kMemoryUpperBound = 1024;
        /// <summary>
        /// Cached grid built by GetObstacles. Null means it is stale and is rebuilt from the bitmap
        /// on the next GetObstacles call.
        /// </summary>
        private Byte[,] mObstacles = null;

        /// <summary>
        /// Bitmap of memory used for Navigation
        /// </summary>
        public Bitmap MemoryBitmap
        {
            get { return m_obstaclesMap; }
        }

        public bool IsInitialized { get; set; }

        public NavigationMemory()
        {
            // A new Bitmap is 32bpp ARGB with every pixel fully transparent, so undrawn pixels
            // have alpha 0 and read as free in GetObstacles.
            m_obstaclesMap = new Bitmap(kMemoryUpperBound, kMemoryUpperBound);
            MemoryItems = new List<NavigationMemoryItem>();
            ResetObstacles();
        }

        public void ResetObstacles()
        {
            // Shares a lock with AddObstacle and RemoveObstacle so the Graphics is not swapped
            // while they draw.
            lock (m_obstaclesMap)
            {
                // A new Graphics does not clear the bitmap, so earlier drawings stay.
                m_graphicsMap = Graphics.FromImage(m_obstaclesMap);
                // SourceCopy writes drawn pixels as given instead of blending, so black shapes get
                // alpha exactly 255.
                m_graphicsMap.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            }
        }

        public void SetParcel(Parcel inParcel)
        {
            Vector2 minCoordinate = new Vector2(inParcel.AABBMin.X, inParcel.AABBMin.Y);
            Vector2 maxCoordinate = new Vector2(inParcel.AABBMax.X, inParcel.AABBMax.Y);
            // min must be set before DrawParcelBoundry, which draws at max - min.
            ResetObstacles();
            SetMinCoordinate(minCoordinate);
            SetMaxCoordinate(maxCoordinate);            
            DrawParcelBoundry();
            // Drops the cached grid so the next GetObstacles has the new bounds and boundary.
            mObstacles = null;
        }

        /// <summary>
        /// Set max position of the internal map memory
        /// </summary>
        /// <param name="inMaxCoordinate">3d map space</param>
        private void SetMaxCoordinate(Vector2 inMaxCoordinate)
        {
            // Truncates toward zero, e.g. 63.9 becomes 63.
            max = new Point((int)inMaxCoordinate.X, (int)inMaxCoordinate.Y);
            Log.Debug("Max Coordinate = " + inMaxCoordinate);
        }

        /// <summary>
        /// Set min position of the internal map memory
        /// </summary>
        /// <param name="inMinCoordinate">3d map space</param>
        private void SetMinCoordinate(Vector2 inMinCoordinate)
        {
            min = new Point((int)inMinCoordinate.X, (int)inMinCoordinate.Y);
            Log.Debug("Min Coordinate = " + inMinCoordinate);
        }

        /// <summary>
        /// Convert 3d map position to internal map memory position
        /// </summary>
        /// <param name="inPos">3d map space</param>
        /// <returns>2d internal bitmap space</returns>
        public Point Pos2Point(Vector3 inPos)
        {
            // Example: min (64, 32) and pos (70.9, 40.2) give pixel (6, 8).
            int pX = (int)inPos.X - min.X;
            int pY = (int)inPos.Y - min.Y;
            return new Point(pX, pY);
        }

        /// <summary>
        /// Convert internal map position to 3d map position
        /// </summary>
        /// <param name="inPos">2d internal bitmap space</param>
        /// <returns>3d map space</returns>
        public Vector3 Point2Pos(Point inPos)
        {
            // Returns the integer corner of the cell with Z = 0, so fractions lost in Pos2Point
            // are not recovered.
            float x = inPos.X + min.X;
            float y = inPos.Y + min.Y;
            return new Vector3(x, y, 0);
        }

        /// <summary>
        /// Adds prim obstacle into internal map memory
        /// </summary>
        /// <param name="prim">Selected primitive</param>
        /// <param name="parent">Selected parent</param>
        public void AddObstacle(Primitive prim, Primitive parent, Zalmetro.OpenSim.Utils.PrimBounds inBounds)
        {
            lock (m_obstaclesMap)
            {
                try
                {
                    // Drops the cached grid so the next GetObstacles includes this polygon.
                    mObstacles = null;
                    MemoryItems.Add(new NavigationMemoryItem { PrimID = prim.ID.ToString(),
                        ParentID = parent == null ? null : parent.ID.ToString(), Bounds = inBounds});
                    
                    System.Drawing.Point[] points = new System.Drawing.Point[inBounds.Bounds2D.Length];

                    // Map points are relative to min, as in Pos2Point.
                    for (int i = 0; i < inBounds.Bounds2D.Length; i++)
                    {
                        points[i] = new System.Drawing.Point((int)inBounds.Bounds2D[i].X - min.X, (int)inBounds.Bounds2D[i].Y - min.Y);
                    }

                    // Filling after the outline makes the polygon's edge and interior both opaque.
                    m_graphicsMap.DrawPolygon(Pens.Black, points);
                    m_graphicsMap.FillPolygon(Brushes.Black, points);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws the parcel edges at pixel rows and columns 0 and max - min. For min (0, 0) and max
        /// (64, 64), the lines fall at 0 and 64, and the vertical lines also set the corner (64,
        /// 64).
        /// </summary>
        protected void DrawParcelBoundry()
        {
            Point extent = new Point(max.X - min.X, max.Y - min.Y);
            Point origin = new Point(0, 0);

            for (int i = origin.X; i < extent.X; i++)
            {
                m_obstaclesMap.SetPixel(i, extent.Y, Color.Black);
            }

            for (int i = origin.X; i < extent.X; i++)
            {
                m_obstaclesMap.SetPixel(i, 0, Color.Black);
            }

            for (int i = origin.Y; i <= extent.Y; i++)
            {
                m_obstaclesMap.SetPixel(extent.X, i, Color.Black);
            }

            for (int i = origin.Y; i <= extent.Y; i++)
            {
                m_obstaclesMap.SetPixel(0, i, Color.Black);
            }
        }

        /// <summary>
        /// Deletes the object from the internal map memory
        /// </summary>
        /// <param name="inBounds">bounds of the selected primitive</param>
        public void RemoveObstacle(Zalmetro.OpenSim.Utils.PrimBounds inBounds)
        {
            Point maxCorner = Pos2Point(inBounds.GetBoundsMax());
            Point minCorner = Pos2Point(inBounds.GetBoundsMin());

            // Ordering the corners keeps the loops running when rotation makes the min corner come
            // out larger than the max corner. Keeping them inside the bitmap clears the part that
            // AddObstacle drew when the bounds reach past it.
            int minX = Math.Max(Math.Min(minCorner.X, maxCorner.X), 0);
            int maxX = Math.Min(Math.Max(minCorner.X, maxCorner.X), kMemoryUpperBound - 1);
            int minY = Math.Max(Math.Min(minCorner.Y, maxCorner.Y), 0);
            int maxY = Math.Min(Math.Max(minCorner.Y, maxCorner.Y), kMemoryUpperBound - 1);

            lock (m_obstaclesMap)
            {
                try
                {
                    MemoryItems.RemoveAll(item => item.Bounds == inBounds);
                    for (int i = minX; i <= maxX; i++) {
                        for (int j = minY; j <= maxY; j++) {
                            // A transparent pixel reads as free in GetObstacles.
                            m_obstaclesMap.SetPixel(i, j, Color.Transparent);
                        }
                    }
                }
                catch
                {
                }
                // Drops the cached grid so the next GetObstacles is rebuilt without this obstacle.
                mObstacles = null;
            }
        }

        /// <summary>
        /// Cells come out as 1 where the pixel is not fully opaque (free) and 0 where something was
        /// drawn. Only [0, max.X) x [0, max.Y) is scanned, and the cells beyond it stay 0.
        /// </summary>
        public Byte[,] GetObstacles()
        {
            if (mObstacles == null)
            {
                // Built aside and published whole: another bot's walk reads it at the same time.
                var obstacles = new Byte[m_obstaclesMap.Width, m_obstaclesMap.Height];
                for (int i = 0; i < max.X; i++)
                {
                    for (int j = 0; j < max.Y; j++)
                    {
                        if (m_obstaclesMap.GetPixel(i, j).A != 255)
                        {
                            obstacles[i, j] = 1;
                        }
                        else
                        {
                            obstacles[i, j] = 0;
                        }
                    }
                }
                mObstacles = obstacles;
            }
            return mObstacles;
        }
    }


}
