// Stands in for OpenMetaverse's enums and built-in animation ids that 010 calls (enum names/order are stored in XML: keep them).
using System;

namespace OpenMetaverse
{
    public enum ChatType : byte { Whisper = 0, Normal = 1, Shout = 2 }
    public enum LoginStatus { Failed = -1, None = 0, ConnectingToLogin, ReadingResponse, ConnectingToSim, Redirecting, Success }
    public enum TeleportStatus { None, Start, Progress, Failed, Finished, Cancelled }
    [Flags] public enum AgentFlags : byte { None = 0 }
    [Flags] public enum AgentState : byte { None = 0 }
    public enum InventorySortOrder { ByName = 0, ByDate = 1 }
    public enum InventoryType : sbyte { Unknown = -1, Texture = 0, Object = 6, Notecard = 7, Category = 8, Wearable = 18 }
    [Flags] public enum PermissionMask : uint { None = 0, Transfer = 1 << 13, Modify = 1 << 14, Copy = 1 << 15, Move = 1 << 19, All = 0x7FFFFFFF }
    [Flags] public enum PrimFlags : uint { None = 0, Physics = 0x1, Phantom = 0x400 }
    public enum LookAtType : byte { None, Idle, AutoListen, FreeLook, Respond, Hover, Conversation, Select, Focus, Mouselook, Clear }
    public enum MeanCollisionType : byte { None, Bump, LLPushObject, SelectedObjectCollide, ScriptedObjectCollide, PhysicalObjectCollide }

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

    public enum AssetType : sbyte
    {
        Unknown = -1, Texture = 0, Sound = 1, CallingCard = 2, Landmark = 3, Clothing = 5, Object = 6, Notecard = 7,
        Folder = 8, RootFolder = 9, LSLText = 10, LSLBytecode = 11, TextureTGA = 12, Bodypart = 13, TrashFolder = 14,
        SnapshotFolder = 15, LostAndFoundFolder = 16, SoundWAV = 17, ImageTGA = 18, ImageJPEG = 19, Animation = 20,
        Gesture = 21, Simstate = 22
    }

    /// <summary>Texture slots of a wearable asset (only their numbers are written into asset text).</summary>
    public enum AvatarTextureIndex : sbyte
    {
        Unknown = -1, HeadBodypaint = 0, UpperShirt, LowerPants, EyesIris, Hair, UpperBodypaint, LowerBodypaint,
        LowerShoes, HeadBaked, UpperBaked, LowerBaked, EyesBaked, LowerSocks, UpperJacket, LowerJacket, UpperGloves,
        UpperUndershirt, LowerUnderpants, Skirt, SkirtBaked, HairBaked
    }

    /// <summary>Built-in animations; each id is derived from its name in this stand-in.</summary>
    public static class Animations
    {
        public static readonly UUID AWAY = UUID.FromName("anim:away");
        public static readonly UUID BACKFLIP = UUID.FromName("anim:backflip");
        public static readonly UUID BELLY_LAUGH = UUID.FromName("anim:express_laugh");
        public static readonly UUID BLOW_KISS = UUID.FromName("anim:blowkiss");
        public static readonly UUID BOW = UUID.FromName("anim:bow");
        public static readonly UUID CLAP = UUID.FromName("anim:clap");
        public static readonly UUID DANCE1 = UUID.FromName("anim:dance1");
        public static readonly UUID EXPRESS_SURPRISE = UUID.FromName("anim:express_surprise");
        public static readonly UUID FALLDOWN = UUID.FromName("anim:falldown");
        public static readonly UUID HELLO = UUID.FromName("anim:hello");
        public static readonly UUID RUN = UUID.FromName("anim:run");
        public static readonly UUID SALUTE = UUID.FromName("anim:salute");
        public static readonly UUID SHRUG = UUID.FromName("anim:shrug");
        public static readonly UUID SLEEP = UUID.FromName("anim:sleep");
        public static readonly UUID STRETCH = UUID.FromName("anim:stretch");
        public static readonly UUID TALK = UUID.FromName("anim:talk");
    }
}
