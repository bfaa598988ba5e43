// Stands in for OpenMetaverse's GridClient and its managers; every request goes to the in-process simulated grid.
using System;

namespace OpenMetaverse
{
    public class Settings
    {
        public string LOGIN_SERVER = "http://127.0.0.1:9000/";
        public bool STORE_LAND_PATCHES;
        public bool MULTIPLE_SIMS = true;
    }

    public class AgentThrottle
    {
        public float Wind, Cloud, Land, Task;
    }

    public class GridClient
    {
        public Settings Settings = new Settings();
        public AgentThrottle Throttle = new AgentThrottle();
        public NetworkManager Network;
        public AgentManager Self;
        public ObjectManager Objects;
        public InventoryManager Inventory;
        public AppearanceManager Appearance;
        public AssetManager Assets;
        public TerrainManager Terrain = new TerrainManager();

        /// <summary>Events of the scene (objects, terrain) and messages (chat, IM, questions, teleports) arrive in order, each on its own thread.</summary>
        internal readonly EventQueue SceneEvents = new EventQueue("scene");
        internal readonly EventQueue MessageEvents = new EventQueue("messages");
        internal SimulatedGrid.Agent Agent;

        public GridClient()
        {
            Network = new NetworkManager(this);
            Self = new AgentManager(this);
            Objects = new ObjectManager();
            Inventory = new InventoryManager(this);
            Appearance = new AppearanceManager(this);
            Assets = new AssetManager();
        }

        public override string ToString() { return Self.Name; }
    }

    public class LoginParams
    {
        public string FirstName, LastName, Password;
    }

    public class NetworkManager
    {
        public enum DisconnectType { ClientInitiated, ServerInitiated, NetworkTimeout, SimShutdown }

        private readonly GridClient _client;
        internal NetworkManager(GridClient client) { _client = client; }

        public event EventHandler<LoginProgressEventArgs> LoginProgress;
        public event EventHandler<DisconnectedEventArgs> Disconnected;

        public bool Connected { get; internal set; }
        public Simulator CurrentSim { get; internal set; }
        public string LoginMessage { get; internal set; }

        public LoginParams DefaultLoginParams(string firstName, string lastName, string password, string userAgent, string userVersion)
        {
            // userAgent and userVersion are ignored; OpenMetaverse copies them into the params,
            // together with the login server from Settings.
            return new LoginParams { FirstName = firstName, LastName = lastName, Password = password };
        }

        /// <summary>Logs in synchronously; LoginProgress reports Success or Failed before this returns.</summary>
        public bool Login(LoginParams loginParams)
        {
            string message;
            bool ok = SimulatedGrid.Login(_client, loginParams, out message);
            LoginMessage = message;
            var handler = LoginProgress;
            if (handler != null) handler(this, new LoginProgressEventArgs(ok ? LoginStatus.Success : LoginStatus.Failed));
            return ok;
        }

        public void Logout()
        {
            SimulatedGrid.Logout(_client, DisconnectType.ClientInitiated, "Logged out");
        }

        internal void OnDisconnected(DisconnectType reason, string message)
        {
            var handler = Disconnected;
            if (handler != null) handler(this, new DisconnectedEventArgs(reason, message));
        }
    }

    public class AgentManager
    {
        [Flags]
        public enum ControlFlags : uint
        {
            NONE = 0, AGENT_CONTROL_AT_POS = 0x1, AGENT_CONTROL_AT_NEG = 0x2, AGENT_CONTROL_LEFT_POS = 0x4, AGENT_CONTROL_LEFT_NEG = 0x8
        }

        public class AgentCamera
        {
            public float Far = 64f;
            public Vector3 Position, AtAxis = new Vector3(1, 0, 0), LeftAxis = new Vector3(0, 1, 0), UpAxis = new Vector3(0, 0, 1);
        }

        public class AgentMovement
        {
            private readonly GridClient _client;
            internal AgentMovement(GridClient client) { _client = client; Camera = new AgentCamera(); }

