// Stands in for OpenMetaverse's event argument classes that 010 handles.
using System;
using OpenMetaverse.Assets;

namespace OpenMetaverse
{
    /// <summary>
    /// Only two of OpenMetaverse's message fields are kept; the sender name, dialog, session and
    /// the rest are absent.
    /// </summary>
    public struct InstantMessage
    {
        public UUID FromAgentID;
        public string Message;
    }

    public class LoginProgressEventArgs : EventArgs
    {
        public LoginStatus Status { get; private set; }
        public LoginProgressEventArgs(LoginStatus status) { Status = status; }
    }

    public class DisconnectedEventArgs : EventArgs
    {
        public NetworkManager.DisconnectType Reason { get; private set; }
        public string Message { get; private set; }
        public DisconnectedEventArgs(NetworkManager.DisconnectType reason, string message) { Reason = reason; Message = message; }
    }

    public class TeleportEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public TeleportStatus Status { get; private set; }
        public TeleportEventArgs(string message, TeleportStatus status) { Message = message; Status = status; }
    }

    public class ChatEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public string Message { get; private set; }
        public UUID SourceID { get; private set; }
        public ChatEventArgs(Simulator sim, string message, UUID sourceID)
        {
            Simulator = sim; Message = message; SourceID = sourceID;
        }
    }

    public class InstantMessageEventArgs : EventArgs
    {
        public InstantMessage IM { get; private set; }
        public Simulator Simulator { get; private set; }
        public InstantMessageEventArgs(InstantMessage im, Simulator sim) { IM = im; Simulator = sim; }
    }

    public class ScriptQuestionEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public UUID TaskID { get; private set; }
        public UUID ItemID { get; private set; }
        public string ObjectName { get; private set; }
        public string ObjectOwnerName { get; private set; }
        public ScriptPermission Questions { get; private set; }
        public ScriptQuestionEventArgs(Simulator sim, UUID taskID, UUID itemID, string objectName, string ownerName, ScriptPermission questions)
        {
            Simulator = sim; TaskID = taskID; ItemID = itemID; ObjectName = objectName; ObjectOwnerName = ownerName; Questions = questions;
        }
    }

    /// <summary>
    /// No constructor sets Aggressor or Victim, so they keep their default values; OpenMetaverse's
    /// constructor takes both, along with the collision type, magnitude and time.
    /// </summary>
    public class MeanCollisionEventArgs : EventArgs
    {
        public UUID Aggressor { get; private set; }
        public UUID Victim { get; private set; }
    }

    public class PrimEventArgs : EventArgs
    {
        public bool IsNew { get; private set; }
        public Primitive Prim { get; private set; }
        public PrimEventArgs(Primitive prim, bool isNew)
        {
            Prim = prim; IsNew = isNew;
        }
    }

    public class TerseObjectUpdateEventArgs : EventArgs
    {
        public Primitive Prim { get; private set; }
        public ObjectMovementUpdate Update { get; private set; }
        public TerseObjectUpdateEventArgs(Primitive prim, ObjectMovementUpdate update) { Prim = prim; Update = update; }
    }

    /// <summary>
    /// Empty here; OpenMetaverse's version carries the simulator and the local id of the removed
    /// object.
    /// </summary>
    public class KillObjectEventArgs : EventArgs
    {
    }

    public class ObjectPropertiesEventArgs : EventArgs
    {
        public ObjectProperties Properties { get; private set; }
        public ObjectPropertiesEventArgs(ObjectProperties props) { Properties = props; }
    }

    public class FolderUpdatedEventArgs : EventArgs
    {
        public UUID FolderID { get; private set; }
        public FolderUpdatedEventArgs(UUID folderID) { FolderID = folderID; }
    }

    /// <summary>
    /// Empty here; OpenMetaverse's version reports whether the appearance was set.
    /// </summary>
    public class AppearanceSetEventArgs : EventArgs
    {
    }

    public class LandPatchReceivedEventArgs : EventArgs
    {
        public int X { get; private set; }
        public int Y { get; private set; }
        public int PatchSize { get; private set; }
        public float[] HeightMap { get; private set; }
        public LandPatchReceivedEventArgs(int x, int y, int patchSize, float[] heightMap)
        {
            X = x; Y = y; PatchSize = patchSize; HeightMap = heightMap;
        }
    }

    public delegate void ItemCopiedCallback(InventoryBase item);
    public delegate void ItemCreatedCallback(bool success, InventoryItem item);
}

namespace OpenMetaverse.Packets
{
    /// <summary>010 imports this namespace; nothing from it is called.</summary>
    internal static class PacketsNamespace { }
}

namespace OpenMetaverse.Imaging
{
    /// <summary>010 imports this namespace; nothing from it is called.</summary>
    internal static class ImagingNamespace { }
}

namespace OpenMetaverse.Rendering
{
    /// <summary>010 imports this namespace; nothing from it is called.</summary>
    internal static class RenderingNamespace { }
}
