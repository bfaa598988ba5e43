/*
 * Carries the facts of one detection as a read-only record: the detected primitive, its parent,
 * its bounds and whether it was a collision.
 */
using OpenMetaverse;
using OpenMetaverse.Packets;
using Zalmetro.OpenSim.Utils;
using SLog;

using Zalmetro.OpenSim;

namespace Zalmetro.OpenSim
{
	public class ObjectDetectedArgs
    {
        public ObjectDetectedArgs(Primitive obj, Primitive objParent, PrimBounds bounds, bool isCollision)
        {
            this.ObjectDetected = obj;
            this.ObjectDetectedParent = objParent;
            this.ObjectBounds = bounds;
            this.IsCollision = isCollision;
        }

        /// <summary>
        /// Setters are private, so the constructor is the only place these values are assigned.
        /// </summary>
        public Primitive ObjectDetected { get; private set; }
        public Primitive ObjectDetectedParent { get; private set; }
        public PrimBounds ObjectBounds { get; private set; }
        public bool IsCollision { get; private set; }
    }
}
