// Stands in for OpenMetaverse's enums and built-in animation ids that 010 calls (WearableType and AttachmentPoint names/order are read from and listed into XML: keep them).
using System;

namespace OpenMetaverse
{
    public enum ChatType : byte { Whisper = 0, Normal = 1, Shout = 2 }
    /// <summary>
    /// Failed is 0 and Success is 1 here; in OpenMetaverse Failed is -1, Success comes last, and
    /// other progress states lie between.
    /// </summary>
    public enum LoginStatus { Failed, Success }
    /// <summary>
    /// Numbered from 0 here; OpenMetaverse starts with None = 0 and adds Progress and Cancelled, so
    /// Start, Failed and Finished have other values there.
    /// </summary>
    public enum TeleportStatus { Start, Failed, Finished }
    [Flags] public enum AgentFlags : byte { None = 0 }
    [Flags] public enum AgentState : byte { None = 0 }
    public enum InventorySortOrder { ByName = 0, ByDate = 1 }
    public enum InventoryType : sbyte { Object, Wearable }
    [Flags] public enum PermissionMask : uint { All = 0x7FFFFFFF }
    [Flags] public enum PrimFlags : uint { None = 0, Phantom = 0x400 }
    public enum LookAtType : byte { Focus }

    [Flags]
    public enum ScriptPermission
    {
        None = 0, Debit = 1 << 1, TakeControls = 1 << 2, RemapControls = 1 << 3, TriggerAnimation = 1 << 4,
        Attach = 1 << 5, ReleaseOwnership = 1 << 6, ChangeLinks = 1 << 7, ChangeJoints = 1 << 8,
        ChangePermissions = 1 << 9, TrackCamera = 1 << 10, ControlCamera = 1 << 11
    }

    public enum AttachmentPoint : byte
    {
        Default = 0, Chest, Skull, LeftShoulder, RightShoulder, LeftHand, RightHand, LeftFoot, RightFoot, Spine,
        Pelvis, Mouth, Chin, LeftEar, RightEar, LeftEyeball, RightEyeball, Nose, RightUpperArm, RightForearm,
        LeftUpperArm, LeftForearm, RightHip, RightUpperLeg, RightLowerLeg, LeftHip, LeftUpperLeg, LeftLowerLeg,
        Stomach, LeftPec, RightPec, HUDCenter2, HUDTopRight, HUDTop, HUDTopLeft, HUDCenter, HUDBottomLeft,
        HUDBottom, HUDBottomRight, Neck, Root
    }

    public enum WearableType : byte
    {
        Shape = 0, Skin, Hair, Eyes, Shirt, Pants, Shoes, Socks, Jacket, Gloves, Undershirt, Underpants, Skirt,
        Alpha, Tattoo, Physics, Invalid = 255
    }

    /// <summary>
    /// These numbers differ from OpenMetaverse, where Clothing is 5, Object is 6 and Bodypart is
    /// 13.
    /// </summary>
    public enum AssetType : sbyte { Clothing, Object, Bodypart }

    /// <summary>Texture slots of a wearable asset (only their numbers are written into asset text).</summary>
    public enum AvatarTextureIndex : sbyte { }

    /// <summary>Built-in animations; each id is derived from its name in this stand-in.</summary>
    public static class Animations
    {
        public static readonly UUID AWAY = UUID.FromName("anim:AWAY");
        public static readonly UUID BACKFLIP = UUID.FromName("anim:BACKFLIP");
        public static readonly UUID BELLY_LAUGH = UUID.FromName("anim:BELLY_LAUGH");
        public static readonly UUID BLOW_KISS = UUID.FromName("anim:BLOW_KISS");
        public static readonly UUID BOW = UUID.FromName("anim:BOW");
        public static readonly UUID CLAP = UUID.FromName("anim:CLAP");
        public static readonly UUID DANCE1 = UUID.FromName("anim:DANCE1");
        public static readonly UUID EXPRESS_SURPRISE = UUID.FromName("anim:EXPRESS_SURPRISE");
        public static readonly UUID FALLDOWN = UUID.FromName("anim:FALLDOWN");
        public static readonly UUID HELLO = UUID.FromName("anim:HELLO");
        public static readonly UUID RUN = UUID.FromName("anim:RUN");
        public static readonly UUID SALUTE = UUID.FromName("anim:SALUTE");
        public static readonly UUID SHRUG = UUID.FromName("anim:SHRUG");
        public static readonly UUID SLEEP = UUID.FromName("anim:SLEEP");
        public static readonly UUID STRETCH = UUID.FromName("anim:STRETCH");
        public static readonly UUID TALK = UUID.FromName("anim:TALK");
    }
}
