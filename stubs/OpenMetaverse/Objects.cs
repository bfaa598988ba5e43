// Stands in for OpenMetaverse's scene objects (Primitive, Avatar, Parcel, Simulator and their data) as 010 reads them.
using System;
using System.Collections.Generic;

namespace OpenMetaverse
{
    /// <summary>
    /// A Simulator here is built from a simulated region, unlike OpenMetaverse, where a Simulator's
    /// dictionaries are filled from the region's network updates. Each Simulator gets the region's
    /// own avatar dictionary object, so every Simulator of one region sees the same avatars. The
    /// parcels are copied into a new dictionary for each Simulator. Primitives start in an empty
    /// dictionary of their own.
    /// </summary>
    public struct NameValue
    {
        public string Name;
        public object Value;
        public NameValue(string name, object value) { Name = name; Value = value; }
        public override string ToString() { return Name + " " + Value; }
    }

    public struct ConstructionData
    {
        public float PathShearX, PathShearY;
        public AttachmentPoint AttachmentPoint;
    }

    public class ObjectProperties
    {
        public UUID ObjectID, ItemID;
        public string Name;
    }

    public class Primitive
    {
        public UUID ID;
        public uint LocalID, ParentID;
        public Vector3 Position, Scale, Velocity, Acceleration, AngularVelocity;
        public Quaternion Rotation = Quaternion.Identity;
        public PrimFlags Flags;
        public NameValue[] NameValues;
        public ConstructionData PrimData;
        public ObjectProperties Properties;
        public override string ToString() { return (Properties != null ? Properties.Name : "prim") + " " + LocalID; }
    }

    public class Avatar : Primitive
    {
        public string FirstName, LastName;
        public string Name { get { return FirstName + " " + LastName; } }
        public override string ToString() { return Name; }
    }

    public class Parcel
    {
        public int LocalID, Area;
        public Vector3 AABBMin, AABBMax;
        public Parcel(int localID) { LocalID = localID; }
    }

    public class ObjectMovementUpdate
    {
        public uint LocalID;
        public bool Avatar;
        public Vector3 Position, Velocity, Acceleration, AngularVelocity;
        public Quaternion Rotation;
    }

    /// <summary>A dictionary that can be read while the network side writes to it.</summary>
    public class InternalDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();

        public int Count { get { lock (_dict) return _dict.Count; } }
        public TValue this[TKey key] { get { lock (_dict) return _dict[key]; } }
        public bool TryGetValue(TKey key, out TValue value) { lock (_dict) return _dict.TryGetValue(key, out value); }
        public bool ContainsValue(TValue value) { lock (_dict) return _dict.ContainsValue(value); }
        public TValue Find(Predicate<TValue> match)
        {
            lock (_dict) foreach (var v in _dict.Values) if (match(v)) return v;
            return default(TValue);
        }
        public List<TValue> FindAll(Predicate<TValue> match)
        {
            var list = new List<TValue>();
            lock (_dict) foreach (var v in _dict.Values) if (match(v)) list.Add(v);
            return list;
        }
        public Dictionary<TKey, TValue> Copy() { lock (_dict) return new Dictionary<TKey, TValue>(_dict); }
        internal void Set(TKey key, TValue value) { lock (_dict) _dict[key] = value; }
        internal bool Remove(TKey key) { lock (_dict) return _dict.Remove(key); }
    }

    /// <summary>One client's view of the region it is in.</summary>
    public class Simulator
    {
        internal readonly SimulatedGrid.Region Region;

        internal Simulator(SimulatedGrid.Region region)
        {
            Region = region;
            Name = region.Name;
            WaterHeight = region.WaterHeight;
            ObjectsAvatars = region.Avatars;
            ObjectsPrimitives = new InternalDictionary<uint, Primitive>();
            Parcels = new InternalDictionary<int, Parcel>();
            foreach (var p in region.Parcels) Parcels.Set(p.LocalID, p);
        }

        public string Name { get; private set; }
        public float WaterHeight { get; private set; }
        public InternalDictionary<uint, Avatar> ObjectsAvatars { get; private set; }
        public InternalDictionary<uint, Primitive> ObjectsPrimitives { get; private set; }
        public InternalDictionary<int, Parcel> Parcels { get; private set; }

        public bool TerrainHeightAtPoint(int x, int y, out float height)
        {
            height = 0;
            if (x < 0 || y < 0 || x >= SimulatedGrid.RegionSize || y >= SimulatedGrid.RegionSize) return false;
            height = Region.GroundHeight(x, y);
            return true;
        }

        public override string ToString() { return Name; }
    }
}
