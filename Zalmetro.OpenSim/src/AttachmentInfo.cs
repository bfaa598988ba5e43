using OpenMetaverse;

namespace Zalmetro.OpenSim
{
    /// <summary>
    /// What a bot knows of one attachment: the inventory item, the prim that shows it and where it sits.
    /// </summary>
    public class AttachmentInfo
    {
        public Primitive Prim { get; set; }
        public InventoryItem Item { get; set; }
        public UUID InventoryID { get; set; }
        public UUID PrimID { get; set; }
        public bool MarkedAttached { get; set; }
        public AttachmentPoint Point { get; set; }
        public string PrimName { get; set; }
    }
}
