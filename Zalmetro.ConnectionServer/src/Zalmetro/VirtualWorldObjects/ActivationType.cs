using Zalmetro.Common;

namespace Zalmetro.VirtualWorldObjects
{
    /// <summary>
    /// Nothing is the default value; the attach members come after the reaction kinds.
    /// </summary>
    public enum ActivationType
    {
        Nothing,      // Does not react to activation
        Touch,        // Reacts to being touched
        Click,        // Reacts to mouse-click
        Approach,     // Reacts when the avatar comes within range

        /// <summary>
        /// Each attach value names the body spot used.
        /// </summary>
        AttachHead,   // When activated, agent puts on head
        AttachRightHand,
        AttachLeftHand,
        AttachBack,
        AttachChest,
        AttachLeftFoot,
        AttachRightFoot
    }
}