            public AgentCamera Camera { get; private set; }
            public Quaternion BodyRotation { get; set; } = Quaternion.Identity;
            public Quaternion HeadRotation { get; set; } = Quaternion.Identity;
            public bool AlwaysRun { get; set; }
            public bool AtPos { get; set; }
            public bool TurnLeft { get; set; }
            public bool TurnRight { get; set; }

            /// <summary>Sends the current movement state (body rotation, held controls, camera) to the simulator.</summary>
            public void SendUpdate() { SendUpdate(false); }
            public void SendUpdate(bool reliable)
            {
                // The reliable flag is dropped and only AtPos becomes a control flag; TurnLeft,
                // TurnRight, HeadRotation and the camera axes are not sent, whereas
                // OpenMetaverse's update carries all held controls and the camera.
                SimulatedGrid.AgentUpdate(_client, AtPos ? ControlFlags.AGENT_CONTROL_AT_POS : ControlFlags.NONE, BodyRotation, AlwaysRun, Camera.Far, false);
            }

            /// <summary>One update with the given controls: the simulator moves the agent for one update period.</summary>
            public void SendManualUpdate(ControlFlags controlFlags, Vector3 position, Vector3 forwardAxis, Vector3 leftAxis, Vector3 upAxis,
                Quaternion bodyRotation, Quaternion headRotation, float farClip, AgentFlags flags, AgentState state, bool reliable)
            {
                // Position, the axes, head rotation, agent flags, state and reliable are ignored;
                // OpenMetaverse sends them all in the update.
                SimulatedGrid.AgentUpdate(_client, controlFlags, bodyRotation, AlwaysRun, farClip, true);
            }

            public bool TurnToward(Vector3 target)
            {
                var pos = _client.Self.RelativePosition;
                double heading = Math.Atan2(target.Y - pos.Y, target.X - pos.X);
                BodyRotation = Quaternion.CreateFromEulers(new Vector3(0, 0, (float)heading));
                SendUpdate();
                return true;
            }

            /// <summary>Faces body and camera along the heading (radians, 0 = +X) and sends an update.</summary>
            public void UpdateFromHeading(double heading, bool reliable)
            {
                BodyRotation = Quaternion.CreateFromEulers(new Vector3(0, 0, (float)heading));
                Camera.AtAxis = new Vector3((float)Math.Cos(heading), (float)Math.Sin(heading), 0);
                Camera.LeftAxis = new Vector3(-(float)Math.Sin(heading), (float)Math.Cos(heading), 0);
                Camera.Position = _client.Self.RelativePosition - Camera.AtAxis * 3;
                SendUpdate(reliable);
            }
        }

        private readonly GridClient _client;
        internal AgentManager(GridClient client) { _client = client; Movement = new AgentMovement(client); }

        public AgentMovement Movement;
        public event EventHandler<InstantMessageEventArgs> IM;
        public event EventHandler<ChatEventArgs> ChatFromSimulator;
        public event EventHandler<MeanCollisionEventArgs> MeanCollision;
        public event EventHandler<ScriptQuestionEventArgs> ScriptQuestion;
        public event EventHandler<TeleportEventArgs> TeleportProgress;

        public UUID AgentID { get; internal set; }
        public uint LocalID { get; internal set; }
        public string Name { get; internal set; }
        public Vector3 RelativePosition { get { var a = _client.Agent; return a == null ? Vector3.Zero : a.Avatar.Position; } }
        public Quaternion SimRotation { get { var a = _client.Agent; return a == null ? Quaternion.Identity : a.Avatar.Rotation; } }

