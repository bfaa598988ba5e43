/*
 * Describes an area of the environment by its boundary points and derives a bounding rectangle and
 * a centre point from them. Id is the key shared with a world object.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Zalmetro.Common;

namespace Zalmetro
{
    public class EnvironmentObject
    {
        [XmlArray("Boundaries")]
        public List<Point3d> Boundaries { get; set; }

        private Point3d _position = null;
        [XmlIgnore]
        public Point3d Position
        {
            // Computed from Frame on first read and then cached, so later changes to Boundaries do
            // not move it; a Frame at (1,2) sized 4 by 6 gives (3,5,0).
            get
            {
                if (this._position == null)
                {
                    var frame = this.Frame;
                    this._position = new Point3d(frame.Left + (frame.Width / 2),
                                                 frame.Top + (frame.Height / 2), 0);
                }
                return this._position;
            }
        }

        [XmlIgnore]
        public RectangleF Frame
        {
            get
            {
                // These start as sentinel extremes. With no boundary points they stay untouched,
                // so the result is not a zero-size rectangle. For points (1,2), (5,4) and (3,8)
                // the loop yields x 1..5 and y 2..8, which is a rectangle at (1,2) of size 4 by 6.
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double minY = double.MaxValue;
                double maxY = double.MinValue;

                foreach (var pos in this.Boundaries)
                {
                    if (minX > pos.X)
                    {
                        minX = pos.X;
                    }
                    if (minY > pos.Y)
                    {
                        minY = pos.Y;
                    }
                    if (maxX < pos.X)
                    {
                        maxX = pos.X;
                    }
                    if (maxY < pos.Y)
                    {
                        maxY = pos.Y;
                    }
                }

                return new RectangleF(new PointF((float)minX, (float)minY), new SizeF((float)(maxX - minX), (float)(maxY - minY)));
            }
        }

        [XmlElement]
        public string Id { get; set; }

        public EnvironmentObject()
        {
            this.Boundaries = new List<Zalmetro.Common.Point3d>();
        }
    }
}
