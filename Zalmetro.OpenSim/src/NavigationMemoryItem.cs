/*
 * One obstacle record for the navigation memory: the prim's ID, its parent's ID or null, and its
 * bounds.
 */
using OpenMetaverse;
using System;
using Zalmetro.OpenSim.Utils;

namespace Zalmetro.OpenSim
{
    public class NavigationMemoryItem : MarshalByRefObject
    {
        public NavigationMemoryItem()
        {
        }

        public string PrimID {set; get;}

        public string ParentID { set; get; }

        public PrimBounds Bounds { set; get; }
    }
}
