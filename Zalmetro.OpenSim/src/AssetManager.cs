/*
 * Builds the byte content of a wearable asset in the LLWearable version 22 text format.
 * GetAssetData fills HeaderMask with the item name and owner, then appends a body. The body is one
 * of the fixed masks chosen by wearable type, or is built from a supplied AssetWearable's
 * parameters and textures, which replaces the fixed mask whenever it is given. The combined text
 * is converted to bytes with the OpenMetaverse string helper.
 */
using System;
using System.Drawing.Imaging;
using System.Text;
using OpenMetaverse;
using OpenMetaverse.Assets;
using OpenMetaverse.Imaging;
using SLog;

namespace Zalmetro.OpenSim
{
    public static class AssetManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Template for string.Format: {0} takes the wearable name, and {1} takes the owner UUID,
        /// which fills both creator_id and owner_id. Doubled braces come out as single literal
        /// braces in the result.
        /// </summary>
        private const string HeaderMask = "LLWearable version 22\n" +
                        "{0}\n\n" +
                        "permissions 0\n" +
                        "{{\n" +
                        "base_mask\t7fffffff\n" +
                        "owner_mask\t7fffffff\n" +
                        "group_mask\t00000000\n" +
                        "everyone_mask\t00000000\n" +
                        "next_owner_mask\t00082000\n" +
                        "creator_id\t{1}\n" +
                        "owner_id\t{1}\n" +
                        "last_owner_id\t00000000-0000-0000-0000-000000000000\n" +
                        "group_id\t00000000-0000-0000-0000-000000000000\n" +
                        "}}\n" +
                        "sale_info\t0\n" +
                        "{{\n" +
                        "sale_type\tnot\n" +
                        "sale_price\t10\n" +
                        "}}\n";

        /// <summary>
        /// Fixed body for a Skin wearable, laid out like the other masks below: a type line, a
        /// parameters count line followed by id/value lines, then a textures count line followed by
        /// slot/UUID lines. It has no trailing newline, since it is the last part of the asset
        /// text.
        /// </summary>
        private const string SkinMask =
            "type 1\n" +
            "parameters 26\n" +
            "108 0\n" +
            "110 0\n" +
            "111 .5\n" +
            "116 0\n" +
            "117 0\n" +
            "150 0\n" +
            "162 0\n" +
            "163 0\n" +
            "165 0\n" +
            "700 .25\n" +
            "701 0\n" +
            "702 0\n" +
            "703 0\n" +
            "704 0\n" +
            "705 .5\n" +
            "706 .6\n" +
            "707 0\n" +
            "708 0\n" +
            "709 0\n" +
            "710 0\n" +
            "711 .5\n" +
            "712 0\n" +
            "713 .7\n" +
            "714 0\n" +
            "715 0\n" +
            "775 0\n" +
            "textures 3\n" +
            "0 c228d1cf-4b5d-4ba8-84f4-899a0796aa97\n" +
            "5 c228d1cf-4b5d-4ba8-84f4-899a0796aa97\n" +
            "6 c228d1cf-4b5d-4ba8-84f4-899a0796aa97";

        /// <summary>
        /// Fixed body for a Shape wearable; it declares no textures.
        /// </summary>
        private const string ShapeMask =
            "type 0\n" +
            "parameters 82\n" +
            "1 0\n" +
            "2 0\n" +
            "4 0\n" +
            "5 0\n" +
            "6 0\n" +
            "7 0\n" +
            "8 0\n" +
            "10 0\n" +
            "11 0\n" +
            "12 0\n" +
            "13 0\n" +
            "14 0\n" +
            "15 0\n" +
            "17 0\n" +
            "18 0\n" +
            "19 0\n" +
            "20 0\n" +
            "21 0\n" +
            "22 0\n" +
            "23 0\n" +
            "24 0\n" +
            "25 0\n" +
            "27 0\n" +
            "33 0\n" +
            "34 0\n" +
            "35 0\n" +
            "36 -.5\n" +
            "37 0\n" +
            "38 0\n" +
            "80 0\n" +
            "105 .5\n" +
            "155 0\n" +
            "157 0\n" +
            "185 0\n" +
            "193 .5\n" +
            "196 0\n" +
            "505 .5\n" +
            "506 0\n" +
            "507 0\n" +
            "515 0\n" +
            "517 0\n" +
            "518 0\n" +
            "629 .5\n" +
            "637 0\n" +
            "646 0\n" +
            "647 0\n" +
            "649 .5\n" +
            "650 0\n" +
            "652 .5\n" +
            "653 0\n" +
            "656 0\n" +
            "659 .5\n" +
            "662 .5\n" +
            "663 0\n" +
            "664 0\n" +
            "665 0\n" +
            "675 0\n" +
            "676 0\n" +
            "678 .5\n" +
            "682 .5\n" +
            "683 -.15\n" +
            "684 0\n" +
            "685 0\n" +
            "690 .5\n" +
            "692 0\n" +
            "693 .6\n" +
            "753 0\n" +
            "756 0\n" +
            "758 0\n" +
            "759 .5\n" +
            "760 0\n" +
            "764 0\n" +
            "765 0\n" +
            "769 .5\n" +
            "773 .5\n" +
            "795 .25\n" +
            "796 0\n" +
            "799 .5\n" +
            "841 0\n" +
            "842 0\n" +
            "879 0\n" +
            "880 0\n" +
            "textures 0";

