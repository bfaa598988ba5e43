/*
 * Wraps a libOpenMetaverse GridClient as a scripted avatar. Building the bot creates the client
 * and hooks its network, object and self events. Login connects, restores cached inventory,
 * attachments and wearables from an XML file, applies clothing and appearance genes, then
 * teleports and raises status events. Chat and instant messages are passed to PerformCommand,
 * which acts only on text starting with '/': it animates the avatar, drives the Navigation object
 * or switches following on and off. While following is on, terse object updates move the bot
 * toward the last avatar that spoke. SaveCache writes the same XML that LoadCache reads, and the
 * Appearance and Inventory managers are created lazily and dropped whenever a new client is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using OpenMetaverse;
using SLog;
using Zalmetro.Genetics;
using Zalmetro.OpenSim.Utils;

namespace Zalmetro.OpenSim
{
    /// <summary>
    /// Bot avatar that holds one GridClient at a time; Logout sets Client to null and the next
    /// Login builds a fresh one with fresh handlers and managers.
    /// </summary>
    public class OsBot
    {
        #region statics
        /// <summary>
        /// Signatures of the public events below; each passes the sending bot first so one listener
        /// can serve many bots.
        /// </summary>
        public delegate void StatusChangedDelegate(OsBot sender, string status);
        public delegate void ObjectDetectedDelegate(OsBot sender, ObjectDetectedArgs args);
        public delegate void LoginChangedDelegate(OsBot sender, LoginProgressEventArgs args);
        public delegate void BotDelegate(OsBot sender, EventArgs args);

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public event ObjectDetectedDelegate ObjectDetected;
        public event LoginChangedDelegate LoginStatusChanged;
        public event StatusChangedDelegate StatusChanged;
        public event BotDelegate LoginFinished;

        /// <summary>
        /// Used for locking operations
        /// </summary>
        private static object locker = new object();

        private const int VisibilityDistance = 15;
        /// <summary>
        /// Static, so every bot in the process shares one value; LoginHandler overwrites it with
        /// the water height of whichever region a bot last logged into, and ObjectUpdateHandler
        /// compares avatar heights against it.
        /// </summary>
        public static float WaterLevel;
        #endregion

        #region privates
        /// <summary>
        /// Set whenever a chat or IM sender resolves to an avatar and by the approach commands; the
        /// follow logic moves only toward this avatar.
        /// </summary>
        private Avatar _lastAvatar;
        /// <summary>
        /// Kept between LookAtNearestAvatar calls so the look-at effect is sent only when the
        /// nearest avatar changes.
        /// </summary>
        private Avatar _nearestAvatar;
        /// <summary>
        /// Created on first read of Appearance and reset to null by InitializeClient, so it always
        /// belongs to the current client.
        /// </summary>
        protected OsBotAppearanceManager _appearance;
        protected OsBotInventoryManager _inventory;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OsBot"/> class.
        /// </summary>
        public OsBot()
        {
            // Every bot gets a client with its handlers wired before any credentials are set.
            InitializeClient();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OsBot"/> class.
        /// </summary>
        /// <param name="firstName">First name.</param>
        /// <param name="lastName">Last name.</param>
        /// <param name="password">Password.</param>
        /// <param name="server">Server.</param>
        /// <param name="simulatorName">Simulator name.</param>
        public OsBot(string firstName, string lastName, string password, string server = null,
           string simulatorName = null) : this()
        {
            // this() has already built the client; these values are read only by Login, so
            // changing them later takes effect at the next login.
            FirstName = firstName;
            LastName = lastName;
            Password = password;
            Server = server;
            SimulatorName = simulatorName;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        ~OsBot()
        {
            // Logs only; the finalizer releases nothing.
            Log.Debug("Bot Destroyed '{0} {1}'", FirstName, LastName);
        }

        #region Properties
        /// <summary>
        /// Gets the client.
        /// </summary>
        /// <value>
        /// The client.
        /// </value>
        public GridClient Client { get; private set; }
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName { get; set; }
        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName { get; set; }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public string Server { get; set; }
        /// <summary>
        /// Gets or sets the name of the simulator.
        /// </summary>
        /// <value>
        /// The name of the simulator.
        /// </value>
        public string SimulatorName { get; set; }
        /// <summary>
        /// Gets a value indicating whether this bots uses the teleport home function on login
        /// </summary>
        /// <value>
        /// <c>true</c> if the bot teleports home on login; otherwise, <c>false</c>.
        /// </value>
        public bool TeleportHome { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is connected to the grid
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected { get { return Client != null && Client.Network.Connected; } }
        /// <summary>
        /// Gets or sets the teleport location.
        /// </summary>
        /// <value>
        /// The teleport location.
        /// </value>
        public Vector3 TeleportLocation { get; set; }
        /// <summary>
        /// Gets the appearance.
        /// </summary>
        /// <value>
        /// The appearance.
        /// </value>
        public OsBotAppearanceManager Appearance
        {
            // Lazy creation means a manager exists only once something asks for it; because
            // InitializeClient clears the field, the first read after a new client builds a new
            // manager.
            get
            {
                if (_appearance == null)
                {
                    _appearance = new OsBotAppearanceManager(this);
                }
                return _appearance;
            }
        }
        /// <summary>
        /// Gets the inventory.
        /// </summary>
        /// <value>
        /// The inventory.
        /// </value>
        public OsBotInventoryManager Inventory
        {
            get
            {
                // Same lazy pattern as Appearance, also reset by InitializeClient.
                if (_inventory == null)
                {
                    _inventory = new OsBotInventoryManager(this);
                }
                return _inventory;
            }
        }
        /// <summary>
        /// Gets or sets the navigation that moves the bot.
        /// </summary>
        /// <value>
        /// The navigation.
        /// </value>
        public Navigation.NavigationBase Navigation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the bot follows the last avatar that spoke to it.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it follows that avatar; otherwise, <c>false</c>.
        /// </value>
        private bool FollowAvatar { get; set; }

        /// <summary>
        /// Used in log lines and compared with script owner names in AnswerScriptQuestion; null
        /// parts concatenate as empty text.
        /// </summary>
        private string FullName { get { return FirstName + " " + LastName; } }
        #endregion

        #region ActionMethods

        /// <summary>
        /// Logs the bot in.
        /// </summary>
        public virtual void Login(List<Gene> appearance = null, List<AppearanceItem> wearables = null)
        {
            // Every failure is logged and swallowed, so callers learn of success only from
            // StatusChanged, LoginFinished or IsConnected.
            try
            {
                // Start time for the elapsed-time log line at the end.
                DateTime dtStart = DateTime.Now;
                // Logout sets Client to null, so logging in again after Logout builds a new
                // client, and with it new handlers and managers.
                if (Client == null) InitializeClient();
                if (!string.IsNullOrEmpty(Server))
                {
                    // Without a server the library's default login URI stays in place.
                    Client.Settings.LOGIN_SERVER = Server;
                }
                // The two literals are the channel name and version reported to the grid.
                var loginParams = Client.Network.DefaultLoginParams(FirstName, LastName, Password, "OsBot", "1.0.0");
                Log.Debug(FirstName + " " + LastName + " is connecting to the grid...");
                // LoginHandler runs from LoginProgress while this call is in progress, so with
                // TeleportHome set the home teleport has already been requested by the time it
                // returns.
                if (!Client.Network.Login(loginParams))
                {
                    Log.Warn("Avatar '{0}' login failed: {1}", FullName, Client.Network.LoginMessage);
                    return;
                }
                // Restores the saved attachments and wearables into the appearance manager before
                // clothing is applied below.
                LoadCache();
                try {
                    // An explicit wearables list wins; null or empty falls back to WearDefault. A
                    // failure here is logged and the login carries on.
                    if (wearables != null && wearables.Count > 0)
                    {
                        Log.Debug("Putting on {2} objects {0} {1}'", FirstName, LastName, wearables.Count);
                        Appearance.Wear(wearables, true);
                    }
                    else
                    {
                        Appearance.WearDefault();
                    }
                } catch (Exception ex) {
                    Log.ErrorException(ex, "Error setting wearables!");
                }

                try {
                    // Genes are applied only when a non-empty list is given and at least one of
                    // them differs from what the avatar already has.
                    if (appearance != null && appearance.Count > 0)
                    {
                        var current = Appearance.CurrentAppearance;
                        // True only when some current gene has an Id present in the requested list
                        // with a different Value; requested genes missing from the current set are
                        // ignored. Example: current {1:0.5, 2:0.2} and requested {2:0.7, 3:1.0}
                        // gives true because gene 2 differs, while requested {3:1.0} alone gives
                        // false.
                        var needChange =
                            current.Any(
                                w =>
                                    appearance.Exists(z => w.Id == z.Id && w.Value != z.Value));
                        if (needChange)
                        {
                            Log.Debug("Setting appearance '{0} {1}'", FirstName, LastName);
                            // The whole requested list is saved, not just the genes that differ.
                            Appearance.SaveAppearance(appearance.ToArray(), false);
                        }
                    }
                } catch (Exception ex) {
                    Log.ErrorException(ex, "Error setting appearance!");
                }

                // With TeleportHome set, LoginHandler has already sent the bot home, so the fixed
                // teleport to SimulatorName and TeleportLocation is skipped.
                if (!TeleportHome) Client.Self.Teleport(SimulatorName, TeleportLocation);

                TimeSpan tsdone = DateTime.Now - dtStart;
                // The elapsed span is turned into a DateTime only so it can be formatted; a login
                // of 1 min 5.25 s prints 00:01:05.25.
                var tsout = new DateTime(tsdone.Ticks);
                Log.Info("Avatar '{0} {1}' logged in '{2}'", FirstName, LastName, tsout.ToString("HH:mm:ss.ff"));
                // StatusChanged fires before LoginFinished, and both fire only on this success
                // path.
                OnStatusChanged("LoginFinished");
                OnLoginFinished();
            }
            catch (Exception e)
            {
                Log.ErrorException(e, "Error logging in!");
            }
        }
        /// <summary>
        /// Logs the bot out.
        /// </summary>
        public void Logout()
        {
            // After this, Client is null, so members that use Client throw until Login recreates
            // it, and IsConnected reads false.
            Log.Debug("Logging out '{0}'", FullName);
            Client.Network.Logout();
            Client = null;
            // Cleared so a later session does not resume following an avatar from this one.
            FollowAvatar = false;
        }
        /// <summary>
        /// Starts the movement.
        /// </summary>
        public void StartMovement()
        {
            // Navigation must have been assigned by the caller; this class never creates it.
            Navigation.StartMovement();
            Log.Debug("Movement Started");
        }
        /// <summary>
        /// Stops the movement.
        /// </summary>
        public virtual void StopMovement()
        {
            Navigation.StopMovement();
            Log.Debug("Movement Stopped");
        }

        /// <summary>
        /// Performs the command.
        /// </summary>
        /// <param name="command">The command.</param>
        public void PerformCommand(string command)
        {
            // Adds the '/' so outside callers can pass bare names such as "Wave"; the command runs
            // with no source avatar.
            PerformCommand("/" + command, null);
        }

        /// <summary>
        /// Reads Cache/&lt;FirstName&gt;&lt;LastName&gt;.xml relative to the working directory; a
        /// missing file leaves the current inventory and appearance collections untouched, and a
        /// parse error is logged, possibly after the collections below were already cleared.
        /// </summary>
        public void LoadCache()
        {
            try
            {
                var filename = Path.Combine("Cache", FirstName + LastName + ".xml");
                var attachments = Appearance.Attachments;
                var wares = Appearance.Wearables;
                if (File.Exists(filename))
                {
                    var doc = new XmlDocument();
                    doc.Load(filename);
                    // The inventory manager reads its own item nodes from the same document.
                    Inventory.LoadCachedItems(doc);

                    // Cleared only when the file exists, so the cached list replaces the current
                    // attachments rather than merging with them.
                    attachments.Clear();
                    var items = doc.SelectNodes("//attachment");
                    if (null != items)
                        foreach (XmlNode item in items)
                        {
                            // An attachment node without a uuid attribute, or with a malformed
                            // one, throws here and stops the rest of the restore.
                            var key = UUID.Parse(item.Attributes["uuid"].Value);
                            var attachment = new AttachmentInfo();
                            var pointNode = item.SelectSingleNode("attachmentPoint");
                            // When attachmentPoint is missing or empty the entry is still added
                            // under its key, but with InventoryID, Point and PrimName left at
                            // their defaults.
                            if (null != pointNode && !string.IsNullOrEmpty(pointNode.InnerText))
                            {
                                attachment.InventoryID = key;
                                // Enum.Parse takes the point name that SaveCache wrote with
                                // Point.ToString(), so the names round-trip.
                                attachment.Point = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), pointNode.InnerText);
                                if (item.SelectSingleNode("name") != null)
                                    attachment.PrimName = item.SelectSingleNode("name").InnerText;
                            }
                            attachments.Add(key, attachment);
                        }

                    wares.Clear();
                    var wearables = doc.SelectNodes("//wearable");
                    if (null != wearables)
                        foreach (XmlNode wearable in wearables)
                        {
                            // The type attribute must be a WearableType name, as SaveCache writes
                            // it with a.Key.ToString().
                            var type = (WearableType)Enum.Parse(typeof (WearableType), wearable.Attributes["type"].Value);
                            var data = new AppearanceManager.WearableData
                            {
                                ItemID = UUID.Parse(wearable.Attributes["uuid"].Value)
                            };
                            // Only ItemID is restored; every other WearableData field keeps its
                            // default.
                            wares.Add(type, data);
                        }
                }
            }
            catch (Exception e)
            {
                Log.ErrorException(e, "Error restoring avatar");
            }
        }

        /// <summary>
        /// Writes an Avatar root with inventoryItems, attachments and wearables sections in the
        /// layout LoadCache reads; each section element is written even when its source is null, so
        /// the file always has all three.
        /// </summary>
        public void SaveCache()
        {
            // Created relative to the working directory, the same folder LoadCache reads from.
            if (!Directory.Exists("Cache"))
            {
                Directory.CreateDirectory("Cache");
            }
            var filename = Path.Combine("Cache", FirstName + LastName + ".xml");
            // locker is static, so saves from every bot in the process run one at a time, not just
            // saves from this bot; the directory check above runs outside the lock.
            lock (locker)
            {
                var inventory = Inventory.InventoryItems;
                var attachments = Appearance.Attachments;
                var wearables = Appearance.Wearables;

                // Save items to XML
                var doc = new XmlDocument();
                var wrapper = doc.AppendChild(doc.CreateElement("Avatar"));
                var items = wrapper.AppendChild(doc.CreateElement("inventoryItems"));
                if (null != inventory)
                {
                    foreach (var item in inventory.Values)
                    {
                        // The layout of each item node comes from
                        // OsBotAppearanceManager.AppendItem.
                        OsBotAppearanceManager.AppendItem(items, item);
                    }
                }

                var attachns = wrapper.AppendChild(doc.CreateElement("attachments"));
                if (null != attachments)
                {
                    foreach (var a in attachments)
                    {
                        var attachNode = attachns.AppendChild(doc.CreateElement("attachment"));
                        // The uuid written is the value's InventoryID, not the collection key;
                        // LoadCache uses it as the key on reload.
                        attachNode.Attributes.Append(doc.CreateAttribute("uuid")).Value = a.Value.InventoryID.ToString();
                        var iNode = attachNode.AppendChild(doc.CreateElement("name"));
                        iNode.InnerText = a.Value.PrimName;
                        iNode = attachNode.AppendChild(doc.CreateElement("attachmentPoint"));
                        // Stored as the enum name so LoadCache can parse it back with Enum.Parse.
                        iNode.InnerText = a.Value.Point.ToString();
                    }
                }

                var wear = wrapper.AppendChild(doc.CreateElement("wearables"));
                if (null != wearables)
                {
                    foreach (var a in wearables)
                    {
                        var wareNode = wear.AppendChild(doc.CreateElement("wearable"));
                        wareNode.Attributes.Append(doc.CreateAttribute("uuid")).Value = a.Value.ItemID.ToString();
                        // Only the item id and the slot name are kept for each wearable.
                        wareNode.Attributes.Append(doc.CreateAttribute("type")).Value = a.Key.ToString();
                    }
                }
                // Overwrites any earlier file for this bot.
                doc.Save(filename);
            }
        }
        #endregion

        #region CallBacks
        /// <summary>
        /// Logs each teleport stage and message; no other state changes.
        /// </summary>
        protected virtual void OnTeleportProgress(object sender, TeleportEventArgs e)
        {
            Log.Debug(e.Status + " " + e.Message);
        }

        /// <summary>
        /// Runs on every terse update; non-avatar updates are dropped at once, and nothing else
        /// happens unless /Follow has switched FollowAvatar on.
        /// </summary>
        protected virtual void ObjectUpdateHandler(object sender, TerseObjectUpdateEventArgs ev)
        {
            var data = ev.Update;
            if (!data.Avatar)
                return;

            if (FollowAvatar)
            {
                Avatar av = null;
                try
                {
                    // Looks up the updated avatar by its region-local id; a failed lookup leaves
                    // av null and the update is ignored.
                    Client.Network.CurrentSim.ObjectsAvatars.TryGetValue(ev.Update.LocalID, out av);
                }
                catch (Exception ex)
                {
                    Log.Debug("Unable to find the avatar: " + ex.ToString());
                }

                if (av == null)
                    return;

                // If the avatar that last spoke is no longer in the region's avatar list,
                // following is switched off so the bot stops chasing it.
                if (_lastAvatar == null || !Client.Network.CurrentSim.ObjectsAvatars.ContainsValue(_lastAvatar))
                {
                    FollowAvatar = false;
                    return;
                }

                // Any updated avatar at or below WaterLevel, not only the followed one, starts the
                // bot's FALLDOWN animation, and an update above it stops it.
                if (av.Position.Z <= WaterLevel)
                {
                    Client.Self.AnimationStart(Animations.FALLDOWN, true);
                }
                else
                {
                    Client.Self.AnimationStop(Animations.FALLDOWN, true);
                }

                // Only updates whose avatar name matches the followed avatar move the bot, toward
                // that avatar's position.
                if (null != _lastAvatar && av.Name.Equals(_lastAvatar.Name))
                {
                    Navigation.Approach(_lastAvatar.Position);
                }
            }
        }

        /// <summary>
        /// Records the sender as _lastAvatar when it resolves to an avatar, then passes the whole
        /// IM text on as a possible command.
        /// </summary>
        protected void AnswerIM(object sender, InstantMessageEventArgs e)
        {
            Avatar inAvatar;

            var im = e.IM;
            inAvatar = OsGrid.AvatarByID(im.FromAgentID, e.Simulator);
            if (null != inAvatar)
            {
                _lastAvatar = inAvatar;
            }
            var comm = e.IM.Message;
            // Text without a leading '/' is ignored by PerformCommand, but the sender has already
            // become the follow target.
            PerformCommand(comm, inAvatar);
        }

        protected void AnswerChat(object sender, ChatEventArgs e)
        {
            // Same flow as AnswerIM for local chat: any speaker that resolves to an avatar becomes
            // _lastAvatar even when the line is not a command.
            var inAvatar = OsGrid.AvatarByID(e.SourceID, e.Simulator);
            if (null != inAvatar)
            {
                _lastAvatar = inAvatar;
            }
            var comm = e.Message;
            PerformCommand(comm, inAvatar);
        }

        /// <summary>
        /// Logs the requested permission, removes money and control rights from other owners'
        /// objects, and grants everything else the object asked for.
        /// </summary>
        protected virtual void AnswerScriptQuestion(object sender, ScriptQuestionEventArgs ev)
        {
            var q = ev.Questions;
            var ansS = ev.ObjectOwnerName + "'s object " + ev.ObjectName + " :";
            // Each case matches a single permission only; a request that combines flags, such as
            // Attach with TriggerAnimation, has no case and is logged as '...'.
            switch (q)
            {
                case ScriptPermission.None:
                    ansS += "None";
                    break;
                case ScriptPermission.Attach:
                    ansS += "Attach";
                    break;
                case ScriptPermission.ControlCamera:
                    ansS += "ControlCamera";
                    break;
                case ScriptPermission.Debit:
                    ansS += "Debit";
                    break;
                case ScriptPermission.ChangeJoints:
                    ansS += "ChangeJoints";
                    break;
                case ScriptPermission.ChangeLinks:
                    ansS += "ChangeLinks";
                    break;
                case ScriptPermission.ChangePermissions:
                    ansS += "ChangePermissions";
                    break;
                case ScriptPermission.RemapControls:
                    ansS += "RemapControls";
                    break;
                case ScriptPermission.ReleaseOwnership:
                    ansS += "ReleaseOwnership";
                    break;
                case ScriptPermission.TakeControls:
                    ansS += "TakeControls";
                    break;
                case ScriptPermission.TrackCamera:
                    ansS += "TrackCamera";
                    break;
                case ScriptPermission.TriggerAnimation:
                    ansS += "TriggerAnimation";
                    break;
                default:
                    ansS += "...";
                    break;
            }
            Log.Debug("ScriptQuestion - " + ansS);
            // Another avatar's object may not take the bot's money or controls.
            if (ev.ObjectOwnerName != FullName)
            {
                // Example: a stranger's object asking for Debit|TriggerAnimation is granted
                // TriggerAnimation only, while an object whose owner name equals FullName keeps
                // Debit.
                q &= ~(ScriptPermission.Debit | ScriptPermission.TakeControls);
            }
            // A reply is always sent, so every request is answered with the possibly reduced set.
            Client.Self.ScriptQuestionReply(ev.Simulator, ev.ItemID, ev.TaskID, q);
        }

        protected virtual void LoginHandler(object sender, LoginProgressEventArgs e)
        {
            // Runs for every LoginProgress step; only Success and Failed get extra work, and every
            // status is passed on to LoginStatusChanged listeners.
            if (e.Status == LoginStatus.Success)
            {
                Log.Debug("Bot '{0}' is logged into the grid!", FullName);

                if (TeleportHome)
                {
                    try
                    {
                        Log.Debug("Bot '{0}': Teleporting home ...", FullName);
                        // A GoHome failure is caught here so the login goes on; Login then skips
                        // its own teleport because TeleportHome is set.
                        Client.Self.GoHome();
                    }
                    catch
                    {
                        Log.Warn("Bot '{0}': Can't teleport home! Home not set or not accessible.", FullName);
                    }
                }
                // Sets the shared static WaterLevel from the region this bot logged into; a later
                // login by any bot replaces it.
                WaterLevel = Client.Network.CurrentSim.WaterHeight;
            }
            if (e.Status == LoginStatus.Failed)
            {
                Log.Debug("Login failed: " + Client.Network.LoginMessage);
            }
            OnLoginStatusChanged(e);
        }

        /// <summary>
        /// Only logs the disconnect reason; Client is left assigned, so IsConnected then follows
        /// the library's connection flag.
        /// </summary>
        private void DestroyBot(object sender, DisconnectedEventArgs disconnectedEventArgs)
        {
            if (disconnectedEventArgs.Reason == NetworkManager.DisconnectType.NetworkTimeout)
            {
                Log.Debug("Network connection timed out, disconnected");
            }
            else if (disconnectedEventArgs.Reason == NetworkManager.DisconnectType.ServerInitiated)
            {
                Log.Debug("Server dropped connection: " + disconnectedEventArgs.Message);
            }
            else
            {
                Log.Debug(disconnectedEventArgs.Message);
            }
        }

        /// <summary>
        /// Announces bumps that involve this bot in local chat on channel 0. Both ids are first
        /// looked up as avatars in the current region; if either one is not found, both are looked
        /// up in the primitive table instead.
        /// </summary>
        protected void HandleCollisions(object sender, MeanCollisionEventArgs ev)
        {
            try
            {
                Avatar aggressor;
                Avatar victim;

                if ((aggressor = Client.Network.CurrentSim.ObjectsAvatars.Find(a => a.ID == ev.Aggressor)) != null
                    && (victim = Client.Network.CurrentSim.ObjectsAvatars.Find(a => a.ID == ev.Victim)) != null)
                {
                    // Names are compared, so the bot reacts only when it is the victim or the
                    // aggressor; bumps between two others are ignored.
                    if (victim.Name == Client.Self.Name)
                    {
                        Client.Self.Chat(aggressor.Name + " bumped into you.", 0, ChatType.Normal);
                    }
                    else if (aggressor.Name == Client.Self.Name)
                    {
                        Client.Self.Chat("You bumped into " + victim.Name + ".", 0, ChatType.Normal);
                    }
                }
                else
                {
                    Primitive aggressorPrim;
                    Primitive victimPrim;
                    // Prims are keyed by local id, which this code takes from the low 32 bits of
                    // each UUID's ulong form.
                    if (Client.Network.CurrentSim.ObjectsPrimitives.TryGetValue((uint)ev.Aggressor.GetULong(), out aggressorPrim))
                    {
                        if (Client.Network.CurrentSim.ObjectsPrimitives.TryGetValue((uint)ev.Victim.GetULong(), out victimPrim))
                        {
                            // A prim counts as the bot when its NameValues text equals the bot's
                            // name.
                            if (victimPrim.NameValues.ToString() == Client.Self.Name)
                            {
                                Client.Self.Chat(aggressorPrim.NameValues.ToString() + " bumped into you.", 0, ChatType.Normal);
                            }
                            else if (aggressorPrim.NameValues.ToString() == Client.Self.Name)
                            {
                                Client.Self.Chat("You bumped into " + victimPrim.NameValues.ToString() + ".", 0, ChatType.Normal);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at debug level only and never reach the caller.
                Log.Debug("Error in OnMeanCollision");
                Log.Debug(ex.ToString());
            }
        }

        /// <summary>
        /// Public so that code outside the class can report a detection; listeners get the
        /// primitive, parent, bounds and collision flag as passed.
        /// </summary>
        public virtual void OnObjectDetected(Primitive primitive, Primitive parent, PrimBounds bounds, bool collision)
        {
            // Checked so that raising with no subscribers is a no-op instead of a null call.
            if (ObjectDetected != null)
            {
                ObjectDetected(this, new ObjectDetectedArgs(primitive, parent, bounds, collision));
            }
        }

        public virtual void OnLoginStatusChanged(LoginProgressEventArgs args)
        {
            // Forwards each login stage from LoginHandler to any listeners.
            if (LoginStatusChanged != null)
            {
                LoginStatusChanged(this, args);
            }
        }

        public virtual void OnStatusChanged(string status)
        {
            // Called by Login with "LoginFinished" on success.
            if (StatusChanged != null)
            {
                StatusChanged(this, status);
            }
        }

        protected virtual void OnLoginFinished()
        {
            // Raised last in a successful Login, after StatusChanged.
            if (LoginFinished != null)
            {
                LoginFinished(this, new EventArgs());
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Asks to sit on the object.
        /// </summary>
        /// <param name="objectUUID">The object UUID.</param>
        public void RequestSit(string objectUUID)
        {
            UUID objUUID;
            // The id is parsed first so that a bad string is logged as a warning instead of
            // throwing; the sit offset is zero.
            if (UUID.TryParse(objectUUID, out objUUID))
            {
                Client.Self.RequestSit(objUUID, Vector3.Zero);
                Log.Info("Avatar '{0}' requested sit at '{1}'", FullName, objectUUID);
            }
            else
            {
                Log.Warn(FullName + " RequestSit: Cannot convert '{0}' to UUID", objectUUID);
            }
        }
        /// <summary>
        /// Sends an instant message.
        /// </summary>
        /// <param name="UUIDtarget">The target's UUID.</param>
        /// <param name="message">The message.</param>
        public void SendIM(string UUIDtarget, string message)
        {
            UUID target;
            // Same parse-then-send pattern as RequestSit; the message text itself is not logged.
            if (UUID.TryParse(UUIDtarget, out target))
            {
                Client.Self.InstantMessage(target, message);
                Log.Info("Avatar '{0}' send IM to '{1}'", FullName, UUIDtarget);
            }
            else
            {
                Log.Warn("Avatar '{0}' SendIM: Cannot convert '{1}' to UUID", FullName, UUIDtarget);
            }
        }
        /// <summary>
        /// Says the message in normal chat.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="channel">The channel.</param>
        public void ChatNormal(string message, int channel)
        {
            // Only the bot name and channel are logged, not the message.
            Client.Self.Chat(message, channel, ChatType.Normal);
            Log.Info("Avatar '{0}' chat in channel '{1}'", FullName, channel);
        }
        /// <summary>
        /// Shouts the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="channel">The channel.</param>
        public void ChatShout(string message, int channel)
        {
            // Same as ChatNormal but with shout range.
            Client.Self.Chat(message, channel, ChatType.Shout);
            Log.Info("Avatar '{0}' chat in channel '{1}'", FullName, channel);
        }
        /// <summary>
        /// Plays the gesture.
        /// </summary>
        /// <param name="UUIDgesture">The gesture's UUID.</param>
        public void PlayGesture(string UUIDgesture)
        {
            UUID gesture;
            // Same parse-then-act pattern as RequestSit.
            if (UUID.TryParse(UUIDgesture, out gesture))
            {
                Client.Self.PlayGesture(gesture);
                Log.Info("Avatar '{0}' send IM to '{1}'", FullName, UUIDgesture);
            }
            else
            {
                Log.Warn("Avatar '{0}' PlayGesture: Cannot convert '{1}' to UUID", FullName, UUIDgesture);
            }

        }
        /// <summary>
        /// Teleports the bot home.
        /// </summary>
        public void GoHome()
        {
            // Unlike the call in LoginHandler, no exception is caught here.
            Client.Self.GoHome();
        }
        /// <summary>
        /// Teleports the bot to the position in the named sim.
        /// </summary>
        /// <param name="simName">Name of the sim.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        public void Teleport(string simName, float x, float y, float z)
        {
            // Coordinates are region-local metres inside the named region.
            Vector3 destination = new Vector3(x, y, z);
            Client.Self.Teleport(simName, destination);
        }
        /// <summary>
        /// Initializes the client.
        /// </summary>
        protected virtual void InitializeClient()
        {
            // Each call builds a new GridClient and subscribes this bot's handlers to it; an
            // earlier client is replaced without its handlers being removed.
            Client = new GridClient();
            // The managers work on the client they were made with, so a new client gets new ones.
            _appearance = null;
            _inventory = null;
            Client.Network.LoginProgress += LoginHandler;
            Client.Network.Disconnected += DestroyBot;
            Client.Objects.TerseObjectUpdate += ObjectUpdateHandler;
            Client.Self.MeanCollision += HandleCollisions;
            Client.Self.ScriptQuestion += AnswerScriptQuestion;
            Client.Self.IM += AnswerIM;
            Client.Self.ChatFromSimulator += AnswerChat;
            Client.Self.TeleportProgress += OnTeleportProgress;

            // Throttles set bandwidth shares: wind and cloud data are switched off, while land and
            // task (object) data get 1e6 each.
            Client.Throttle.Wind = 0;
            Client.Throttle.Cloud = 0;
            Client.Throttle.Land = 1e+6f;
            Client.Throttle.Task = 1e+6f;
            // Keeps received terrain patches in memory and connects to a single region at a time.
            Client.Settings.STORE_LAND_PATCHES = true;
            Client.Settings.MULTIPLE_SIMS = false;
        }

        /// <summary>
        /// Performs the command.
        /// </summary>
        /// <param name="inCommand">The command, starting with '/'.</param>
        /// <param name="inAvatar">The avatar the command came from, or null.</param>
        protected virtual void PerformCommand(string inCommand, Avatar inAvatar)
        {
            // Commands are exact, case-sensitive matches; unknown commands do nothing, and any
            // exception is logged and swallowed.
            try
            {
                // Chat and IM text arrives here unfiltered, so this check keeps ordinary
                // conversation from being acted on.
                if (!inCommand.StartsWith("/")) return;

                Log.Info("Performing command '" + inCommand + "'");
                if (inCommand == "/Crouch")
                {
                    Client.Self.Crouch(true);
                }
                else if (inCommand == "/Confused")
                {
                    // The sleeps run on the calling thread, so /Confused blocks its caller for
                    // about four seconds while the three animations start in turn.
                    Client.Self.AnimationStart(Animations.STRETCH, true);
                    Thread.Sleep(2000);
                    Client.Self.AnimationStart(Animations.EXPRESS_SURPRISE, true);
                    Thread.Sleep(2000);
                    Client.Self.AnimationStart(Animations.SHRUG, true);
                }
                else if (inCommand == "/Jump")
                {
                    Client.Self.Jump(false);
                }
                else if (inCommand == "/MoveForward")
                {
                    Navigation.MoveForward();
                }
                else if (inCommand == "/MoveBack")
                {
                    Navigation.MoveBack();
                }
                else if (inCommand == "/TurnLeft")
                {
                    Navigation.TurnLeft();
                }
                else if (inCommand == "/TurnRight")
                {
                    Navigation.TurnRight();
                }
                else if (inCommand == "/MoveLeft")
                {
                    Navigation.MoveLeft();
                }
                else if (inCommand == "/MoveRight")
                {
                    Navigation.MoveRight();
                }
                else if (inCommand == "/Follow")
                {
                    // Following also needs _lastAvatar to be set; ObjectUpdateHandler switches
                    // this off again if that avatar leaves the region.
                    FollowAvatar = true;
                }
                else if (inCommand == "/StopFollow")
                {
                    FollowAvatar = false;
                }
                else if (inCommand == "/Wave")
                {
                    Client.Self.AnimationStart(Animations.HELLO, true);
                }
                else if (inCommand == "/Away")
                {
                    Client.Self.AnimationStart(Animations.AWAY, true);
                }
                else if (inCommand == "/Salute")
                {
                    Client.Self.AnimationStart(Animations.SALUTE, true);
                }
                else if (inCommand == "/Talk")
                {
                    Client.Self.AnimationStart(Animations.TALK, true);
                }
                else if (inCommand == "/Sleep")
                {
                    Client.Self.AnimationStart(Animations.SLEEP, true);
                }
                else if (inCommand == "/Logout")
                {
                    // Unlike Logout, this leaves Client assigned and FollowAvatar unchanged.
                    Client.Network.Logout();
                }
                else if (inCommand == "/Approach" || inCommand == "/Fly")
                {
                    Log.Debug("performCommand->" + inCommand + inAvatar.Position);
                    if (inAvatar != null)
                    {
                        // The source avatar becomes the follow target too; /Fly flies toward its
                        // position, while /Approach uses SmartApproach.
                        var av = inAvatar.Position;
                        _lastAvatar = inAvatar;
                        if (inCommand == "/Fly")
                        {
                            Navigation.ApproachFly(av, 0);
                        }
                        else
                        {
                            Navigation.SmartApproach(av);
                        }
                    }
                }
                else if (inCommand == "/Sit")
                {
                    Client.Self.SitOnGround();
                }
                else if (inCommand == "/Stand")
                {
                    Client.Self.Stand();
                }
                else if (inCommand == "/Dance")
                {
                    Client.Self.AnimationStart(Animations.DANCE1, true);
                    // The dance is stopped after five seconds, blocking the caller meanwhile; /Bow
                    // below works the same way.
                    Thread.Sleep(5000);
                    Client.Self.AnimationStop(Animations.DANCE1, true);
                }
                else if (inCommand == "/Clap")
                {
                    Client.Self.AnimationStart(Animations.CLAP, true);
                }
                else if (inCommand == "/Laugh")
                {
                    Client.Self.AnimationStart(Animations.BELLY_LAUGH, true);
                }
                else if (inCommand == "/Kiss")
                {
                    Client.Self.AnimationStart(Animations.BLOW_KISS, true);
                }
                else if (inCommand == "/Bow")
                {
                    Client.Self.AnimationStart(Animations.BOW, true);
                    Thread.Sleep(5000);
                    Client.Self.AnimationStop(Animations.BOW, true);
                }
                else if (inCommand == "/Run")
                {
                    Client.Self.AnimationStart(Animations.RUN, true);
                }
                else if (inCommand == "/Backflip")
                {
                    Client.Self.AnimationStart(Animations.BACKFLIP, true);
                }
                else if (inCommand == "/Flee")
                {
                    ((Navigation.NavigationPotentialFields)Navigation).Flee(Vector3.Zero, 100, true);
                }
                else if (inCommand == "/Teleport")
                {
                    // Uses the same destination that Login uses when TeleportHome is off.
                    Client.Self.Teleport(SimulatorName, TeleportLocation);
                }
            }
            catch (Exception ex)
            {
                Log.Debug("Error in ControlledSLBot.performCommand");
                Log.Debug(ex.ToString());
            }
        }

        /// <summary>
        /// Looks at the nearest avatar.
        /// </summary>
        protected void LookAtNearestAvatar()
        {
            // Searches within 30 m and sends a Focus look-at only when the nearest avatar differs
            // from the one found on the previous call, so repeated calls do not resend the effect.
            var prev = _nearestAvatar;
            _nearestAvatar = GetNearestAvatar(30);
            if (null != _nearestAvatar && !_nearestAvatar.Equals(prev))
            {
                try
                {
                    Log.Debug("Looking at: " + (_nearestAvatar != null ? _nearestAvatar.FirstName : "noone"));
                    Client.Self.LookAtEffect(Client.Self.AgentID, _nearestAvatar.ID, Vector3d.Zero, LookAtType.Focus,
                        UUID.Zero);
                }
                catch (Exception ex)
                {
                    Log.Debug("Error in LookAtNearestAvatar: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Gets the nearest avatar.
        /// </summary>
        /// <param name="inRadius">The search radius in metres.</param>
        /// <returns></returns>
        protected Avatar GetNearestAvatar(int inRadius)
        {
            // Returns the closest other avatar strictly within inRadius of Navigation.Position, or
            // null when none qualifies or no region is connected.
            var retVal = (Avatar)null;
            var botPos = Navigation.Position;
            if (null == Client.Network.CurrentSim)
            {
                return null;
            }

            var avatars = Client.Network.CurrentSim.ObjectsAvatars.FindAll(a =>
            {
                // The bot's own avatar is never a candidate.
                if (a.ID.Equals(Client.Self.AgentID))
                    return false;

                // Keeps only avatars equal to the entry OsGrid.AvatarByID returns for the same id
                // in this region.
                if (!a.Equals(OsGrid.AvatarByID(a.ID, Client.Network.CurrentSim)))
                    return false;

                var distance = Vector3.Distance(botPos, a.Position);
                return distance < inRadius;
            });
            // Example: with candidates at 9 m and then 4 m, the 9 m one is taken first and then
            // replaced by the 4 m one; because the comparison is strict, a tie keeps the earlier
            // avatar.
            avatars.ForEach(a =>
            {
                if (null == retVal || Vector3.Distance(botPos, a.Position) < Vector3.Distance(
                              botPos, retVal.Position))
                {
                    retVal = a;
                }
            });

            return retVal;
        }

        /// <summary>
        /// Determines whether the end velocity is slower than the start velocity.
        /// </summary>
        /// <param name="startVelocity">The start velocity.</param>
        /// <param name="endVelocity">The end velocity.</param>
        /// <returns></returns>
        private static bool IsVelocityDecrease(Vector3 startVelocity, Vector3 endVelocity)
        {
            // Compares magnitudes only, so a change of direction at the same speed is not a
            // decrease.
            return startVelocity.Length() > endVelocity.Length();
        }

        /// <summary>
        /// Discretizes the position.
        /// </summary>
        /// <param name="inPos">The position to cut to whole metres.</param>
        /// <returns></returns>
        private static Vector3 DiscretizePosition(Vector3 inPos)
        {
            // The int cast truncates toward zero: (3.9, -2.7, 20.5) becomes (3, -2, 20), so
            // negative coordinates move up rather than down.
            float discX = (int)inPos.X;
            float discY = (int)inPos.Y;
            float discZ = (int)inPos.Z;
            return new Vector3(discX, discY, discZ);
        }

        #endregion
    }
}
