/*
 * Keeps two maps of inventory items keyed by UUID: the bot's own inventory, and a library
 * inventory shared by every instance in the process. Both are filled by walking folder trees on
 * the grid server, or read back from XML caches. The library loads lazily under a lock, first from
 * Cache/Inventory.xml and otherwise from the server, after which it is saved to that file. The
 * personal inventory reloads whenever it is read while empty, and each reload triggers the bot's
 * own cache save. GetCachedItem and GetCachedLibrary bypass both maps and query the server
 * directly with retries.
 */
namespace Zalmetro.OpenSim
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml;

    using OpenMetaverse;

    using SLog;

    public class OsBotInventoryManager
    {
        /// <summary>
        /// The folder request loop runs while ++j &lt;= FetchRetries, so a folder gets six requests
        /// in all (j = 0 to 5), each waiting up to 3 s, before it is given up.
        /// </summary>
        private const int FetchRetries = 5;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so one lock is shared by all bots; it guards only the lazy creation of the
        /// shared library.
        /// </summary>
        private static object _locker = new object();

        /// <summary>
        /// Shared across instances; null means neither the cache file nor the server has filled it
        /// yet.
        /// </summary>
        private static Dictionary<UUID, InventoryItem> _library;

        private readonly OsBot _bot;

        private Dictionary<UUID, InventoryItem> _inventoryItems;
        /// <summary>
        /// True only while ReloadInventory calls _bot.SaveCache, so a read of InventoryItems during
        /// that save does not start another reload.
        /// </summary>
        private bool _reloading;
        public OsBotInventoryManager(OsBot bot)
        {
            _bot = bot;
            Client = _bot.Client;
            _inventoryItems = new Dictionary<UUID, InventoryItem>();
        }

        public Dictionary<UUID, InventoryItem> LibraryInventory
        {
            get
            {
                lock (_locker)
                {
                    if (_library == null)
                    {
                        // An existing cache file always leaves a non-null dictionary, even if it
                        // holds no items, so the server listing runs only when the file is absent.
                        LoadCachedLibrary();
                        if (_library == null)
                        {
                            _library = new Dictionary<UUID, InventoryItem>();
                            ListObjectsFolder("LIB", "/", _library, Client.Inventory.Store.LibraryFolder.UUID);
                            SaveLibrary();
                        }
                    }
                }

                // Returned outside the lock, so callers share the live static dictionary.
                return _library;
            }

            private set
            {
                _library = value;
            }
        }

        public Dictionary<UUID, InventoryItem> InventoryItems
        {
            get
            {
                // An empty dictionary is treated as not loaded, so an inventory that is truly
                // empty is listed again from the server on every read (but not again while
                // ReloadInventory itself saves the cache).
                if (_inventoryItems.Count == 0 && !_reloading)
                {
                    ReloadInventory();
                }

                return _inventoryItems;
            }
        }

        private GridClient Client { get; set; }

        /// <summary>
        /// Reads the field directly rather than InventoryItems, so it never triggers a reload. It
        /// returns null if nothing is loaded or no name matches exactly, and the first match wins
        /// on duplicate names.
        /// </summary>
        public InventoryItem GetItem(string name)
        {
            return _inventoryItems.Values.FirstOrDefault(w => w.Name == name);
        }

        public InventoryItem GetItem(UUID id)
        {
            if (_inventoryItems.ContainsKey(id))
            {
                return _inventoryItems[id];
            }

            return null;
        }

        public InventoryItem GetCachedItem(InventoryItem item)
        {
            return FetchItem(item, Client.Self.AgentID);
        }

        /// <summary>
        /// Same server fetch as GetCachedItem, but passes UUID.Zero as the owner instead of the
        /// agent's id.
        /// </summary>
        public InventoryItem GetCachedLibrary(InventoryItem item)
        {
            return FetchItem(item, UUID.Zero);
        }

        public InventoryItem GetLibraryItem(string name)
        {
            return LibraryInventory.Values.FirstOrDefault(w => w.Name == name);
        }

        public void ReloadInventory()
        {
            // The new dictionary is assigned before listing, so readers see it fill in while the
            // listing runs.
            _inventoryItems = new Dictionary<UUID, InventoryItem>();
            ListObjectsFolder("USR", "/", _inventoryItems, Client.Inventory.Store.RootFolder.UUID);
            _reloading = true;
            _bot.SaveCache();
            _reloading = false;
        }

        /// <summary>
        /// Recursive walk: it waits for the server's FolderUpdated event for this folder, then
        /// reads the folder's contents from the client store. Subfolders are descended into and
        /// other entries are added to the given dictionary. Failures are logged, not thrown, so a
        /// folder that never answers is simply absent and its parent carries on.
        /// </summary>
        private void ListObjectsFolder(string libName, string folderName, Dictionary<UUID, InventoryItem> library, UUID folderId)
        {
            List<InventoryBase> items = null;

            var retry = 0;
            while (items == null)
            {
                var gotFolder = new AutoResetEvent(false);

                EventHandler<FolderUpdatedEventArgs> handler = delegate(object sender, FolderUpdatedEventArgs ev)
                    {
                        if (ev.FolderID == folderId)
                        {
                            gotFolder.Set();
                        }
                    };
                // Subscribed before the request is sent, so a fast reply is not missed.
                Client.Inventory.FolderUpdated += handler;

                var j = 0;
                do
                {
                    Client.Inventory.RequestFolderContents(folderId, Client.Self.AgentID, true, true, InventorySortOrder.ByDate);
                    if (!gotFolder.WaitOne(3000, false))
                    {
                        Log.Debug("Retrying request folder '{0}'", folderName);
                        continue;
                    }

                    break;
                }
                while (++j <= FetchRetries);

                // Unsubscribed on both success and timeout, so handlers do not pile up across
                // passes or recursive calls.
                Client.Inventory.FolderUpdated -= handler;
                if (j > FetchRetries)
                {
                    Log.Error("Error requesting inventory '{0}'", folderName);
                    return;
                }

                items = Client.Inventory.FolderContents(
                    folderId, Client.Self.AgentID, true, true, InventorySortOrder.ByName, 1000);
                if (items == null)
                {
                    // Checked before the increment, so the fourth null result ends the attempt
                    // (retry 0, 1, 2 loop again; 3 breaks). Each extra pass repeats the whole
                    // request and wait.
                    if (retry++ == 3)
                    {
                        Log.Error("Error obtaining inventory '{0}'", folderName);
                        break;
                    }

                    continue;
                }

                foreach (var item in items)
                {
                    if (item is InventoryFolder)
                    {
                        Log.Debug("Adding folder '{0}'", item.Name);
                        // folderName is used only in log messages, while libName and the target
                        // dictionary carry through unchanged.
                        ListObjectsFolder(libName, item.Name, library, item.UUID);
                        continue;
                    }

                    // A UUID seen twice keeps its first entry; every non-folder entry is cast to
                    // InventoryItem.
                    if (!library.ContainsKey(item.UUID))
                    {
                        Log.Debug("In lib '{3}' adding item '{0}' to position '{1}' with id '{2}'", item.Name, library.Count, item.UUID, libName);
                        library.Add(item.UUID, (InventoryItem)item);
                    }
                }
            }
        }

        /// <summary>
        /// Without a parent, the folder is created under the inventory root; the id returned by the
        /// client call is passed back.
        /// </summary>
        public UUID CreateFolder(string name, UUID? parentDirectory = null)
        {
            return Client.Inventory.CreateFolder(
                parentDirectory ?? Client.Inventory.Store.RootFolder.UUID, name);
        }

        public void LoadCachedItems(XmlDocument doc)
        {
            // Replaces the current map outright. A document with no items leaves it empty, so the
            // next InventoryItems read lists the server again.
            _inventoryItems = LoadFromXml(doc);
        }

        private static void LoadCachedLibrary()
        {
            // Relative to the process's current directory, and the same path SaveLibrary writes.
            var path = Path.Combine("Cache", "Inventory.xml");
            if (!File.Exists(path))
            {
                return;
            }

            var doc = new XmlDocument();
            doc.Load(path);
            _library = LoadFromXml(doc, "cached_library");
        }

        /// <summary>
        /// Takes every inventoryItem element anywhere in the document. UUID.Parse, Enum.Parse and
        /// Dictionary.Add throw on a bad uuid, an unknown enum name or a repeated uuid, so one bad
        /// entry aborts the whole load.
        /// </summary>
        private static Dictionary<UUID, InventoryItem> LoadFromXml(XmlDocument doc, string name = "cached_item")
        {
            var result = new Dictionary<UUID, InventoryItem>();
            var items = doc.SelectNodes("//inventoryItem");
            if (items != null)
            {
                foreach (XmlNode item in items)
                {
                    var sid = item.Attributes["uuid"];
                    var id = UUID.Parse(sid.Value);
                    InventoryItem inventoryItem;

                    var wearableType = item.SelectSingleNode("wearableType");
                    if (wearableType == null)
                    {
                        inventoryItem = new InventoryItem(id);
                    }
                    else
                    {
                        // A wearableType child is the only thing that makes an entry an
                        // InventoryWearable.
                        inventoryItem = new InventoryWearable(id);
                        ((InventoryWearable)inventoryItem).WearableType =
                            (WearableType)Enum.Parse(typeof(WearableType),wearableType.InnerText);
                    }

                    var assetType = item.SelectSingleNode("assetType");
                    if (assetType != null)
                        inventoryItem.AssetType = (AssetType)Enum.Parse(typeof(AssetType), item.SelectSingleNode("assetType").InnerText);

                    var itemName = item.SelectSingleNode("name");
                    if (itemName != null && !string.IsNullOrEmpty(itemName.InnerText))
                    {
                        inventoryItem.Name = itemName.InnerText;
                        // Description is overwritten with the source tag ("cached_item" or
                        // "cached_library"), and only for items that have a non-empty name.
                        inventoryItem.Description = name;
                    }

                    result.Add(id, inventoryItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the whole shared library to Cache/Inventory.xml, overwriting any earlier file.
        /// The LibraryInventory getter calls it while holding the lock.
        /// </summary>
        private void SaveLibrary()
        {
            var doc = new XmlDocument();
            var av = doc.AppendChild(doc.CreateElement("Avatar"));
            var items = av.AppendChild(doc.CreateElement("inventoryItems"));

            if (_library != null)
            {
                foreach (var item in _library.Values)
                {
                    OsBotAppearanceManager.AppendItem(items, item);
                }
            }

            var path = Path.Combine("Cache", "Inventory.xml");
            doc.Save(path);
        }

        private InventoryItem FetchItem(InventoryItem item, UUID owner)
        {
            InventoryItem result = null;

            var retry = 0;
            // Up to ten server fetches, each with a 1000 ms timeout; a null result after all of
            // them is logged and returned to the caller.
            while (result == null && retry++ < 10)
            {
                result = Client.Inventory.FetchItem(item.UUID, owner, 1000);
                Log.Debug("Fetch item '{0}' failed retry: {1}", item.Name, retry);
            }

            if (result == null)
            {
                Log.Warn("Unable to fetch item: " + item.Name);
            }

            return result;
        }

    }
}