        public void AnimationStart(UUID animation, bool reliable) { SimulatedGrid.Animate(_client, animation, true); }
        public void AnimationStop(UUID animation, bool reliable) { SimulatedGrid.Animate(_client, animation, false); }
        public void Chat(string message, int channel, ChatType type) { SimulatedGrid.Chat(_client, message, channel, type); }
        public void InstantMessage(UUID target, string message) { SimulatedGrid.InstantMessage(_client, target, message); }
        public bool Teleport(string simName, Vector3 position) { return SimulatedGrid.Teleport(_client, simName, position); }
        public bool GoHome() { return SimulatedGrid.GoHome(_client); }
        public void AutoPilotLocal(int localX, int localY, float z) { SimulatedGrid.AutoPilot(_client, new Vector3(localX, localY, z)); }
        public void AutoPilotCancel() { SimulatedGrid.AutoPilot(_client, null); }
        public void Fly(bool start) { SimulatedGrid.Posture(_client, start ? "Fly" : "StopFly"); }
        public void Stand() { SimulatedGrid.Posture(_client, "Stand"); }
        public void SitOnGround() { SimulatedGrid.Posture(_client, "SitOnGround"); }
        public void Crouch(bool crouching) { SimulatedGrid.Posture(_client, crouching ? "Crouch" : "Stand"); }
        /// <summary>
        /// The argument is ignored, so Jump(false) still posts a jump; in OpenMetaverse, false
        /// releases the jump control.
        /// </summary>
        public void Jump(bool jumping) { SimulatedGrid.Posture(_client, "Jump"); }
        /// <summary>
        /// The offset is not passed on; OpenMetaverse sends it with the sit request, and the agent
        /// sits only after a later Sit call.
        /// </summary>
        public void RequestSit(UUID targetID, Vector3 offset) { SimulatedGrid.Posture(_client, "Sit " + targetID); }
        public void PlayGesture(UUID gestureID) { SimulatedGrid.Record(_client, "Gesture " + gestureID); }
        public void Touch(uint objectLocalID) { SimulatedGrid.Record(_client, "Touch " + objectLocalID); }

        /// <summary>The animations the simulator reports as playing on this agent (animation id, sequence number).</summary>
        public InternalDictionary<UUID, int> SignaledAnimations = new InternalDictionary<UUID, int>();
        public void LookAtEffect(UUID sourceAvatar, UUID targetObject, Vector3d globalOffset, LookAtType type, UUID effectID)
        {
            SimulatedGrid.Record(_client, "LookAt " + targetObject + " " + type);
        }
        public void ScriptQuestionReply(Simulator simulator, UUID itemID, UUID taskID, ScriptPermission permissions)
        {
            // The simulator and itemID arguments are unused; OpenMetaverse sends both with the
            // reply.
            SimulatedGrid.Record(_client, "ScriptReply " + taskID + " " + permissions);
        }

        internal void OnChat(ChatEventArgs e) { var h = ChatFromSimulator; if (h != null) h(this, e); }
        internal void OnIM(InstantMessageEventArgs e) { var h = IM; if (h != null) h(this, e); }
        internal void OnScriptQuestion(ScriptQuestionEventArgs e) { var h = ScriptQuestion; if (h != null) h(this, e); }
        internal void OnTeleport(TeleportEventArgs e) { var h = TeleportProgress; if (h != null) h(this, e); }
    }

    public class ObjectManager
    {
        public event EventHandler<PrimEventArgs> ObjectUpdate;
        public event EventHandler<TerseObjectUpdateEventArgs> TerseObjectUpdate;
        public event EventHandler<KillObjectEventArgs> KillObject;
        public event EventHandler<ObjectPropertiesEventArgs> ObjectProperties;

        /// <summary>Selecting an object makes the simulator send its properties.</summary>
        public void SelectObject(Simulator simulator, uint localID)
        {
            Primitive prim;
            // Nothing comes back for an id that is not in the simulator's ObjectsPrimitives or
            // whose Properties is null; OpenMetaverse sends the selection to the simulator
            // whatever its local cache holds.
            if (simulator != null && simulator.ObjectsPrimitives.TryGetValue(localID, out prim) && prim.Properties != null)
                SimulatedGrid.Reply(() => OnProperties(new ObjectPropertiesEventArgs(prim.Properties)));
        }

        internal void OnUpdate(PrimEventArgs e) { var h = ObjectUpdate; if (h != null) h(this, e); }
        internal void OnTerse(TerseObjectUpdateEventArgs e) { var h = TerseObjectUpdate; if (h != null) h(this, e); }
        internal void OnKill(KillObjectEventArgs e) { var h = KillObject; if (h != null) h(this, e); }
        internal void OnProperties(ObjectPropertiesEventArgs e) { var h = ObjectProperties; if (h != null) h(this, e); }
    }
}
