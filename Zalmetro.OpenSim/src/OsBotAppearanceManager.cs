/*
 * Manages a bot avatar's wearables and attachments, and maps its visual parameters to genes of a
 * human genotype. A static constructor registers that genotype once, with one gene per visual
 * parameter, one reference gene per wearable category and one per attachment point. Wearing an
 * outfit starts in the AppearanceItem overload of Wear, which finds the item in the bot's
 * inventory, copies it from the library or builds a new body part. Those paths end in the private
 * InventoryItem overload, which counts down _outfitSize so the outer Wear call can stop waiting.
 * Saving genes writes values into the client's wearable assets and then blocks in
 * WaitSetAppearance until the server confirms, while Attachments is filled both by prim scans and
 * by object-detection and object-properties events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OpenMetaverse;
using OpenMetaverse.Assets;
using OpenMetaverse.Packets;
using OpenMetaverse.Imaging;
using OpenMetaverse.Rendering;
using System.Linq;
using Zalmetro.Genetics;
using System.Threading;
using System.Xml;

namespace Zalmetro.OpenSim
{
    /// <summary>
    /// Each instance serves one bot, subscribing to its detection and object-properties events in
    /// the constructor.
    /// </summary>
    public class OsBotAppearanceManager
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so every instance shares it; it guards the _outfitSize countdown and writes to
        /// the bot's inventory cache made from callback threads.
        /// </summary>
        private static object _locker = new object();
        /// <summary>
        /// Signalled by CheckOutfitComplete once _outfitSize reaches zero; the list overload of
        /// Wear waits on it for up to 60 seconds.
        /// </summary>
        private AutoResetEvent _outfitWaitSet = new AutoResetEvent(false);
        private OsBot _bot;
        private AutoResetEvent _itemCreated = new AutoResetEvent(false);
        private const string GenotypeId = "os";
        private static List<string> _wearableTypes;
        private static List<string> _attachmentPoints;
        /// <summary>
        /// Genes handed to SaveAppearance or SaveAppearanceAsync, kept in a field so the worker
        /// thread can read them; a later call replaces them.
        /// </summary>
        private Gene[] _genes;
        private List<AppearanceItem> _outfit;
        /// <summary>
        /// Cached genes behind CurrentAppearance; an empty list means the next read reloads them
        /// from the server.
        /// </summary>
        private List<Gene> _currentAppearance;
        /// <summary>
        /// Count of outfit pieces still to be worn, set by the list overload of Wear and
        /// decremented by CheckOutfitComplete.
        /// </summary>
        private int _outfitSize;

        public OsBotAppearanceManager(OsBot bot)
        {
            Attachments = new Dictionary<UUID, AttachmentInfo>();
            Wearables = new Dictionary<WearableType, AppearanceManager.WearableData>();
            _bot = bot;
            // Detected prims parented to the avatar are tracked as attachments, and their
            // properties fill in names and inventory IDs once they arrive.
            _bot.ObjectDetected += WorldObjectDetected;
            _bot.Client.Objects.ObjectProperties += LoadObjectProperties;
            Client = _bot.Client;            
            _outfit = new List<AppearanceItem>();
            _currentAppearance = new List<Gene>();
        }        

        /// <summary>
        /// Registers the genotype before any instance or static member is used, so GetGenotypeById
        /// in LoadAppearanceFromServer can find it.
        /// </summary>
        static OsBotAppearanceManager()
        {            
            InitOsGenotype();            
        }

        /// <summary>
        /// Initialize the OS genotype
        /// </summary>
        public static void InitOsGenotype()
        {
            // Locking the shared list keeps two callers from registering the genotype twice; the
            // check returns early if a genotype with this ID is already present.
            lock (GenotypeManager.Genotypes)
            {
                if (GenotypeManager.Genotypes.Any(w => w.Id == GenotypeId))
                {
                    return;
                }
                HumanGenotype genotype = new HumanGenotype();
                // Reference-gene IDs start here and grow by one per new wearable category, then
                // per attachment point; LoadAppearanceFromServer finds them by looking at IDs of
                // 100000 and up. Example: if the first two categories met are shape and skin, they
                // get 100000 and 100001, and the first attachment point gets the next free number.
                int key = 100000;
                List<string> wearableList = new List<string>();
                // Categories are numbered in the order VisualParams.Params yields them, so that
                // order fixes the reference IDs.
                foreach (var pair in VisualParams.Params)
                {
                    VisualParam p = pair.Value;
                    string name = (string.IsNullOrEmpty(p.Label) ? p.Name : p.Label);
                    GeneticParameter parameter = new GeneticParameter()
                                                     {
                                                         Category = p.Wearable,
                                                         DefaultValue = p.DefaultValue,
                                                         LabelMax = p.LabelMax,
                                                         LabelMin = p.LabelMin,
                                                         MinValue = p.MinValue,
                                                         MaxValue = p.MaxValue,
                                                         Id = p.ParamID,
                                                         Name = name
                                                     };
                    if (p.Wearable.ToString().ToLower() == "skin")
                    {
                        parameter.GenderSpecific = true;
                    }
                    genotype.GeneticParameters.Add(parameter.Id, parameter);

                    // Add wearable reference gene for category
                    if (!wearableList.Any(w => w == p.Wearable))
                    {
                        wearableList.Add(p.Wearable);
                        // The category name is used as both Name and Category of the reference
                        // gene, which is how LoadAppearanceFromServer later finds its ID.
                        genotype.ReferenceGenes.Add(key);
                        GeneticParameter wearable = new GeneticParameter()
                                                        {
                                                            Category = p.Wearable,
                                                            Id = key,
                                                            Name = p.Wearable
                                                        };
                        genotype.GeneticParameters.Add(key, wearable);
                        key++;
                    }                    
                }

                // Each AttachmentPoint name becomes a gene ranging from -1, not wearing, to 1,
                // wearing, defaulting to not wearing, and is also listed as a reference gene.
                string[] pointNames = Enum.GetNames(typeof(AttachmentPoint));
                foreach (string pname in pointNames)
                {
                    GeneticParameter ap = new GeneticParameter()
                                              {
                                                  Category = "Attachment",
                                                  DefaultValue = -1,
                                                  LabelMax = "Wearing",
                                                  LabelMin = "Not Wearing",
                                                  MinValue = -1,
                                                  MaxValue = 1,
                                                  Id = key++,
                                                  Name = pname
                                              };
                    genotype.GeneticParameters.Add(ap.Id, ap);
                    genotype.ReferenceGenes.Add(ap.Id);
                }
                GenotypeManager.Genotypes.Add(genotype);
            }
        }

        public Dictionary<WearableType, AppearanceManager.WearableData> Wearables { get; private set; }
        public Dictionary<UUID, AttachmentInfo> Attachments { get; private set; }

        private GridClient Client { get; set; }

        /// <summary>
        /// Reads reload from the server whenever the cache is null or empty; Wear clears the cache
        /// on each clothing change and a save refills it with the saved genes.
        /// LoadAppearanceFromServer can return null, which is then stored and returned.
        /// </summary>
        public List<Gene> CurrentAppearance
        {
            get
            {
                if (_currentAppearance == null || _currentAppearance.Count == 0)
                {
                    _currentAppearance = LoadAppearanceFromServer();
                }
                return _currentAppearance;
            }
        }

        public static List<string> WearableTypes
        {
            get
            {
                // Built once from the WearableType enum names and then reused.
                if (_wearableTypes == null)
                {
                    Array types = Enum.GetValues(typeof (WearableType));
                    _wearableTypes = new List<string>();
                    foreach (var type in types)
                    {
                        _wearableTypes.Add(type.ToString());
                    }
                }
                return _wearableTypes;
            }
        }

        public static List<string> AttachmentPoints
        {
            get
            {
                // Built once from the AttachmentPoint enum names and then reused.
                if (_attachmentPoints == null)
                {
                    Array types = Enum.GetValues(typeof (AttachmentPoint));
                    _attachmentPoints = new List<string>();
                    foreach (var type in types)
                    {
                        _attachmentPoints.Add(type.ToString());
                    }
                }
                return _attachmentPoints;
            }
        }

        /// <summary>
        /// The name goes through CreateType, so it is case-insensitive, and a name that is no
        /// WearableType gives false instead of an exception.
        /// </summary>
        public bool IsWearing(string stype)
        {
            return CreateType(stype) != null &&
                             Client.Appearance.GetWearables().ContainsKey((WearableType) CreateType(stype));
        }

        public bool IsWearing(WearableType type)
        {
            return Client.Appearance.GetWearables().ContainsKey(type);
        }

        /// <summary>
        /// Rebuilds Attachments from the current simulator's prims whose parent is the avatar,
        /// keyed by the inventory item ID in the prim's AttachItemID name-value. A prim without
        /// that entry gets UUID.Zero as its key, so only the first such prim is kept. Errors are
        /// logged, not thrown, leaving whatever was added before the failure.
        /// </summary>
        private void LoadAttachments()
        {
            try
            {
                Attachments.Clear();
                List<Primitive> avPrimitives = Client.Network.CurrentSim.ObjectsPrimitives.FindAll(
                    delegate(Primitive prim)
                    {
                        return (prim.ParentID == Client.Self.LocalID);
                    }
                );
                foreach (Primitive p in avPrimitives)
                {
                    if (p.NameValues == null)
                        continue;
                    UUID itemId = UUID.Zero;
                    for (int i = 0; i < p.NameValues.Length; i++)
                    {
                        if (p.NameValues[i].Name != "AttachItemID") continue;
                        itemId = (UUID) p.NameValues[i].Value.ToString();
                        break;
                    }
                    if (!Attachments.ContainsKey(itemId))
                    {
                        var info = new AttachmentInfo()
                                   {
                                       InventoryID = itemId,
                                       MarkedAttached = true,
                                       Prim = p,
                                       Point = p.PrimData.AttachmentPoint,
                                       PrimID = p.ID
                                   };
                        Attachments.Add(itemId, info);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException(ex, "Error loading attachments: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces each worn wearable that the bot's inventory does not know, or whose name starts
        /// with "Default", with the item named "Gm" plus its type, e.g. a Shape becomes "GmShape".
        /// The entries are marked Bodypart so Wear creates them when missing, and passing true
        /// takes off worn items whose names are not in the list.
        /// </summary>
        public void WearDefault()
        {
            LoadWearables();
            List<AppearanceItem> list = new List<AppearanceItem>();
            foreach (WearableType type in Wearables.Keys)
            {
                InventoryItem item = _bot.Inventory.GetItem(Wearables[type].ItemID);
                if (item == null || (item.Name.StartsWith("Default")))
                {
                    list.Add(new AppearanceItem(){Name = "Gm" + type, Type = type.ToString(), AssetType = "Bodypart"});
                }
            }
            this.Wear(list, true);            
        }

        public bool Wear(List<AppearanceItem> outfit, bool removeOldApparel = false)
        {
            // The passed list becomes the shared outfit, so later single-piece Wear calls append
            // to it and Wear(InventoryItem) looks up attachment points in it.
            _outfit = outfit;
            if (outfit == null || outfit.Count == 0)
            {
                return false;
            }
            // RemoveOldApparel deletes already-worn entries from this same list, so it must run
            // before _outfitSize is taken; otherwise the count would include pieces that never
            // call CheckOutfitComplete.
            if (removeOldApparel)
            {
                RemoveOldApparel(outfit);
            }
            bool await = _outfit.Count > 0;
            _outfitSize = _outfit.Count;
            // Each piece reaches CheckOutfitComplete once it is worn, attached or lacks asset
            // data, possibly later on a callback thread.
            foreach (AppearanceItem part in outfit)
            {
                Wear(part);
            }
            
            // wait while items/attachments are being added to the agents outfit

            if (await) WaitSetAppearance();
            Log.Debug("Waiting for '{0}' pieces to wear", _outfitSize);
            // A timeout only logs a warning; the method still reports the outfit as worn and
            // returns true.
            if (!_outfitWaitSet.WaitOne(60000))
            {
                Log.Warn("Setting outfit timed out!");
                          
            }

            _bot.OnStatusChanged("WearingOutfit");
            return true;
        }

        /// <summary>
        /// Looks for the item by name first in the bot's inventory, then in the library, and
        /// otherwise creates it if it is a body part. A library hit starts a copy into the root
        /// folder and returns true at once, and BodyPartCopied wears the copy later. Only a missing
        /// item that is not a body part gives false.
        /// </summary>
        public bool Wear(AppearanceItem outfitPart)
        {
            if (outfitPart == null)
            {
                return false;
            }
            // Adding it here lets Wear(InventoryItem) find this piece's attachment points by name
            // when it is worn on its own.
            if (!_outfit.Contains(outfitPart))
            {
                _outfit.Add(outfitPart);
            }
            InventoryItem item = _bot.Inventory.GetItem(outfitPart.Name);
            if (item != null)
            {
                Wear(item);
            }
            if (item == null)
            {
                item = _bot.Inventory.GetLibraryItem(outfitPart.Name);
                if (item != null)
                {
                    Client.Inventory.RequestCopyItem(item.UUID,
                                                     Client.Inventory.Store.RootFolder.UUID, 
                                                     outfitPart.Name, BodyPartCopied);
                }
            }                
            // AssetType is compared exactly, so the string must be "Bodypart" with that casing;
            // CreateBodyPart uploads a new asset and ItemCreatedCallback wears the result.
            if (item == null && outfitPart.AssetType.Equals("Bodypart"))
            {
                Log.Info("Cannot get inventory item '{0}'. Creating bodypart!", outfitPart.Name);
                CreateBodyPart(outfitPart.Name, outfitPart.Type);
            }
            else if (item == null)
            {
                Log.Warn("Cannot get inventory item '{0}'. It does not exist!", outfitPart.Name);
                return false;
            }            
            return true;
        }

        /// <summary>
        /// Takes the given item and ensures its wearing it.
        /// </summary>
        /// <param name="item"></param>
        private void Wear(InventoryItem item)
        {
            // Items whose description marks them as cached are swapped for the full item from the
            // bot's cache or cached library before use.
            if (item.Description.Equals("cached_item"))
            {
                item = _bot.Inventory.GetCachedItem(item);
            }
            else if (item.Description.Equals("cached_library"))
            {
                item = _bot.Inventory.GetCachedLibrary(item);
            }
            if(item == null)
            {
                Log.Warn("Unable to wear item!");
                return;
            }
            // Matched by name, so two outfit entries with the same name share the first one's
            // attachment points.
            AppearanceItem outfitItem = _outfit.Find(w => w.Name == item.Name);
            // Entries without attachment points are worn as clothing or body parts; clearing
            // _currentAppearance makes the next CurrentAppearance read reload genes from the
            // server.
            if (outfitItem == null || outfitItem.AttachmentPoints == null ||
                outfitItem.AttachmentPoints.Length == 0)
            {
                
                Client.Appearance.AddToOutfit(item);
                Log.Debug("'{0} {1}' is wearing '{2}'", _bot.FirstName, _bot.LastName, item.Name);                
                _currentAppearance.Clear();                
                _bot.OnStatusChanged("AppearanceChanged");
            }
            else
            {
                // Only the first listed point is used, and Enum.Parse is case-sensitive here and
                // throws for a name that is no AttachmentPoint member.
                var point = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), outfitItem.AttachmentPoints[0]);
                Client.Appearance.Attach(item, point);
                // An entry already tracked under this item UUID is replaced.
                Attachments[item.UUID] = new AttachmentInfo(){InventoryID = item.UUID, MarkedAttached = true};
                Log.Info("'{0} {1}' attaching '{2}' to '{3}'", _bot.FirstName, _bot.LastName, item.Name, point);                
            }            
            // Both branches count one piece toward finishing the outfit.
            CheckOutfitComplete();
        }

        /// <summary>
        /// Loads the appearance parameters from the clients agent
        /// </summary>
        /// <returns></returns>
        private List<Gene> LoadAppearanceFromServer()
        {
            // Builds one gene per visual parameter of each worn wearable whose asset holds a value
            // for it, with a reference gene placed ahead of each category's first parameter.
            // Wearables is refreshed first so the lookup by type further down has data.
            LoadWearables();
            GenotypeDescription genotype = GenotypeManager.GetGenotypeById(GenotypeId);
            List<Gene> list = new List<Gene>();
            if (Client == null && !Client.Network.Connected)
            {
                Log.Warn("Unable to load appearance from server, client '{0} {1}' not connected", _bot.FirstName, _bot.LastName);
                return null;
            }

            // Iterate over the whole visual params
            foreach (var param in VisualParams.Params)
            {
                VisualParam p = param.Value;
                // Reads as Group != 0 or both label and name empty, since && binds tighter than
                // ||; only group 0 parameters with a label or name pass.
                if(p.Group != 0 || string.IsNullOrEmpty(p.Label) && string.IsNullOrEmpty(p.Name))
                    continue;
                // The parameter's category is parsed case-insensitively; categories that are no
                // WearableType, or are not worn, are skipped.
                WearableType? type =CreateType(p.Wearable);
                if (type == null)
                    continue;
                if(!IsWearing(type.Value))
                    continue;
                string stype = type.ToString().ToLower();
                // One reference gene per worn category. Its ID is the one the genotype gave that
                // category.
                if (!list.Any(w => w.Descriptor.Category == stype))
                {
                    // Add the wearable gene as reference
                    Gene refGene = new Gene()
                                       {
                                           Id = genotype.GeneticParameters.Values.First(g => g.Id >= 100000 && g.Category == p.Wearable && g.Name == p.Wearable).Id
                                       };
                    // The ID lookup uses First, which throws if the genotype holds no reference
                    // gene for this category; InitOsGenotype creates one for every category in
                    // VisualParams.Params.
                    list.Add(refGene);
                }
                
                var data = Wearables[type.Value];
                // Only values present in the worn asset become genes; missing ones are left out
                // rather than given defaults.
                if (data.Asset != null && data.Asset.Params.ContainsKey(p.ParamID))
                {
                   
                    var par = genotype.GeneticParameters[p.ParamID];
                    float value = data.Asset.Params[p.ParamID];                    
                    Gene gene = new Gene(p.ParamID, value);
                    list.Add(gene);
                }
            }
            return list;
        }

        /// <summary>
        /// Runs the save on the calling thread and returns its result.
        /// </summary>
        public bool SaveAppearance(Gene[] genes, bool persist)
        {
            _genes = genes;
            return SaveAppearanceThread(persist);           
        }

        /// <summary>
        /// Returns true as soon as the thread starts; the save's real outcome is only logged. As a
        /// background thread it does not keep the process alive.
        /// </summary>
        public bool SaveAppearanceAsync(Gene[] genes, bool persist)
        {
            _genes = genes;
            Thread thread = new Thread(ret =>
                                           {
                                               SaveAppearanceThread(persist);                                               
                                           });
            thread.Name = "Save Appearance";
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        /// <summary>
        /// Writes every non-reference gene into the matching wearable asset, then asks for a
        /// rebaked appearance and waits for the server's reply, and finally replaces the cached
        /// appearance with the saved genes. Any exception, including from First when no gene has
        /// the ID it looks for, is logged and gives false.
        /// </summary>
        private bool SaveAppearanceThread(bool persist)
        {
            try
            {
                if (Client == null || !Client.Network.Connected)
                {
                    Log.Warn("Unable to save appearance to server, client '{0} {1}' not connected", _bot.FirstName, _bot.LastName);
                    return false;
                }
                foreach (Gene gene in _genes)
                {
                    if(!gene.Type.Equals(GeneType.Reference))
                    {
                        // gene.Category is parsed by CreateType; an unknown category name is
                        // skipped, as is a parameter the worn asset does not contain.
                        SetWearableValue(gene.Category, gene.Id, gene.Value);
                    }                    
                }
                Log.Debug("Gender is {0}", _genes.First(w => w.Id == 80).Value);
                WaitSetAppearance(true);
                _currentAppearance.Clear();
                _currentAppearance.AddRange(_genes);
            }
            catch (Exception exception)
            {
                Log.ErrorException(exception, "Unable to set appearance!");
                return false;
            }

            return true;
        }

        private void WearCreatedItem(bool success, string status, UUID itemID, UUID assetID)
        {
            if (!success)
            {
                Log.Error("Error creating wearable item!");
                return;
            }
            // Waits up to 5 seconds for the new item. _itemCreated is set whether or not the item was found,
            // but not when creation failed.
            InventoryItem item = Client.Inventory.FetchItem(itemID, Client.Self.AgentID, 5000);
            if (item != null)
            {
                Thread.Sleep(500);
                Client.Appearance.AddToOutfit(item);
                Log.Info("Item created, will wear item!");
            }
            else
            {
                Log.Info("Item created, but could not find it in the inventory!");
            }
            _itemCreated.Set();
        }

        /// <summary>
        /// Will wait while the clients appearance is being requested.
        /// </summary>
        public void WaitSetAppearance(bool forceRebake = false)
        {
            // The below ensures execution is blocked until the server sends a set
            // appearance event. We use an event instead of the RequestSetAppearance() return value
            // as the event is triggered even when there is no changes to the appearance. Otherwise, the
            // event would never trigger if the appearance does not change which will block
            // the below forever.
            AutoResetEvent setAppearance = new AutoResetEvent(false);
            bool success = false;
            // Up to four requests, each waiting ten seconds, so a caller can block for about forty
            // seconds before giving up. Success comes from the AppearanceSet handler, not from the
            // request call.
            for (int i = 0; i < 4; i++)
            {
                EventHandler<AppearanceSetEventArgs> callback = (sender, ev) =>
                                                                    {
                                                                            success = true;
                                                                            setAppearance.Set();
                                                                        
                                                                    };
                // A new handler is attached on each try and detached once the event arrives.
                Client.Appearance.AppearanceSet += callback;
                Client.Appearance.RequestSetAppearance(forceRebake);
                if (setAppearance.WaitOne(10000, false) == false)
                {
                    success = false;
                }
                else
                {
                    Client.Appearance.AppearanceSet -= callback;
                    break;
                }
            }
            // Wearables is refreshed whether or not the server answered.
            LoadWearables();
            if (!success)
            {
                Log.Error("Error setting appearance");
            }
        }

        /// <summary>
        /// Returns false only when the name is no WearableType.
        /// </summary>
        public bool SetWearableValue(string stype, int id, float value)
        {
            WearableType? type = CreateType(stype);
            return type == null ? false : SetWearableValue((WearableType) type, id, value);
        }

        /// <summary>
        /// Returns true even when nothing is written: a disconnected client, a wearable not worn, a
        /// missing asset or a parameter the asset lacks all leave values unchanged. The value goes
        /// into both the bot's appearance data and the client's wearable asset.
        /// </summary>
        private bool SetWearableValue(WearableType type, int id, float value)
        {
            if (Client == null || !Client.Network.Connected || Client.Appearance.GetWearables() == null || 
                !Client.Appearance.GetWearables().ContainsKey(type) || 
                Client.Appearance.GetWearables()[type].Asset == null)
                return true;
            if(!Client.Appearance.GetWearables()[type].Asset.Params.ContainsKey(id))
                return true;
            // When the bot holds no wearables yet, it takes the client's dictionary before the
            // write below.
            if(_bot.Appearance.Wearables.Count == 0)
                _bot.Appearance.Wearables = this.Client.Appearance.GetWearables();
            _bot.Appearance.Wearables[type].Asset.Params[id] = value;
            Client.Appearance.GetWearables()[type].Asset.Params[id] = value;
            return true;
        }

        /// <summary>
        /// Takes off every worn wearable whose inventory name is not in items, and removes from
        /// items those already worn so they are not worn again. Worn wearables the bot's inventory
        /// does not know are left on. All attachments are then detached, whatever items lists, and
        /// errors are logged and swallowed.
        /// </summary>
        private void RemoveOldApparel(List<AppearanceItem> items)
        {
            LoadWearables();
            try
            {                
                foreach (var oldApparel in Wearables)
                {
                    InventoryItem item;
                    if (_bot.Inventory.InventoryItems.TryGetValue(oldApparel.Value.ItemID, out item))
                    {
                        var found = items.FirstOrDefault(w => w.Name == item.Name);
                        if (found == null)
                        {
                            Client.Appearance.RemoveFromOutfit(item);
                            Log.Debug("Removing '{0}'", item.Name);                           
                        }
                        else
                        {
                            Log.Debug("Already wearing '{0}'", item.Name);
                            // Removing from the list passed in changes the caller's outfit, which
                            // the list overload of Wear relies on when it counts pieces.
                            items.Remove(found);
                        }
                    }
                }
                // Cleared here; the next LoadWearables refills it from the client.
                Wearables.Clear();
                RemoveOldAttachments();
            }
            catch (Exception exception)
            {
                Log.ErrorException(exception, "Error removing old apparel!");
            }            
        }
        
        /// <summary>
        /// Detaches every tracked attachment whose inventory ID the bot's inventory knows, waits
        /// for the server to apply the change and rescans.
        /// </summary>
        public void RemoveOldAttachments()
        {
            
            LoadAttachments();                     
            bool detachedAny = false;
            foreach (var pair in Attachments)
            {
                InventoryItem item;
                if (_bot.Inventory.InventoryItems.TryGetValue(pair.Value.InventoryID, out item))
                {

                    Client.Appearance.Detach(item);
                    detachedAny = true;
                    Log.Debug("Detaching '{0}'", item.Name);
                       
                }
                else
                {
                    Log.Warn("Was not able to detach unknown item '{0}'",
                             pair.Value.Item != null ? pair.Value.Item.Name : pair.Key.ToString());
                }
            }
            Attachments.Clear();
            WaitSetAppearance();
            LoadAttachments();
            // Repeats while a pass detached something and a reload still finds attachments.
            if (detachedAny && Attachments.Count > 0)
            {
                RemoveOldAttachments();
            }
            
        }

        /// <summary>
        /// Saves the worn set as new body-part copies in a fresh "Outfit" folder, all sharing one
        /// time-stamp suffix in hour-minute-second-day-month-year order.
        /// </summary>
        public void CreateOutfit()
        {
            LoadWearables();
            string suffix;
            suffix = DateTime.Now.ToString("-HH-mm-ss-dd-MM-yyyy");
            UUID folderId = _bot.Inventory.CreateFolder("Outfit" + suffix);
            foreach (var item in Wearables)
            {
                InventoryItem invItem = _bot.Inventory.GetItem(item.Value.ItemID);
                // Keeping only the text before the first '-' drops an earlier suffix, so a copy of
                // "Hair-..." is named "Hair" plus the new suffix instead of stacking suffixes; an
                // item unknown to the inventory is named after its type. The current asset is
                // passed so the copy keeps its parameter values.
                CreateBodyPart((invItem != null ? invItem.Name.Split('-')[0] : item.Key.ToString()) + suffix, item.Key.ToString(), folderId, item.Value.Asset);
            }
        }

        /// <summary>
        /// Matches name and wearable exactly, within group 0; with no match it returns a new empty
        /// VisualParam instead of null.
        /// </summary>
        public static VisualParam Find(string name, string wearable)
        {
            foreach (var param in VisualParams.Params)
            {
                if (param.Value.Name != name || param.Value.Wearable != wearable || param.Value.Group != 0)
                    continue;
                return param.Value;
            }
            return new VisualParam();
        }

        public static VisualParam Find(int id)
        {
            return VisualParams.Params[id];
        }
        
        /// <summary>
        /// Case-insensitive, and Enum.TryParse also accepts numeric strings; an unknown name gives
        /// null rather than an exception.
        /// </summary>
        public WearableType? CreateType(string stype)
        {
            WearableType type;
            if(Enum.TryParse(stype, true, out type))
            {
                return type;
            }
            return null;
        }

        /// <summary>
        /// Polls the client until it reports at least one wearable. Tracing i: reads happen at i =
        /// 0 to 6 with a one-second sleep between them, so an avatar with nothing worn costs about
        /// six seconds and leaves Wearables empty.
        /// </summary>
        private void LoadWearables()
        {
            int i = 0;
            while (true)
            {
                Wearables = Client.Appearance.GetWearables();
                if (Wearables.Count > 0 || i > 5) // try for five seconds
                    break;
                Thread.Sleep(1000); //Server has not sent info of things he is wearing, wait a second and try again
                i++;
            }
        }

        /// <summary>
        /// Tracks prims parented to the avatar under their prim ID, unlike LoadAttachments, which
        /// keys by inventory item ID. Selecting the object asks the simulator for its properties,
        /// which LoadObjectProperties handles.
        /// </summary>
        void WorldObjectDetected(OsBot agent, ObjectDetectedArgs args)
        {
            
            if (args.ObjectDetected.ParentID == Client.Self.LocalID)
            {
                // Make sure we keep track of all infos
                if (!Attachments.ContainsKey(args.ObjectDetected.ID))
                {
                    var info = new AttachmentInfo()
                               {
                                   
                                   MarkedAttached = true,
                                   Prim = args.ObjectDetected,
                                   Point = args.ObjectDetected.PrimData.AttachmentPoint,
                                   PrimID = args.ObjectDetected.ID
                               };
                    Client.Objects.SelectObject(Client.Network.CurrentSim, args.ObjectDetected.LocalID);
                    
                    Attachments.Add(args.ObjectDetected.ID, info);
                }    
            }
        }

        /// <summary>
        /// Only entries keyed by the object ID are filled in, which matches entries added by
        /// WorldObjectDetected; the key stays the prim ID even after InventoryID is set.
        /// </summary>
        void LoadObjectProperties(object sender, ObjectPropertiesEventArgs e)
        {
            if (Attachments.ContainsKey(e.Properties.ObjectID))
            {
                Attachments[e.Properties.ObjectID].Prim.Properties = e.Properties;
                Attachments[e.Properties.ObjectID].PrimName = e.Properties.Name;
                Attachments[e.Properties.ObjectID].InventoryID = e.Properties.ItemID;
            }
        }

        private void AttachmentUpdate(object sender, PrimEventArgs e)
        {
            Primitive prim = e.Prim;
            if (Client.Self.LocalID == 0 || prim.ParentID != Client.Self.LocalID || prim.NameValues == null)
                return;

            for (int i = 0; i < prim.NameValues.Length; i++)
            {
                if (prim.NameValues[i].Name != "AttachItemID") continue;
                AttachmentInfo attachment = new AttachmentInfo();
                attachment.Prim = prim;
                attachment.InventoryID = (UUID)prim.NameValues[i].Value.ToString();
                attachment.PrimID = prim.ID;
                lock (Attachments)
                {
                    // Check if there is already an attachment at the same point
                    AttachmentInfo previousInfo = null;
                    UUID previousKey = UUID.Zero;                    
                    foreach (var attachmentPair in Attachments)
                    {
                        if (attachmentPair.Value.Point == prim.PrimData.AttachmentPoint)
                        {
                            previousInfo = attachmentPair.Value;
                            previousKey = attachmentPair.Key;
                            break;
                        }    
                    }
                    if(previousInfo != null && previousInfo.InventoryID != attachment.InventoryID)
                    {
                        Attachments.Remove(previousKey);
                        if (previousInfo.Item != null)
                        {
                            attachment.MarkedAttached = false;
                        }
                        
                    }
                    // Check if there is already an attachment registered under the inventory ID
                    if (!Attachments.ContainsKey(attachment.InventoryID))
                    {
                        Attachments.Add(attachment.InventoryID, attachment);
                    }
                    else
                    {
                        attachment = Attachments[attachment.InventoryID];
                        if (attachment.Prim == null)
                        {
                            attachment.Prim = prim;    
                        }                    
                    }
                    
                    if (Client.Inventory.Store.Contains(attachment.InventoryID))
                    {
                        if (attachment.Item == null)
                        {

                            var item = (InventoryItem) Client.Inventory.Store[attachment.InventoryID];
                            attachment.Item = item;
                        }
                        if (!attachment.MarkedAttached)
                        {
                            attachment.MarkedAttached = true;
                        }
                        
                    }
                    else
                    {
                        Client.Inventory.RequestFetchInventory(attachment.InventoryID, Client.Self.AgentID);
                    }
                }
                break;
            }
        }

       

        /// <summary>
        /// Adds the new wearable to the bot's inventory and cache under _locker, then wears it,
        /// which counts it toward the outfit, and waits for the server to apply it. Dictionary.Add
        /// throws if the UUID is already present.
        /// </summary>
        void ItemCreatedCallback(bool success, InventoryBase item)
        {
            if (!success)
            {
                Log.Info("Item creation failed", item.Name);
                return;
            }
            var wearItem = item as InventoryWearable;
            if (wearItem == null)
            {
                Log.Error("Unexcpected type: " + item.ToString());
                return;
            }
            lock (_locker)
            {
                _bot.Inventory.InventoryItems.Add(wearItem.UUID, wearItem);
                _bot.SaveCache();
            }
            Log.Info("Item '{0}' created, will wear the item", item.Name);
            Wear(wearItem);
            WaitSetAppearance(false);
        }

        /// <summary>
        /// Handles a finished library copy the same way ItemCreatedCallback handles a created item:
        /// record, cache, wear, wait.
        /// </summary>
        void BodyPartCopied(InventoryBase item)
        {
            Log.Info("Wearable '{0}' copied", item.Name);
            lock (_locker)
            {
                InventoryItem itemCopy = item as InventoryItem;
                _bot.Inventory.InventoryItems.Add(itemCopy.UUID, itemCopy);
                _bot.SaveCache();
            }
            Wear((InventoryItem)item);
            WaitSetAppearance();
        }

        /// <summary>
        /// Appends an inventoryItem element with a uuid attribute and name and assetType children;
        /// wearables also get a wearableType child.
        /// </summary>
        public static void AppendItem(XmlNode root, InventoryItem item)
        {
            XmlDocument doc = root.OwnerDocument;
            XmlNode inventoryItemNode = root.AppendChild(doc.CreateElement("inventoryItem"));

            XmlAttribute uuidAttribute = inventoryItemNode.Attributes.Append(doc.CreateAttribute("uuid"));
            uuidAttribute.Value = item.UUID.ToString();

            XmlNode nameNode = inventoryItemNode.AppendChild(doc.CreateElement("name"));
            nameNode.InnerText = item.Name;

            XmlNode assetTypeNode = inventoryItemNode.AppendChild(doc.CreateElement("assetType"));
            assetTypeNode.InnerText = item.AssetType.ToString();

            if (item is InventoryWearable)
            {
                XmlNode wearableTypeNode = inventoryItemNode.AppendChild(doc.CreateElement("wearableType"));
                wearableTypeNode.InnerText = ((InventoryWearable)item).WearableType.ToString();
            }
        }

        /// <summary>
        /// Uploads the body-part asset, then creates an inventory item tied to it through the same
        /// transaction ID. type is parsed case-sensitively here, unlike CreateType, and without a
        /// folder the item goes to the root folder.
        /// </summary>
        private void CreateBodyPart(string name, string type, UUID? folder = null, AssetWearable asset = null)
        {
            UUID transactionID = UUID.Random();
                                
            var wearableType = (WearableType)Enum.Parse(typeof(WearableType), type);
            byte[] assetData = AssetManager.GetAssetData(name, Client.Self.AgentID, wearableType, asset);
            // Failing here still counts the piece, so the outfit wait in Wear can end.
            if (assetData == null)
            {
                Log.Warn("Bodypart won't be created. Could not retreive asset data!");
                CheckOutfitComplete();
                return;
            }
            UUID assetID;
            Client.Assets.RequestUpload(out assetID, AssetType.Bodypart, assetData, false, transactionID);
            Thread.Sleep(1000);
            Client.Inventory.RequestCreateItem(folder == null ? Client.Inventory.Store.RootFolder.UUID : (UUID)folder, name, "Automatically generated item", AssetType.Bodypart, transactionID,
                InventoryType.Wearable, wearableType, PermissionMask.All,
                ItemCreatedCallback);
        }

        /// <summary>
        /// Decrements under _locker so callbacks on different threads do not lose a count. Example:
        /// with _outfitSize at 3, the third call brings it to 0 and releases the 60-second wait in
        /// Wear; a call that takes it below zero signals nothing.
        /// </summary>
        private void CheckOutfitComplete()
        {
            lock (_locker)
            {
                if (--_outfitSize == 0)
                {
                    Log.Debug("Wearing outfit part, remaining parts: " + _outfitSize);
                    _outfitWaitSet.Set();
                }
            }
        }
    }
}
