// Stands in for OpenMetaverse's event argument classes that 010 handles.
using System;
using OpenMetaverse.Assets;

namespace OpenMetaverse
{
    public struct InstantMessage
    {
        public UUID FromAgentID, ToAgentID;
        public string FromAgentName, Message;
    }

    public class LoginProgressEventArgs : EventArgs
    {
        public LoginStatus Status { get; private set; }
        public string Message { get; private set; }
        public LoginProgressEventArgs(LoginStatus status, string message) { Status = status; Message = message; }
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
        public ChatType Type { get; private set; }
        public string FromName { get; private set; }
        public UUID SourceID { get; private set; }
        public Vector3 Position { get; private set; }
        public ChatEventArgs(Simulator sim, string message, ChatType type, string fromName, UUID sourceID, Vector3 position)
        {
            Simulator = sim; Message = message; Type = type; FromName = fromName; SourceID = sourceID; Position = position;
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

    public class MeanCollisionEventArgs : EventArgs
    {
        public MeanCollisionType Type { get; private set; }
        public UUID Aggressor { get; private set; }
        public UUID Victim { get; private set; }
        public float Magnitude { get; private set; }
        public MeanCollisionEventArgs(MeanCollisionType type, UUID aggressor, UUID victim, float magnitude)
        {
            Type = type; Aggressor = aggressor; Victim = victim; Magnitude = magnitude;
        }
    }

    public class PrimEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public bool IsNew { get; private set; }
        public bool IsAttachment { get; private set; }
        public Primitive Prim { get; private set; }
        public PrimEventArgs(Simulator sim, Primitive prim, bool isNew, bool isAttachment)
        {
            Simulator = sim; Prim = prim; IsNew = isNew; IsAttachment = isAttachment;
        }
    }

    public class TerseObjectUpdateEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public Primitive Prim { get; private set; }
        public ObjectMovementUpdate Update { get; private set; }
        public TerseObjectUpdateEventArgs(Simulator sim, Primitive prim, ObjectMovementUpdate update) { Simulator = sim; Prim = prim; Update = update; }
    }

    public class KillObjectEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public uint ObjectLocalID { get; private set; }
        public KillObjectEventArgs(Simulator sim, uint localID) { Simulator = sim; ObjectLocalID = localID; }
    }

    public class ObjectPropertiesEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public ObjectProperties Properties { get; private set; }
        public ObjectPropertiesEventArgs(Simulator sim, ObjectProperties props) { Simulator = sim; Properties = props; }
    }

    public class FolderUpdatedEventArgs : EventArgs
    {
        public UUID FolderID { get; private set; }
        public bool Success { get; private set; }
        public FolderUpdatedEventArgs(UUID folderID, bool success) { FolderID = folderID; Success = success; }
    }

    public class AppearanceSetEventArgs : EventArgs
    {
        public bool Success { get; private set; }
        public AppearanceSetEventArgs(bool success) { Success = success; }
    }

    public class LandPatchReceivedEventArgs : EventArgs
    {
        public Simulator Simulator { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public int PatchSize { get; private set; }
        public float[] HeightMap { get; private set; }
        public LandPatchReceivedEventArgs(Simulator sim, int x, int y, int patchSize, float[] heightMap)
        {
            Simulator = sim; X = x; Y = y; PatchSize = patchSize; HeightMap = heightMap;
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
