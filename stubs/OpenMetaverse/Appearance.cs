// Stands in for OpenMetaverse's AppearanceManager, wearable assets, visual params, AssetManager and TerrainManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OpenMetaverse.Assets;

namespace OpenMetaverse.Assets
{
    public class AssetWearable
    {
        public string Name;
        public WearableType WearableType;
        public Dictionary<int, float> Params = new Dictionary<int, float>();
        public Dictionary<AvatarTextureIndex, UUID> Textures = new Dictionary<AvatarTextureIndex, UUID>();

        /// <summary>Reads "LLWearable" asset text: name line, "type n", "parameters n" + "id value" lines, "textures n" + "index uuid" lines.</summary>
        internal static AssetWearable Decode(byte[] data)
        {
            var text = Encoding.UTF8.GetString(data).TrimEnd('\0');
            var lines = text.Split('\n').Select(l => l.Trim()).ToArray();
            var asset = new AssetWearable { Name = lines.Length > 1 ? lines[1] : "" };
            for (int i = 0; i < lines.Length; i++)
            {
                var words = lines[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 2) continue;
                if (words[0] == "type") asset.WearableType = (WearableType)int.Parse(words[1]);
                else if (words[0] == "parameters")
                    for (int n = int.Parse(words[1]); n > 0; n--)
                    {
                        var p = lines[++i].Split(' ');
                        asset.Params[int.Parse(p[0])] = float.Parse(p[1], CultureInfo.InvariantCulture);
                    }
                else if (words[0] == "textures")
                    for (int n = int.Parse(words[1]); n > 0; n--)
                    {
                        var t = lines[++i].Split(' ');
                        asset.Textures[(AvatarTextureIndex)int.Parse(t[0])] = UUID.Parse(t[1]);
                    }
            }
            return asset;
        }

        internal AssetWearable Clone()
        {
            return new AssetWearable { Name = Name, WearableType = WearableType, Params = new Dictionary<int, float>(Params), Textures = new Dictionary<AvatarTextureIndex, UUID>(Textures) };
        }
    }
}

namespace OpenMetaverse
{
    public class VisualParam
    {
        public int ParamID, Group;
        public string Name, Label, LabelMin, LabelMax, Wearable;
        public float MinValue, MaxValue, DefaultValue;
    }

    /// <summary>The avatar visual parameters: id, wearable category (lower case), range and default.</summary>
    public static class VisualParams
    {
        public static readonly SortedDictionary<int, VisualParam> Params = new SortedDictionary<int, VisualParam>();

        // Data: "id:default" per wearable category; every id the body-part asset texts use.
        private const string Shape = "1:0 2:0 4:0 5:0 6:0 7:0 8:0 10:0 11:0 12:0 13:0 14:0 15:0 17:0 18:0 19:0 20:0 21:0 22:0 23:0 24:0 25:0 27:0 33:0 34:0 35:0 36:-.5 37:0 38:0 80:0 105:.5 155:0 157:0 185:0 193:.5 196:0 505:.5 506:0 507:0 515:0 517:0 518:0 629:.5 637:0 646:0 647:0 649:.5 650:0 652:.5 653:0 656:0 659:.5 662:.5 663:0 664:0 665:0 675:0 676:0 678:.5 682:.5 683:-.15 684:0 685:0 690:.5 692:0 693:.6 753:0 756:0 758:0 759:.5 760:0 764:0 765:0 769:.5 773:.5 795:.25 796:0 799:.5 841:0 842:0 879:0 880:0";
        private const string Skin = "108:0 110:0 111:.5 116:0 117:0 150:0 162:0 163:0 165:0 700:.25 701:0 702:0 703:0 704:0 705:.5 706:.6 707:0 708:0 709:0 710:0 711:.5 712:0 713:.7 714:0 715:0 775:0";
        private const string Hair = "16:0 31:.5 112:0 113:0 114:.5 115:0 119:.5 130:.45 131:.5 132:.39 133:.25 134:.5 135:.55 136:.5 137:.5 140:0 141:0 142:0 143:.12 166:0 167:0 168:0 169:0 177:0 181:.14 182:.7 183:.05 184:0 192:0 674:-.3 750:.7 752:.5 754:0 755:.05 757:-1 762:0 763:.55 785:0 789:0";
        private const string Eyes = "98:0 99:0";

