// Stands in for OpenMetaverse's inventory classes and InventoryManager, answered by the simulated grid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpenMetaverse
{
    public abstract class InventoryBase
    {
        public UUID UUID, ParentUUID, OwnerID;
        public string Name;
        protected InventoryBase(UUID id) { UUID = id; }
        public override string ToString() { return Name ?? UUID.ToString(); }
    }

    public class InventoryFolder : InventoryBase
    {
        public InventoryFolder(UUID id) : base(id) { }
    }

    public class InventoryItem : InventoryBase
    {
        public AssetType AssetType;
        public InventoryType InventoryType;
        public UUID AssetUUID;
        public string Description = string.Empty;
        public InventoryItem(UUID id) : base(id) { }
    }

    public class InventoryWearable : InventoryItem
    {
        public WearableType WearableType;
        public InventoryWearable(UUID id) : base(id) { InventoryType = InventoryType.Wearable; }
    }

    /// <summary>The client's local copy of the inventory nodes it has been sent.</summary>
    public class Inventory
    {
        private readonly Dictionary<UUID, InventoryBase> _nodes = new Dictionary<UUID, InventoryBase>();

        internal Inventory(InventoryFolder root, InventoryFolder library)
        {
            RootFolder = root;
            LibraryFolder = library;
            Add(root);
            Add(library);
        }

        public InventoryFolder RootFolder { get; private set; }
        public InventoryFolder LibraryFolder { get; private set; }
        public bool Contains(UUID id) { lock (_nodes) return _nodes.ContainsKey(id); }
        public InventoryBase this[UUID id] { get { lock (_nodes) return _nodes[id]; } }
        internal void Add(InventoryBase node) { if (node != null) lock (_nodes) _nodes[node.UUID] = node; }
    }

    public class InventoryManager
    {
        private readonly GridClient _client;
        internal InventoryManager(GridClient client) { _client = client; }

        public event EventHandler<FolderUpdatedEventArgs> FolderUpdated;
        public Inventory Store { get; internal set; }

        /// <summary>
        /// Reads the simulated grid directly and ignores ownerID and timeoutMS, so it never waits
        /// or times out, unlike OpenMetaverse, which sends a request and blocks up to timeoutMS for
        /// the reply.
        /// </summary>
        public InventoryItem FetchItem(UUID itemID, UUID ownerID, int timeoutMS)
        {
            var item = SimulatedGrid.ReadNode(_client, itemID) as InventoryItem;
            if (item != null) Store.Add(item);
            return item;
        }

        public void RequestFetchInventory(UUID itemID, UUID ownerID)
        {
            // The reply only adds the item to Store and raises no ItemReceived event, unlike
            // OpenMetaverse.
            SimulatedGrid.Reply(() => FetchItem(itemID, ownerID, 0));
        }

        public List<InventoryBase> FolderContents(UUID folder, UUID owner, bool folders, bool items, InventorySortOrder order, int timeoutMS)
        {
            var list = SimulatedGrid.FolderContents(_client, folder);
            if (list == null) return null;
            list = list.Where(n => n is InventoryFolder ? folders : items).ToList();
            list = order == InventorySortOrder.ByName ? list.OrderBy(n => n.Name).ToList() : list;
            list.ForEach(Store.Add);
            return list;
        }

        public void RequestFolderContents(UUID folder, UUID owner, bool folders, bool items, InventorySortOrder order)
        {
            SimulatedGrid.Reply(() =>
            {
                var list = FolderContents(folder, owner, folders, items, order, 0);
                var handler = FolderUpdated;
                if (handler != null) handler(this, new FolderUpdatedEventArgs(folder));
            });
        }

        public UUID CreateFolder(UUID parentID, string name)
        {
            var folder = SimulatedGrid.CreateFolder(_client, parentID, name);
            Store.Add(folder);
            return folder.UUID;
        }

        public void RequestCopyItem(UUID item, UUID newParent, string newName, ItemCopiedCallback callback)
        {
            SimulatedGrid.Reply(() =>
            {
                var copy = SimulatedGrid.CopyItem(_client, item, newParent, newName);
                if (copy == null) return;
                Store.Add(copy);
                if (callback != null) callback(copy);
            });
        }

        /// <summary>
        /// nextOwnerMask is ignored and never reaches the created item, unlike OpenMetaverse, which
        /// sends it with the create request.
        /// </summary>
        public void RequestCreateItem(UUID parentFolder, string name, string description, AssetType type, UUID assetTransactionID,
            InventoryType invType, WearableType wearableType, PermissionMask nextOwnerMask, ItemCreatedCallback callback)
        {
            SimulatedGrid.Reply(() =>
            {
                var item = SimulatedGrid.CreateItem(_client, parentFolder, name, description, type, assetTransactionID, invType, wearableType);
                if (item != null) Store.Add(item);
                if (callback != null) callback(item != null, item);
            });
        }
    }
}
