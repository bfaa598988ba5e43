/*
 * Runs one bot per agent id and routes what each bot reports back to its agent's remote callbacks.
 * Three dictionaries keyed by agent id hold the bots, the status callbacks and the movement
 * callbacks, and each is locked on itself. Connect builds a bot and wires its events to Tell,
 * which looks up the current callback at each event, so a callback subscribed before or after
 * Connect is used alike. Command methods reach the bot through Connected, which throws unless the
 * agent's bot is logged in, while Pause and Resume act on every connected bot at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenMetaverse;
using SLog;
using Zalmetro.Common;
using Zalmetro.OpenSim;
using Zalmetro.OpenSim.Navigation;

namespace BotServer
{
    /// <summary>
    /// Runs one OsBot per agent id for remote controllers (published over .NET Remoting as
    /// "BotServer"); status, sightings and movement of a bot go back to the callbacks its agent
    /// subscribed.
    /// </summary>
    public class Server : MarshalByRefObject
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly Dictionary<int, OsBot> _bots = new Dictionary<int, OsBot>();
        private readonly Dictionary<int, IAgentCallback> _callbacks = new Dictionary<int, IAgentCallback>();
        private readonly Dictionary<int, IAgentMovementCallback> _movementCallbacks = new Dictionary<int, IAgentMovementCallback>();

        /// <summary>
        /// The server lives as long as its host.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Returns null when the agent has no bot or its bot is not connected, and the avatar's
        /// UUID as a string otherwise.
        /// </summary>
        public string GetId(int agentId)
        {
            var bot = Bot(agentId);
            return bot != null && bot.IsConnected ? bot.Client.Self.AgentID.ToString() : null;
        }

        /// <summary>
        /// A second subscription for the same agent replaces the first; only one status callback is
        /// kept per agent.
        /// </summary>
        public void SubscribeAgent(int agentId, IAgentCallback callback)
        {
            lock (_callbacks) _callbacks[agentId] = callback;
        }

        public void SubscribeMovement(int agentId, IAgentMovementCallback callback)
        {
            lock (_movementCallbacks) _movementCallbacks[agentId] = callback;
        }

        /// <summary>
        /// Logs the agent's avatar in as a new bot ("First Last" user name) that navigates with
        /// potential fields; a bot still connected for the agent is kept.
        /// </summary>
        public void Connect(int agentId, string url, string user, string password, string sim, Point3d location, bool teleportHome)
        {
            var old = Bot(agentId);
            if (old != null && old.IsConnected)
            {
                Log.Info("Agent {0} is already connected as '{1} {2}'", agentId, old.FirstName, old.LastName);
                return;
            }
            // Splits on the first space only, so "Ann Lee" gives first name "Ann" and last name
            // "Lee". A single word such as "Ann" gets the last name "Resident", and a null or
            // blank user gives an empty first name.
            var names = (user ?? string.Empty).Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            // A null location becomes Vector3.Zero; otherwise the double coordinates are narrowed
            // to float.
            var bot = new OsBot(names.Length > 0 ? names[0] : string.Empty, names.Length > 1 ? names[1] : "Resident", password, url, sim)
            {
                TeleportHome = teleportHome,
                TeleportLocation = location == null ? Vector3.Zero : new Vector3((float)location.X, (float)location.Y, (float)location.Z)
            };
            var navigation = new NavigationPotentialFields(bot);
            bot.Navigation = navigation;
            // The handlers capture agentId rather than a callback, so Tell picks up whatever
            // callback the agent has subscribed when the event fires.
            bot.StatusChanged += (b, status) => Tell(_callbacks, agentId, c => c.AgentStatusChanged(status));
            // A null Bounds2D sends an empty array. Each 2D bound point takes the object's global
            // Z: bounds (1,2) and (3,4) at Z 25 become (1,2,25) and (3,4,25).
            bot.ObjectDetected += (b, e) => Tell(_movementCallbacks, agentId, c => c.SpottedObject(e.ObjectDetected.ID.ToString(),
                (e.ObjectBounds.Bounds2D ?? new System.Drawing.PointF[0]).Select(p => new Point3d(p.X, p.Y, e.ObjectBounds.GlobalPos.Z)).ToArray()));
            navigation.PositionChanged += (b, p) => Tell(_movementCallbacks, agentId, c => c.PositionChanged(p.X, p.Y, p.Z));
            navigation.PathGenerated += (b, points) => Tell(_movementCallbacks, agentId, c => c.PathGenerated(points.Select(p => new Point3d(p.X, p.Y, p.Z)).ToArray()));
            // A null exception is reported as "Navigation error".
            navigation.PathNavigationError += (b, ex) => Tell(_movementCallbacks, agentId, c => c.PathNavigationError(ex != null ? ex.Message : "Navigation error"));
            navigation.PathNavigationFinished += b => Tell(_movementCallbacks, agentId, c => c.PathNavigationFinished());
            // The bot is stored before logging in, replacing any disconnected one, so that GetId
            // and IsConnected can find it while Login runs.
            lock (_bots) _bots[agentId] = bot;
            Log.Info("Agent {0} logs in as '{1}'", agentId, user);
            bot.Login();
            // A failed login leaves the bot in the dictionary; since it is not connected, a later
            // Connect for the agent replaces it.
            if (!bot.IsConnected)
            {
                Tell(_callbacks, agentId, c => c.AgentStatusChanged("LoginFailed"));
            }
        }

        public void Disconnect(int agentId)
        {
            var bot = Bot(agentId);
            // Unknown or already disconnected agents are ignored, and the bot stays stored.
            if (bot != null && bot.IsConnected) bot.Logout();
        }

        public bool IsConnected(int agentId)
        {
            var bot = Bot(agentId);
            return bot != null && bot.IsConnected;
        }

        /// <summary>
        /// Connected throws InvalidOperationException for an agent without a logged-in bot; over
        /// remoting this reaches the controller that called.
        /// </summary>
        public void RequestSit(int agentId, string objectUUID) { Connected(agentId).RequestSit(objectUUID); }

        public void Stand(int agentId) { Connected(agentId).Client.Self.Stand(); }

        public void Touch(int agentId, string objectUUID)
        {
            var bot = Connected(agentId);
            // Prim gives null for an unparsable id or an object not in the bot's current sim, and
            // then the touch is skipped without a warning.
            var prim = Prim(bot, objectUUID);
            if (prim != null) bot.Client.Self.Touch(prim.LocalID);
        }

        /// <summary>
        /// A click on an object is a touch.
        /// </summary>
        public void Click(int agentId, string objectUUID) { Touch(agentId, objectUUID); }

        /// <summary>
        /// Attaches an item of the bot's inventory (by item id) to the named attachment point.
        /// </summary>
        public void Attach(int agentId, string itemUUID, string attachmentPoint)
        {
            var bot = Connected(agentId);
            // The bot's own inventory is tried first, and the server fetch runs only when it has
            // no such item, waiting up to 1000 ms. A malformed UUID throws here.
            var item = bot.Inventory.GetItem(UUID.Parse(itemUUID)) ?? bot.Client.Inventory.FetchItem(UUID.Parse(itemUUID), bot.Client.Self.AgentID, 1000);
            if (item == null)
            {
                Log.Warn("Agent {0}: no inventory item '{1}' to attach", agentId, itemUUID);
                return;
            }
            // The point name is parsed ignoring case, so "chest" gives AttachmentPoint.Chest; an
            // unknown name throws ArgumentException.
            bot.Client.Appearance.Attach(item, (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), attachmentPoint, true));
        }

        public void GoHome(int agentId) { Connected(agentId).GoHome(); }

        public void Teleport(int agentId, string simName, float x, float y, float z) { Connected(agentId).Teleport(simName, x, y, z); }

        public void StopAllAnimations(int agentId)
        {
            var self = Connected(agentId).Client.Self;
            // The loop runs over a copy of the signaled animations, so stopping them does not
            // change the collection being enumerated.
            foreach (var animation in self.SignaledAnimations.Copy().Keys) self.AnimationStop(animation, true);
        }

        public void SendIM(int agentId, string target, string message) { Connected(agentId).SendIM(target, message); }

        public void ChatShout(int agentId, string message, int channel) { Connected(agentId).ChatShout(message, channel); }

        public void ChatNormal(int agentId, string message, int channel) { Connected(agentId).ChatNormal(message, channel); }

        public void ChatWhisper(int agentId, string message, int channel) { Connected(agentId).Client.Self.Chat(message, channel, ChatType.Whisper); }

        public void PlayGesture(int agentId, string gesture) { Connected(agentId).PlayGesture(gesture); }

        public void PerformCommand(int agentId, string command) { Connected(agentId).PerformCommand(command); }

        /// <summary>
        /// Walks the bot to the point along a planned path; returns when it has arrived or given up.
        /// </summary>
        public void MoveTo(int agentId, float x, float y, float z)
        {
            Connected(agentId).Navigation.SmartApproach(new Vector3(x, y, z), 0f);
        }

        public void Pause()
        {
            // Bots() gives a snapshot taken under the lock, so the stop calls run without holding
            // it.
            foreach (var bot in Bots().Where(b => b.IsConnected)) bot.StopMovement();
        }

        public void Resume()
        {
            foreach (var bot in Bots().Where(b => b.IsConnected)) bot.StartMovement();
        }

        private OsBot Bot(int agentId)
        {
            OsBot bot;
            // A missing agent leaves bot null.
            lock (_bots) _bots.TryGetValue(agentId, out bot);
            return bot;
        }

        private List<OsBot> Bots()
        {
            lock (_bots) return _bots.Values.ToList();
        }

        private OsBot Connected(int agentId)
        {
            var bot = Bot(agentId);
            if (bot == null || !bot.IsConnected) throw new InvalidOperationException("Agent " + agentId + " is not connected");
            return bot;
        }

        private static Primitive Prim(OsBot bot, string objectUUID)
        {
            UUID id;
            if (!UUID.TryParse(objectUUID, out id)) return null;
            // Only the primitives of the sim the bot is currently in are searched.
            return bot.Client.Network.CurrentSim.ObjectsPrimitives.Find(p => p.ID == id);
        }

        /// <summary>
        /// Calls the agent's remote callback; one that can't be reached any more is dropped.
        /// </summary>
        private static void Tell<T>(Dictionary<int, T> callbacks, int agentId, Action<T> call) where T : class
        {
            T callback;
            // The callback is read under the lock, but the remote call below is made outside it,
            // so a slow controller does not hold up other lookups.
            lock (callbacks) callbacks.TryGetValue(agentId, out callback);
            if (callback == null) return;
            try
            {
                call(callback);
            }
            catch (Exception ex)
            {
                Log.Warn("Callback of agent {0} failed, dropping it: {1}", agentId, ex.Message);
                // Removal means later events for this agent are silently skipped until it
                // subscribes again.
                lock (callbacks) callbacks.Remove(agentId);
            }
        }
    }
}