        static VisualParams()
        {
            Add("shape", Shape); Add("skin", Skin); Add("hair", Hair); Add("eyes", Eyes);
            // VisualParam is a class here, unlike OpenMetaverse, where it is a struct, so changing
            // the entry taken from Params changes the table itself.
            var male = Params[80];
            male.Name = "male"; male.MinValue = 0; male.MaxValue = 1; male.LabelMin = "Female"; male.LabelMax = "Male";
        }

        private static void Add(string wearable, string table)
        {
            foreach (var entry in table.Split(' '))
            {
                var kv = entry.Split(':');
                int id = int.Parse(kv[0]);
                // Every parameter gets Group 0, a name built from its category and id, the labels
                // "Less" and "More" and a -1 to 1 range in this stub, unlike OpenMetaverse, whose
                // table gives each parameter its own name, labels, group and range.
                Params[id] = new VisualParam
                {
                    ParamID = id, Group = 0, Wearable = wearable, Name = wearable + "_" + id, Label = string.Empty,
                    LabelMin = "Less", LabelMax = "More", MinValue = -1, MaxValue = 1,
                    DefaultValue = float.Parse(kv[1], CultureInfo.InvariantCulture)
                };
            }
        }

        /// <summary>A wearable asset of the given type holding every parameter of its category at its default.</summary>
        internal static AssetWearable DefaultAsset(WearableType type, string name)
        {
            var asset = new AssetWearable { Name = name, WearableType = type };
            foreach (var p in Params.Values.Where(p => p.Wearable == type.ToString().ToLower())) asset.Params[p.ParamID] = p.DefaultValue;
            return asset;
        }
    }

    public class AppearanceManager
    {
        public class WearableData
        {
            public UUID ItemID;
            public AssetWearable Asset;

            internal WearableData Clone()
            {
                return new WearableData { ItemID = ItemID, Asset = Asset == null ? null : Asset.Clone() };
            }
        }

        private readonly GridClient _client;
        internal readonly Dictionary<WearableType, WearableData> Worn = new Dictionary<WearableType, WearableData>();
        internal AppearanceManager(GridClient client) { _client = client; }

        public event EventHandler<AppearanceSetEventArgs> AppearanceSet;

        /// <summary>A copy of the wearables list; the entries themselves are the client's.</summary>
        public Dictionary<WearableType, WearableData> GetWearables()
        {
            lock (Worn) return new Dictionary<WearableType, WearableData>(Worn);
        }

        public void AddToOutfit(InventoryItem item) { SimulatedGrid.AddToOutfit(_client, item.UUID); }
        public void RemoveFromOutfit(InventoryItem item) { SimulatedGrid.RemoveFromOutfit(_client, item.UUID); }
        public void Attach(InventoryItem item, AttachmentPoint point) { SimulatedGrid.Attach(_client, item.UUID, point); }
        public void Detach(InventoryItem item) { SimulatedGrid.Detach(_client, item.UUID); }

        /// <summary>Sends the worn list and the parameter values to the grid; AppearanceSet follows.</summary>
        public void RequestSetAppearance(bool forceRebake)
        {
            // forceRebake is ignored in this stub, unlike OpenMetaverse, where true forces the
            // appearance textures to be rebaked.
            SimulatedGrid.SaveAppearance(_client);
            SimulatedGrid.Reply(() =>
            {
                var handler = AppearanceSet;
                if (handler != null) handler(this, new AppearanceSetEventArgs());
            });
        }
    }

    public class AssetManager
    {
        internal AssetManager() { }

        /// <summary>Stores the asset on the grid; the asset id is returned and tied to the transaction id.</summary>
        public UUID RequestUpload(out UUID assetID, AssetType type, byte[] data, bool storeLocal, UUID transactionID)
        {
            // storeLocal is ignored in this stub, unlike OpenMetaverse, which sends it in the
            // upload request. The asset id comes from the grid store here, while OpenMetaverse
            // derives it from the transaction id and the session.
            assetID = SimulatedGrid.StoreAsset(type, data, transactionID);
            return transactionID;
        }
    }

    public class TerrainManager
    {
        public event EventHandler<LandPatchReceivedEventArgs> LandPatchReceived;

        internal void OnLandPatch(LandPatchReceivedEventArgs e)
        {
            var handler = LandPatchReceived;
            if (handler != null) handler(this, e);
        }
    }
}