        /// <summary>
        /// Fixed body for a Hair wearable, with one texture slot.
        /// </summary>
        private const string HairMask =
            "type 2\n" +
            "parameters 39\n" +
            "16 0\n" +
            "31 .5\n" +
            "112 0\n" +
            "113 0\n" +
            "114 .5\n" +
            "115 0\n" +
            "119 .5\n" +
            "130 .45\n" +
            "131 .5\n" +
            "132 .39\n" +
            "133 .25\n" +
            "134 .5\n" +
            "135 .55\n" +
            "136 .5\n" +
            "137 .5\n" +
            "140 0\n" +
            "141 0\n" +
            "142 0\n" +
            "143 .12\n" +
            "166 0\n" +
            "167 0\n" +
            "168 0\n" +
            "169 0\n" +
            "177 0\n" +
            "181 .14\n" +
            "182 .7\n" +
            "183 .05\n" +
            "184 0\n" +
            "192 0\n" +
            "674 -.3\n" +
            "750 .7\n" +
            "752 .5\n" +
            "754 0\n" +
            "755 .05\n" +
            "757 -1\n" +
            "762 0\n" +
            "763 .55\n" +
            "785 0\n" +
            "789 0\n" +
            "textures 1\n" +
            "4 7ca39b4c-bd19-4699-aff7-f93fd03d3e7b";

        /// <summary>
        /// Fixed body for an Eyes wearable, with two parameters and one texture slot.
        /// </summary>
        private const string EyeMask =
            "type 3\n" +
            "parameters 2\n" +
            "98 0\n" +
            "99 0\n" +
            "textures 1\n" +
            "3 6522e74d-1660-4e7f-b601-6f48c1659a77";

        /// <summary>
        /// Returns the asset text as bytes, or null when type has no fixed mask and no asset is
        /// supplied.
        /// </summary>
        public static byte[] GetAssetData(string name, UUID owner, WearableType type, AssetWearable asset = null)
        {
            string mask = string.Empty;
            // The numeric enum value is what is written on the type line when the body is built
            // from asset.
            int assetType = (int)type;
            switch (type)
            {
                case WearableType.Shape:
                    mask = ShapeMask;
                    break;

                case WearableType.Eyes:
                    mask = EyeMask;
                    break;

                case WearableType.Hair:
                    mask = HairMask;
                    break;

                case WearableType.Skin:
                    mask = SkinMask;
                    break;

                // Other wearable types can still be produced, but only from a supplied asset;
                // without one the caller gets null and a warning is logged.
                default:
                    if (asset == null)
                    {
                        Log.Warn("Type '{0}' is not implemented!", type);
                        return null;
                    }
                    break;
            }

            // A supplied asset takes precedence over the fixed mask, even for Shape, Eyes, Hair
            // and Skin.
            if (asset != null)
            {
                var maskBuilder = new StringBuilder();
                maskBuilder.AppendLine("type " + assetType);
                // The count line is written before the entries, so it always equals the number of
                // lines that follow it.
                maskBuilder.AppendLine("parameters " + asset.Params.Count);
                foreach (var param in asset.Params)
                {
                    maskBuilder.AppendLine(param.Key + " " + param.Value);
                }

                maskBuilder.AppendLine("textures " + asset.Textures.Count);
                foreach (var param in asset.Textures)
                {
                    // Texture keys are written as their integer value, so a key whose enum value
                    // is 4 produces a line beginning with "4 ".
                    maskBuilder.AppendLine((int)param.Key + " " + param.Value);
                }

                // Every comma becomes a dot, so a parameter value written as 0,5 under a
                // comma-decimal culture ends up as 0.5 in the asset text.
                mask = maskBuilder.ToString().Replace(',', '.');
            }
            
            // No separator is needed, because the header already ends with a newline and the body
            // starts on its own line.
            string sourceAsset = string.Format(HeaderMask, name, owner) + mask;
            return OpenMetaverse.Utils.StringToBytes(sourceAsset);
        }
    }
}
