// Stands in for the grid server (login, region simulators, inventory, assets): an in-process grid shared by all GridClients.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OpenMetaverse.Assets;

namespace OpenMetaverse
{
    /// <summary>Delivers one client's events in order on a thread of its own, as a network receive loop does.</summary>
    internal sealed class EventQueue
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly string _name;
        private Thread _thread;

        public EventQueue(string name) { _name = name; }

        public void Post(Action action)
        {
            lock (_queue)
                if (_thread == null)
                {
                    _thread = new Thread(Run) { IsBackground = true, Name = "Grid " + _name };
                    _thread.Start();
                }
            _queue.Add(action);
        }

        private void Run()
        {
            foreach (var action in _queue.GetConsumingEnumerable()) SimulatedGrid.Invoke(action);
        }
    }

    public static class SimulatedGrid
    {
        public const int RegionSize = 256;
        public const float WalkSpeed = 4f, RunSpeed = 7f, FlySpeed = 10f;
        private const int TickMs = 100, ManualStepMs = 500;
        public static string DefaultRegion = "Zalmetro";

        internal class Region
        {
            public string Name;
            public float Ground, WaterHeight;
            public readonly InternalDictionary<uint, Avatar> Avatars = new InternalDictionary<uint, Avatar>();
            public readonly List<Primitive> Prims = new List<Primitive>();
            public readonly List<Parcel> Parcels = new List<Parcel>();
            public float GroundHeight(int x, int y) { return Ground; }
        }

        internal class Account
        {
            public string First, Last, Password, HomeRegion, LastRegion;
            public Vector3 Home, LastPos;
            public UUID AgentID, RootFolder;
            public Dictionary<WearableType, AppearanceManager.WearableData> Worn = new Dictionary<WearableType, AppearanceManager.WearableData>();
            public readonly Dictionary<UUID, AttachmentPoint> Attached = new Dictionary<UUID, AttachmentPoint>();
            public readonly List<string> Actions = new List<string>();
            public Agent Online;
        }

        internal class Agent
        {
            public Account Account;
            public GridClient Client;
            public Avatar Avatar;
            public Region Region;
            public Vector3? AutoTarget;
            public Vector3 ManualDir;
            public float ManualLeft;
            public bool HoldForward, Flying, Running;
            public float Far = 64f;
            public readonly HashSet<uint> KnownPrims = new HashSet<uint>();
            public readonly HashSet<UUID> Animations = new HashSet<UUID>();
        }

        private static readonly object Sync = new object();
        private static readonly Dictionary<string, Region> Regions = new Dictionary<string, Region>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<UUID, InventoryBase> Items = new Dictionary<UUID, InventoryBase>();
        private static readonly Dictionary<UUID, AssetWearable> Assets = new Dictionary<UUID, AssetWearable>();
        private static readonly Dictionary<UUID, UUID> Transactions = new Dictionary<UUID, UUID>();
        private static readonly UUID LibraryOwner = UUID.FromName("library owner");
        private static readonly UUID LibraryRoot = UUID.FromName("library root");
        private static uint _nextLocalID = 1000;
        private static Timer _ticker;

        static SimulatedGrid() { Reset(); }

        #region Set-up and inspection (used by hosts and tests)

        /// <summary>Removes every region, account, item and asset (logging out who is online) and restores the shared library.</summary>
        public static void Reset()
        {
            List<Agent> online;
            lock (Sync) online = Accounts.Values.Where(a => a.Online != null).Select(a => a.Online).ToList();
            foreach (var agent in online) Logout(agent.Client, NetworkManager.DisconnectType.SimShutdown, "Grid reset");
            lock (Sync)
            {
                Regions.Clear(); Accounts.Clear(); Items.Clear(); Assets.Clear(); Transactions.Clear();
                Items[LibraryRoot] = new InventoryFolder(LibraryRoot) { Name = "Library", OwnerID = LibraryOwner };
                var bodyParts = AddFolder(LibraryOwner, LibraryRoot, "Body Parts", true);
                foreach (WearableType t in new[] { WearableType.Shape, WearableType.Skin, WearableType.Hair, WearableType.Eyes })
                    AddWearable(LibraryOwner, bodyParts.UUID, "Library " + t, t, true);
            }
        }

        /// <summary>Adds a region with a flat ground; without parcels given, one parcel (LocalID 0) covers it.</summary>
        public static void AddRegion(string name, float groundHeight = 20f, float waterHeight = 15f, params Parcel[] parcels)
        {
            var region = new Region { Name = name, Ground = groundHeight, WaterHeight = waterHeight };
            if (parcels.Length == 0)
                parcels = new[] { new Parcel(0) { AABBMin = Vector3.Zero, AABBMax = new Vector3(RegionSize, RegionSize, 0), Area = RegionSize * RegionSize } };
            region.Parcels.AddRange(parcels);
            lock (Sync) Regions[name] = region;
        }

        /// <summary>Adds an account that may log in; a new account has and wears the four default body parts unless told otherwise.</summary>
        public static UUID AddAccount(string firstName, string lastName, string password, string homeRegion = null, Vector3? home = null, bool defaultBodyParts = true)
        {
            lock (Sync)
            {
                var acc = new Account
                {
                    First = firstName, Last = lastName, Password = password, HomeRegion = homeRegion,
                    Home = home ?? new Vector3(128, 128, 0), AgentID = UUID.FromName("agent " + firstName + " " + lastName)
                };
                acc.RootFolder = UUID.FromName("root " + acc.AgentID);
                Items[acc.RootFolder] = new InventoryFolder(acc.RootFolder) { Name = "My Inventory", OwnerID = acc.AgentID };
                var bodyParts = AddFolder(acc.AgentID, acc.RootFolder, "Body Parts", true);
                foreach (WearableType t in defaultBodyParts ? new[] { WearableType.Shape, WearableType.Skin, WearableType.Hair, WearableType.Eyes } : new WearableType[0])
                {
                    var item = AddWearable(acc.AgentID, bodyParts.UUID, "Default " + t, t, true);
                    acc.Worn[t] = new AppearanceManager.WearableData { ItemID = item.UUID, Asset = Assets[item.AssetUUID].Clone() };
                }
                Accounts[firstName + " " + lastName] = acc;
                return acc.AgentID;
            }
        }

        /// <summary>Reads accounts from a text file, one "First Last password [region]" a line.</summary>
        public static void LoadAccounts(string path)
        {
            foreach (var line in File.ReadAllLines(path))
            {
                var w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length >= 3 && !w[0].StartsWith("#")) AddAccount(w[0], w[1], w[2], w.Length > 3 ? w[3] : null);
            }
        }

        /// <summary>Adds an object item (something to attach) to an account's inventory root.</summary>
        public static UUID AddObjectItem(string firstName, string lastName, string name)
        {
            lock (Sync)
            {
                var acc = Accounts[firstName + " " + lastName];
                var item = new InventoryItem(UUID.FromName("item " + acc.AgentID + " " + name)) { Name = name, OwnerID = acc.AgentID, ParentUUID = acc.RootFolder, AssetType = AssetType.Object, InventoryType = InventoryType.Object };
                Items[item.UUID] = item;
                return item.UUID;
            }
        }

        /// <summary>Places a box prim in a region (scale is its full size) and shows it to the avatars near it.</summary>
        public static Primitive AddPrim(string region, string name, Vector3 position, Vector3 scale, Quaternion rotation, PrimFlags flags = PrimFlags.None)
        {
            var prim = new Primitive { ID = UUID.Random(), Position = position, Scale = scale, Rotation = rotation, Flags = flags };
            prim.Properties = new ObjectProperties { ObjectID = prim.ID, Name = name };
            List<Agent> agents;
            lock (Sync)
            {
                prim.LocalID = _nextLocalID++;
                var r = FindRegion(region);
                r.Prims.Add(prim);
                agents = Online().Where(a => a.Region == r).ToList();
            }
            foreach (var a in agents) StreamPrims(a);
            return prim;
        }

        /// <summary>An object asks the agent for script permissions (the client answers with ScriptQuestionReply).</summary>
        public static void AskScriptQuestion(UUID agentID, string objectName, string ownerName, ScriptPermission questions)
        {
            var agent = AgentOf(agentID);
            if (agent == null) return;
            var sim = agent.Client.Network.CurrentSim;
            // The task and item IDs are fresh random values, not those of any object in the
            // region.
            agent.Client.MessageEvents.Post(() => agent.Client.Self.OnScriptQuestion(new ScriptQuestionEventArgs(sim, UUID.Random(), UUID.Random(), objectName, ownerName, questions)));
        }

        /// <summary>What the agent has done so far ("AnimationStart id", "Chat 0 Normal text", "Crouch", "ScriptReply …", …).</summary>
        public static List<string> Actions(UUID agentID)
        {
            lock (Sync) return Accounts.Values.Where(a => a.AgentID == agentID).SelectMany(a => a.Actions).ToList();
        }

        public static bool IsPlaying(UUID agentID, UUID animation)
        {
            var agent = AgentOf(agentID);
            lock (Sync) return agent != null && agent.Animations.Contains(animation);
        }

        public static Vector3 PositionOf(UUID agentID)
        {
            var agent = AgentOf(agentID);
            lock (Sync) return agent == null ? Vector3.Zero : agent.Avatar.Position;
        }

        #endregion

        #region Login, logout, teleport

        internal static bool Login(GridClient client, LoginParams p, out string message)
        {
            Account acc;
            Agent old;
            lock (Sync)
            {
                Accounts.TryGetValue(p.FirstName + " " + p.LastName, out acc);
                if (acc == null || (p.Password != acc.Password && p.Password != "$1$" + Md5(acc.Password)))
                {
                    message = "Could not authenticate your avatar. Please check your username and password.";
                    return false;
                }
                old = acc.Online;
            }
            if (old != null) Logout(old.Client, NetworkManager.DisconnectType.ServerInitiated, "Logged in from another location");

            Agent agent;
            lock (Sync)
            {
                var region = FindRegion(acc.LastRegion ?? acc.HomeRegion);
                var pos = acc.LastRegion != null ? acc.LastPos : acc.Home;
                agent = new Agent { Account = acc, Client = client, Region = region };
                agent.Avatar = new Avatar { ID = acc.AgentID, LocalID = _nextLocalID++, FirstName = acc.First, LastName = acc.Last, Position = OnGround(region, pos) };
                region.Avatars.Set(agent.Avatar.LocalID, agent.Avatar);
                acc.Online = agent;
                client.Agent = agent;
                client.Self.AgentID = acc.AgentID;
                client.Self.LocalID = agent.Avatar.LocalID;
                client.Self.Name = acc.First + " " + acc.Last;
                client.Network.CurrentSim = new Simulator(region);
                client.Network.Connected = true;
                client.Inventory.Store = new Inventory((InventoryFolder)Items[acc.RootFolder], (InventoryFolder)Items[LibraryRoot]);
                lock (client.Appearance.Worn)
                {
                    client.Appearance.Worn.Clear();
                    foreach (var w in acc.Worn) client.Appearance.Worn[w.Key] = w.Value.Clone();
                }
                foreach (var a in acc.Attached.ToList()) CreateAttachment(agent, a.Key, a.Value);
                EnsureTicking();
            }
            SendLand(agent);
            StreamPrims(agent);
            SendMovement(agent);
            message = "Welcome to " + agent.Region.Name;
            return true;
        }

        internal static void Logout(GridClient client, NetworkManager.DisconnectType reason, string message)
        {
            Agent agent = client.Agent;
            List<Agent> others;
            lock (Sync)
            {
                if (agent == null) return;
                var acc = agent.Account;
                acc.LastRegion = agent.Region.Name;
                acc.LastPos = agent.Avatar.Position;
                foreach (var prim in agent.Region.Prims.Where(pr => pr.ParentID == agent.Avatar.LocalID).ToList()) RemovePrim(agent.Region, prim);
                agent.Region.Avatars.Remove(agent.Avatar.LocalID);
                acc.Online = null;
                client.Agent = null;
                client.Network.Connected = false;
                others = Online().Where(a => a.Region == agent.Region).ToList();
            }
            foreach (var o in others)
                o.Client.SceneEvents.Post(() => o.Client.Objects.OnKill(new KillObjectEventArgs()));
            client.MessageEvents.Post(() => client.Network.OnDisconnected(reason, message));
        }

        internal static bool GoHome(GridClient client)
        {
            var agent = client.Agent;
            if (agent == null) return false;
            string home;
            lock (Sync) home = FindRegion(agent.Account.HomeRegion).Name;
            return Teleport(client, home, agent.Account.Home);
        }

        /// <summary>Moves the agent to a region (by name) and position.</summary>
        internal static bool Teleport(GridClient client, string simName, Vector3 position)
        {
            var agent = client.Agent;
            if (agent == null) return false;
            Region target = null;
            lock (Sync) if (simName != null) Regions.TryGetValue(simName, out target);
            if (target == null)
            {
                client.MessageEvents.Post(() => client.Self.OnTeleport(new TeleportEventArgs("Region '" + simName + "' not found", TeleportStatus.Failed)));
                return false;
            }
            client.MessageEvents.Post(() => client.Self.OnTeleport(new TeleportEventArgs("Teleporting to " + target.Name, TeleportStatus.Start)));
            lock (Sync)
            {
                if (agent.Region != target)
                {
                    foreach (var prim in agent.Region.Prims.Where(pr => pr.ParentID == agent.Avatar.LocalID).ToList())
                    {
                        agent.Region.Prims.Remove(prim);
                        target.Prims.Add(prim);
                    }
                    agent.Region.Avatars.Remove(agent.Avatar.LocalID);
                    target.Avatars.Set(agent.Avatar.LocalID, agent.Avatar);
                    agent.Region = target;
                }
                agent.AutoTarget = null;
                agent.Avatar.Position = OnGround(target, new Vector3(Clamp(position.X), Clamp(position.Y), position.Z));
                agent.KnownPrims.Clear();
                client.Network.CurrentSim = new Simulator(target);
            }
            SendLand(agent);
            StreamPrims(agent);
            SendMovement(agent);
            client.MessageEvents.Post(() => client.Self.OnTeleport(new TeleportEventArgs("Arrived at " + target.Name, TeleportStatus.Finished)));
            return true;
        }

        #endregion

        #region Movement

        internal static void AutoPilot(GridClient client, Vector3? target)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync)
            {
                agent.AutoTarget = target;
                agent.ManualLeft = 0;
            }
        }

        /// <summary>An agent update: body rotation, held controls and draw distance; a manual update moves the agent as far as it goes in one update period (0.5 s).</summary>
        internal static void AgentUpdate(GridClient client, AgentManager.ControlFlags flags, Quaternion bodyRotation, bool run, float far, bool manual)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync)
            {
                agent.Avatar.Rotation = bodyRotation;
                agent.Running = run;
                agent.Far = far;
                var local = Vector3.Zero;
                if ((flags & AgentManager.ControlFlags.AGENT_CONTROL_AT_POS) != 0) local.X += 1;
                if ((flags & AgentManager.ControlFlags.AGENT_CONTROL_AT_NEG) != 0) local.X -= 1;
                if ((flags & AgentManager.ControlFlags.AGENT_CONTROL_LEFT_POS) != 0) local.Y += 1;
                if ((flags & AgentManager.ControlFlags.AGENT_CONTROL_LEFT_NEG) != 0) local.Y -= 1;
                if (manual)
                {
                    var dir = Rotate(local, bodyRotation);
                    dir.Z = 0;
                    agent.ManualDir = Vector3.Normalize(dir);
                    agent.ManualLeft = (run ? RunSpeed : WalkSpeed) * ManualStepMs / 1000f;
                    agent.AutoTarget = null;
                }
                else agent.HoldForward = local.X > 0;
            }
            StreamPrims(agent);
            SendMovement(agent);
        }

        internal static void Posture(GridClient client, string posture)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync)
            {
                if (posture == "Fly") agent.Flying = true;
                else if (posture == "StopFly" || posture == "SitOnGround" || posture.StartsWith("Sit ")) agent.Flying = false;
                if (posture == "SitOnGround" || posture.StartsWith("Sit ")) agent.AutoTarget = null;
                agent.Account.Actions.Add(posture);
            }
        }

        internal static void Animate(GridClient client, UUID animation, bool start)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync)
            {
                if (start) agent.Animations.Add(animation); else agent.Animations.Remove(animation);
                if (start) client.Self.SignaledAnimations.Set(animation, agent.Animations.Count); else client.Self.SignaledAnimations.Remove(animation);
                agent.Account.Actions.Add((start ? "AnimationStart " : "AnimationStop ") + animation);
            }
        }

        internal static void Record(GridClient client, string action)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync) agent.Account.Actions.Add(action);
        }

        private static void EnsureTicking()
        {
            if (_ticker == null) _ticker = new Timer(_ => Tick(), null, TickMs, TickMs);
        }

        /// <summary>Moves every agent under autopilot or held controls one step; prims block the way, the agent slides along them.</summary>
        private static void Tick()
        {
            var moved = new List<Agent>();
            lock (Sync)
            {
                foreach (var agent in Online())
                {
                    var av = agent.Avatar;
                    float step = (agent.Flying ? FlySpeed : agent.Running ? RunSpeed : WalkSpeed) * TickMs / 1000f;
                    Vector3 next;
                    if (agent.AutoTarget.HasValue)
                    {
                        var delta = agent.AutoTarget.Value - av.Position;
                        if (!agent.Flying) delta.Z = 0;
                        float dist = delta.Length();
                        if (dist <= step)
                        {
                            next = av.Position + delta;
                            agent.AutoTarget = null;
                        }
                        else next = av.Position + delta * (step / dist);
                        if (dist > 0.01f) av.Rotation = Quaternion.CreateFromEulers(new Vector3(0, 0, (float)Math.Atan2(delta.Y, delta.X)));
                    }
                    else if (agent.ManualLeft > 0)
                    {
                        next = av.Position + agent.ManualDir * Math.Min(step, agent.ManualLeft);
                        agent.ManualLeft -= step;
                    }
                    else if (agent.HoldForward) next = av.Position + Rotate(new Vector3(1, 0, 0), av.Rotation) * step;
                    else continue;

                    next = new Vector3(Clamp(next.X), Clamp(next.Y), next.Z);
                    if (!agent.Flying) next = OnGround(agent.Region, next);
                    if (Blocked(agent.Region, next))
                    {
                        var slideX = new Vector3(next.X, av.Position.Y, next.Z);
                        var slideY = new Vector3(av.Position.X, next.Y, next.Z);
                        next = !Blocked(agent.Region, slideX) ? slideX : !Blocked(agent.Region, slideY) ? slideY : av.Position;
                    }
                    if (next != av.Position)
                    {
                        av.Position = next;
                        moved.Add(agent);
                    }
                }
            }
            foreach (var agent in moved) SendMovement(agent);
        }

        private static bool Blocked(Region region, Vector3 p)
        {
            foreach (var prim in region.Prims)
            {
                if (prim.ParentID != 0 || (prim.Flags & PrimFlags.Phantom) != 0) continue;
                Vector3 min, max;
                Box(prim, out min, out max);
                if (p.X >= min.X && p.X <= max.X && p.Y >= min.Y && p.Y <= max.Y && p.Z + 1 >= min.Z && p.Z - 1 <= max.Z) return true;
            }
            return false;
        }

        /// <summary>Axis-aligned box around a rotated prim (its scale is the full size).</summary>
        private static void Box(Primitive prim, out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3(((i & 1) - 0.5f) * prim.Scale.X, (((i >> 1) & 1) - 0.5f) * prim.Scale.Y, (((i >> 2) & 1) - 0.5f) * prim.Scale.Z);
                var c = prim.Position + Rotate(corner, prim.Rotation);
                min = new Vector3(Math.Min(min.X, c.X), Math.Min(min.Y, c.Y), Math.Min(min.Z, c.Z));
                max = new Vector3(Math.Max(max.X, c.X), Math.Max(max.Y, c.Y), Math.Max(max.Z, c.Z));
            }
        }

        private static Vector3 Rotate(Vector3 v, Quaternion q)
        {
            var r = q * new Quaternion(v.X, v.Y, v.Z, 0) * new Quaternion(-q.X, -q.Y, -q.Z, q.W);
            return new Vector3(r.X, r.Y, r.Z);
        }

        private static Vector3 OnGround(Region region, Vector3 p)
        {
            return new Vector3(p.X, p.Y, region.GroundHeight((int)p.X, (int)p.Y) + 1f);
        }

        private static float Clamp(float v) { return Math.Max(0f, Math.Min(RegionSize - 0.01f, v)); }

        #endregion

        #region Scene updates to clients

        /// <summary>Tells every client in the agent's region where the agent is now (terse update).</summary>
        private static void SendMovement(Agent agent)
        {
            List<Agent> viewers;
            ObjectMovementUpdate update;
            lock (Sync)
            {
                viewers = Online().Where(a => a.Region == agent.Region).ToList();
                var av = agent.Avatar;
                update = new ObjectMovementUpdate { LocalID = av.LocalID, Avatar = true, Position = av.Position, Rotation = av.Rotation, Velocity = av.Velocity };
            }
            foreach (var v in viewers)
            {
                var client = v.Client;
                client.SceneEvents.Post(() => client.Objects.OnTerse(new TerseObjectUpdateEventArgs(agent.Avatar, update)));
            }
        }

        /// <summary>Sends the prims within the agent's draw distance (and all attachments) that its client does not have yet.</summary>
        private static void StreamPrims(Agent agent)
        {
            var client = agent.Client;
            var fresh = new List<Primitive>();
            Simulator sim;
            lock (Sync)
            {
                sim = client.Network.CurrentSim;
                if (sim == null || client.Agent != agent) return;
                var me = agent.Avatar.Position;
                foreach (var prim in agent.Region.Prims)
                {
                    if (agent.KnownPrims.Contains(prim.LocalID)) continue;
                    float dx = prim.Position.X - me.X, dy = prim.Position.Y - me.Y;
                    if (prim.ParentID == 0 && Math.Sqrt(dx * dx + dy * dy) > agent.Far) continue;
                    agent.KnownPrims.Add(prim.LocalID);
                    sim.ObjectsPrimitives.Set(prim.LocalID, prim);
                    fresh.Add(prim);
                }
            }
            foreach (var prim in fresh)
                client.SceneEvents.Post(() => client.Objects.OnUpdate(new PrimEventArgs(prim, true)));
        }

        private static void SendLand(Agent agent)
        {
            var client = agent.Client;
            for (int px = 0; px < RegionSize / 16; px++)
                for (int py = 0; py < RegionSize / 16; py++)
                {
                    var heights = new float[256];
                    for (int i = 0; i < 256; i++) heights[i] = agent.Region.GroundHeight(px * 16 + i % 16, py * 16 + i / 16);
                    int x = px, y = py;
                    client.SceneEvents.Post(() => client.Terrain.OnLandPatch(new LandPatchReceivedEventArgs(x, y, 16, heights)));
                }
        }

        private static void RemovePrim(Region region, Primitive prim)
        {
            region.Prims.Remove(prim);
            foreach (var a in Online().Where(a => a.Region == region && a.KnownPrims.Remove(prim.LocalID)))
            {
                var client = a.Client;
                var sim = client.Network.CurrentSim;
                sim.ObjectsPrimitives.Remove(prim.LocalID);
                client.SceneEvents.Post(() => client.Objects.OnKill(new KillObjectEventArgs()));
            }
        }

        #endregion

        #region Chat and instant messages

        /// <summary>Chat on channel 0 reaches the other avatars of the region in range (whisper 10 m, normal 20 m, shout 100 m).</summary>
        internal static void Chat(GridClient client, string message, int channel, ChatType type)
        {
            var agent = client.Agent;
            if (agent == null) return;
            List<Agent> hearers;
            lock (Sync)
            {
                agent.Account.Actions.Add("Chat " + channel + " " + type + " " + message);
                float range = type == ChatType.Whisper ? 10 : type == ChatType.Shout ? 100 : 20;
                hearers = channel != 0 ? new List<Agent>() : Online().Where(a => a != agent && a.Region == agent.Region
                    && Vector3.Distance(a.Avatar.Position, agent.Avatar.Position) <= range).ToList();
            }
            foreach (var h in hearers)
            {
                var c = h.Client;
                var sim = c.Network.CurrentSim;
                // Hearers get only the text and the sender's ID. Chat type, sender name and
                // position are not passed on, unlike OpenMetaverse's ChatEventArgs, which carries
                // them.
                c.MessageEvents.Post(() => c.Self.OnChat(new ChatEventArgs(sim, message, agent.Avatar.ID)));
            }
        }

        internal static void InstantMessage(GridClient client, UUID target, string message)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync) agent.Account.Actions.Add("IM " + target + " " + message);
            var to = AgentOf(target);
            if (to == null) return;
            // Only the sender ID and text are set. The other fields, such as the sender's name and
            // the dialog type, keep their defaults.
            var im = new InstantMessage { FromAgentID = agent.Avatar.ID, Message = message };
            var c = to.Client;
            var sim = c.Network.CurrentSim;
            c.MessageEvents.Post(() => c.Self.OnIM(new InstantMessageEventArgs(im, sim)));
        }

        #endregion

        #region Inventory and assets

        internal static InventoryBase ReadNode(GridClient client, UUID id)
        {
            lock (Sync)
            {
                InventoryBase node;
                var agent = client.Agent;
                if (agent == null || !Items.TryGetValue(id, out node)) return null;
                return node.OwnerID == agent.Account.AgentID || node.OwnerID == LibraryOwner ? node : null;
            }
        }

        internal static List<InventoryBase> FolderContents(GridClient client, UUID folder)
        {
            if (!(ReadNode(client, folder) is InventoryFolder)) return null;
            lock (Sync) return Items.Values.Where(n => n.ParentUUID == folder && n.UUID != folder).ToList();
        }

        internal static InventoryFolder CreateFolder(GridClient client, UUID parent, string name)
        {
            lock (Sync) return AddFolder(client.Agent.Account.AgentID, parent, name, false);
        }

        internal static InventoryItem CopyItem(GridClient client, UUID itemID, UUID newParent, string newName)
        {
            var source = ReadNode(client, itemID) as InventoryItem;
            if (source == null) return null;
            lock (Sync)
            {
                var w = source as InventoryWearable;
                var copy = w != null ? new InventoryWearable(UUID.Random()) { WearableType = w.WearableType } : new InventoryItem(UUID.Random());
                copy.Name = string.IsNullOrEmpty(newName) ? source.Name : newName;
                copy.OwnerID = client.Agent.Account.AgentID;
                copy.ParentUUID = newParent;
                copy.AssetType = source.AssetType;
                copy.InventoryType = source.InventoryType;
                copy.AssetUUID = source.AssetUUID;
                Items[copy.UUID] = copy;
                return copy;
            }
        }

        /// <summary>Creates an item from an asset uploaded earlier under the same transaction id.</summary>
        internal static InventoryItem CreateItem(GridClient client, UUID parent, string name, string description, AssetType type, UUID transactionID, InventoryType invType, WearableType wearableType)
        {
            lock (Sync)
            {
                UUID assetID;
                var agent = client.Agent;
                if (agent == null || !Transactions.TryGetValue(transactionID, out assetID)) return null;
                var item = invType == InventoryType.Wearable ? new InventoryWearable(UUID.Random()) { WearableType = wearableType } : new InventoryItem(UUID.Random());
                item.Name = name;
                item.Description = description;
                item.OwnerID = agent.Account.AgentID;
                item.ParentUUID = parent;
                item.AssetType = type;
                item.InventoryType = invType;
                item.AssetUUID = assetID;
                Items[item.UUID] = item;
                return item;
            }
        }

        internal static UUID StoreAsset(AssetType type, byte[] data, UUID transactionID)
        {
            var assetID = UUID.Random();
            // Only body part and clothing data is decoded and kept. For any other type the data is
            // dropped, and only the transaction-to-asset mapping is recorded.
            var asset = type == AssetType.Bodypart || type == AssetType.Clothing ? AssetWearable.Decode(data) : null;
            lock (Sync)
            {
                if (asset != null) Assets[assetID] = asset;
                Transactions[transactionID] = assetID;
            }
            return assetID;
        }

        private static InventoryFolder AddFolder(UUID owner, UUID parent, string name, bool stableId)
        {
            var id = stableId ? UUID.FromName("folder " + owner + " " + name) : UUID.Random();
            var folder = new InventoryFolder(id) { Name = name, OwnerID = owner, ParentUUID = parent };
            Items[id] = folder;
            return folder;
        }

        private static InventoryWearable AddWearable(UUID owner, UUID folder, string name, WearableType type, bool bodyPart)
        {
            var item = new InventoryWearable(UUID.FromName("item " + owner + " " + name))
            {
                Name = name, OwnerID = owner, ParentUUID = folder, WearableType = type,
                AssetType = bodyPart ? AssetType.Bodypart : AssetType.Clothing, AssetUUID = UUID.FromName("asset " + owner + " " + name)
            };
            Assets[item.AssetUUID] = VisualParams.DefaultAsset(type, name);
            Items[item.UUID] = item;
            return item;
        }

        #endregion

        #region Appearance

        /// <summary>Wears an own wearable: it replaces what was worn of its type.</summary>
        internal static void AddToOutfit(GridClient client, UUID itemID)
        {
            var item = ReadNode(client, itemID) as InventoryWearable;
            if (item == null || item.OwnerID != client.Agent.Account.AgentID) return;
            AssetWearable asset;
            lock (Sync) Assets.TryGetValue(item.AssetUUID, out asset);
            var data = new AppearanceManager.WearableData
            {
                ItemID = item.UUID,
                Asset = asset != null ? asset.Clone() : VisualParams.DefaultAsset(item.WearableType, item.Name)
            };
            lock (client.Appearance.Worn) client.Appearance.Worn[item.WearableType] = data;
        }

        /// <summary>Takes off a piece of clothing; body parts can only be replaced, not taken off.</summary>
        internal static void RemoveFromOutfit(GridClient client, UUID itemID)
        {
            var item = ReadNode(client, itemID) as InventoryWearable;
            if (item == null || item.AssetType == AssetType.Bodypart) return;
            lock (client.Appearance.Worn)
                foreach (var key in client.Appearance.Worn.Where(w => w.Value.ItemID == itemID).Select(w => w.Key).ToList())
                    client.Appearance.Worn.Remove(key);
        }

        /// <summary>Stores the client's worn list and parameter values as the account's appearance.</summary>
        internal static bool SaveAppearance(GridClient client)
        {
            var agent = client.Agent;
            if (agent == null) return false;
            var worn = new Dictionary<WearableType, AppearanceManager.WearableData>();
            lock (client.Appearance.Worn) foreach (var w in client.Appearance.Worn) worn[w.Key] = w.Value.Clone();
            lock (Sync) agent.Account.Worn = worn;
            return true;
        }

        internal static void Attach(GridClient client, UUID itemID, AttachmentPoint point)
        {
            var item = ReadNode(client, itemID) as InventoryItem;
            var agent = client.Agent;
            if (item == null || agent == null) return;
            lock (Sync)
            {
                foreach (var prim in agent.Region.Prims.Where(p => p.ParentID == agent.Avatar.LocalID && p.PrimData.AttachmentPoint == point).ToList())
                {
                    agent.Account.Attached.Remove(prim.Properties.ItemID);
                    RemovePrim(agent.Region, prim);
                }
                agent.Account.Attached[itemID] = point;
                CreateAttachment(agent, itemID, point);
            }
            StreamPrims(agent);
        }

        internal static void Detach(GridClient client, UUID itemID)
        {
            var agent = client.Agent;
            if (agent == null) return;
            lock (Sync)
            {
                agent.Account.Attached.Remove(itemID);
                foreach (var prim in agent.Region.Prims.Where(p => p.ParentID == agent.Avatar.LocalID && p.Properties.ItemID == itemID).ToList())
                    RemovePrim(agent.Region, prim);
            }
        }

        private static void CreateAttachment(Agent agent, UUID itemID, AttachmentPoint point)
        {
            InventoryBase item;
            Items.TryGetValue(itemID, out item);
            // Every attachment is the same 0.2 m box, 0.5 m above the avatar, whatever object the
            // item holds.
            var prim = new Primitive
            {
                ID = UUID.FromName("attachment " + itemID), LocalID = _nextLocalID++, ParentID = agent.Avatar.LocalID,
                Position = new Vector3(0, 0, 0.5f), Scale = new Vector3(0.2f, 0.2f, 0.2f),
                PrimData = new ConstructionData { AttachmentPoint = point },
                NameValues = new[] { new NameValue("AttachItemID", itemID.ToString()) }
            };
            prim.Properties = new ObjectProperties { ObjectID = prim.ID, ItemID = itemID, Name = item != null ? item.Name : "Object" };
            agent.Region.Prims.Add(prim);
        }

        #endregion

        #region Helpers

        /// <summary>Answers a request later on a thread of its own, as a reply from the grid arrives.</summary>
        internal static void Reply(Action action)
        {
            new Thread(() => Invoke(action)) { IsBackground = true, Name = "Grid reply" }.Start();
        }

        internal static void Invoke(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine("Simulated grid: an event handler failed: " + e); }
        }

        private static IEnumerable<Agent> Online() { return Accounts.Values.Where(a => a.Online != null).Select(a => a.Online).ToList(); }

        private static Agent AgentOf(UUID agentID)
        {
            lock (Sync) return Online().FirstOrDefault(a => a.Avatar.ID == agentID);
        }

        private static Region FindRegion(string name)
        {
            Region region;
            if (name != null && Regions.TryGetValue(name, out region)) return region;
            if (!Regions.TryGetValue(DefaultRegion, out region))
            {
                AddRegion(DefaultRegion);
                region = Regions[DefaultRegion];
            }
            return region;
        }

        private static string Md5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        #endregion
    }
}
