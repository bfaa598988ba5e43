/*
 * Makes SmartApproach concrete: raise the target to one above known terrain, refuse targets
 * outside the agent's current parcel, then walk there through the base class's synchronized
 * approach.
 */
using System;
using OpenMetaverse;
using SLog;

namespace Zalmetro.OpenSim.Navigation
{
    public class NavigationSimple : NavigationBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public NavigationSimple(OsBot bot) : base(bot)
        {
            
        }
        public override bool SmartApproach(Vector3 inPos, float inDistance )
        {
            try
            {
                float pointHeight = HeightAtPoint(Convert.ToInt32(inPos.X), Convert.ToInt32(inPos.Y));
                if (pointHeight > 0)
                {
                    inPos.Z = pointHeight + 1;
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Error! encountered while trying to perform SmartApproach");
                Log.Debug(ex.ToString());
            }

            // A false here means no movement request is sent at all.
            if (!IsInsideParcel(inPos))
            {
                return false;
            }

            return ApproachSynchronized(inPos, inDistance);
        }
    }
}
