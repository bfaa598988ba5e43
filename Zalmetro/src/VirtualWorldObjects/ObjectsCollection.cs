/*
 * Base for a serialisable set of world objects kept in a meta file beside an environment file,
 * with lookups by internal Id and by ForeignId.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections.ObjectModel;
using Zalmetro.ConnectionServer;

namespace Zalmetro.VirtualWorldObjects
{
    public abstract class ObjectsCollection
    {
        [XmlIgnore]
        public string FileName { get; set; }


        [XmlIgnore]
        public abstract ObservableCollection<WorldObject> Objects { get; set; }


        /// <summary>
        /// For "maps/town.xml" this gives "maps/town_meta.xml"; a file name without a directory
        /// part gives just "town_meta.xml".
        /// </summary>
        protected static string CreateMetaFileName(string sourceFile)
        {
            var path = Path.GetDirectoryName(sourceFile);
            var fileName = Path.GetFileNameWithoutExtension(sourceFile);

            return Path.Combine(path, fileName + "_meta.xml");
        }

        /// <summary>
        /// Serialises the runtime type so that subclasses keep their own root. Exceptions are
        /// passed on to the caller, so a failed save is reported.
        /// </summary>
        public virtual void Save()
        {
            try
            {
                using (TextWriter writer = new StreamWriter(this.FileName))
                {
                    XmlSerializer ser = new XmlSerializer(this.GetType());
                    ser.Serialize(writer, this);
                    writer.Close();
                }
            }
            catch (Exception)
            {
                // predej vyjimku volajicimu
                throw;
            }
        }


        /// <summary>
        /// Saving by environment file sets FileName to its meta file, so later calls to Save()
        /// without a path write there too.
        /// </summary>
        public void Save(string environmentFileName)
        {
            this.FileName = CreateMetaFileName(environmentFileName);
            this.Save();
        }


        // kolekce objektu v senari

        // metody
        public WorldObject GetObjectByForeignId(string foreignId)
        {
            // Returns the first match, or null when no object has that ForeignId; duplicate ids
            // are not detected.
            return this.Objects.FirstOrDefault(w => w.ForeignId == foreignId);
        }

        public WorldObject GetObjectById(string id)
        {
            return this.Objects.FirstOrDefault(w => w.Id == id);
        }



    }

}
