/*
 * Holds a scenario's world as two XML-serialised lists, world objects and environment objects,
 * which are matched to each other by equal Id. GetEnvObject and GetVwObject follow that link in
 * either direction. Save writes the whole instance to XML and remembers the path it used. Validate
 * checks every world-object activity for blank variable values. FileName is excluded from the XML,
 * so a loaded instance has no path until one is set or passed to Save.
 */
using SLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using Zalmetro.VirtualWorldObjects;
using Zalmetro.Common;

namespace Zalmetro
{
    public class Environment : INotifyPropertyChanged
    {
        [XmlIgnore]
        public string FileName { get; set; }

        [XmlArray]
        public List<WorldObject> VwObjects { get; set; }

        [XmlArray]
        public List<EnvironmentObject> EnvObjects { get; set; }

        public Environment()
        {
            this.VwObjects = new List<WorldObject>();
            this.EnvObjects = new List<EnvironmentObject>();
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Throws InvalidOperationException when no environment object shares the Id, unlike
        /// GetVwObject, which returns null in that case.
        /// </summary>
        public EnvironmentObject GetEnvObject(Zalmetro.VirtualWorldObjects.WorldObject obj)
        {
            return (EnvironmentObject)EnvObjects.First(w => w.Id == obj.Id);
        }

        public Zalmetro.VirtualWorldObjects.WorldObject GetVwObject(EnvironmentObject obj)
        {
            return (WorldObject)VwObjects.FirstOrDefault(w => w.Id == obj.Id);
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// A null argument falls back to FileName, and both being null throws. The path actually
        /// written is stored afterwards, so a later Save() with no argument overwrites the same
        /// file.
        /// </summary>
        public void Save(string fileName = null)
        {
            if (fileName == null)
            {
                if (this.FileName == null)
                {
                    throw new Exception("Unable to save environment. Path is null!");
                }
                fileName = this.FileName;
            }

            using (TextWriter writer = new StreamWriter(fileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Environment));
                ser.Serialize(writer, this);
                writer.Close();
            }
            this.FileName = fileName;
        }

        /// <summary>
        /// Stops at the first activity with a null or empty variable value, logs which activity and
        /// object it was, and returns false. True means every activity of every world object
        /// passed.
        /// </summary>
        public bool Validate()
        {
            foreach (WorldObject obj in VwObjects)
            {
                foreach (WorldObjectActivity activity in obj.Activities)
                {
                    if (activity.Variables.Any(w => string.IsNullOrEmpty(w.Value)))
                    {
                        Log.Error("Activity '{0}' in object '{1}' has an empty variable!", activity.Activity, obj.Name);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
