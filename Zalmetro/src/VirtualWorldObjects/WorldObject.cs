/*
 * Defines the serialisable world-object model: objects with ids, owners and the activities they
 * offer, each activity carrying variable values and activation settings. It also defines the
 * collection type that loads them from the meta file beside an environment file. IsOwner decides
 * which agents the activity finder lets use an object. ActivationDistance sets how close an agent
 * must be for the finder to accept an activity without moving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using SLog;
using System.Collections.ObjectModel;
using Zalmetro.ConnectionServer;

namespace Zalmetro.VirtualWorldObjects
{

    #region ACTIVITIES

    [XmlRoot]
    public class WorldObjectActivity
    {
        /// <summary>
        /// The name an activity finder matches exactly, which message plan steps build as protocol
        /// name, dot, function name.
        /// </summary>
        [XmlElement]
        public string Activity
        {
            get { return this.activity; }
            set { this.activity = value; }
        }
        private string activity;

        /// <summary>
        /// Values are read by position and handed to message arguments in the same order, so their
        /// order matters.
        /// </summary>
        [XmlArrayItem("Variable")]
        [XmlArray("Variables")]
        public ObservableCollection<WorldObjectActivityVariable> Variables { get; set; }

        [XmlElement]
        public ActivationType ActivationType { get; set; }

        /// <summary>
        /// Compared against the planar distance from the agent to the centre of the linked
        /// environment object's area.
        /// </summary>
        [XmlElement]
        public int ActivationDistance { get; set; }

        [XmlElement]
        public bool OwnerExecute { get; set; }

        [XmlElement]
        public bool GroupExecute { get; set; }

        [XmlElement]
        public bool OtherExecute { get; set; }

        public WorldObjectActivity()
        {
            Variables = new ObservableCollection<WorldObjectActivityVariable>();
        }
    }

    [XmlRoot]
    public class WorldObjectActivityVariable
    {
        //
        // Summary:
        //     The name of a modifier associated to an activity within a world object.
        [XmlElement]
        public string Name { get; set; }

        //
        // Summary:
        //     The value of modifier associated to an activity within a world object.
        [XmlElement]
        public string Value { get; set; }

        //
        // Summary:
        //     A type of modifier associated to an activity within a world object.
        [XmlElement]
        public String Type { get; set; }


    }
    #endregion

    [XmlRoot]
    public class WorldObject  // polozka v seznamu object v ITEM.XML
    {
        private string _name;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        // Properties
        [XmlElement]
        public string Id { get; set; }

        // id prirazene simulaci
        [XmlElement]
        public string ForeignId { get; set; }

        // nazev
        [XmlElement]
        public virtual string Name { get; set; }

        // povolene uzivatele
        [XmlArray]
        public ObservableCollection<string> Owners { get; set; }

        // povolene aktivity daneho objektu
        [XmlArrayItem("Scene")]
        [XmlArray("Activities")]
        public ObservableCollection<WorldObjectActivity> Activities { get; set; }

        public WorldObject()
        {
            this.Activities = new ObservableCollection<WorldObjectActivity>();
            this.Owners = new ObservableCollection<string>();
        }

        /// <summary>
        /// Copies only the Id, which links this object to its environment area through
        /// Environment.GetEnvObject.
        /// </summary>
        public WorldObject(EnvironmentObject envo)
            : this()
        {
            this.Id = envo.Id;
        }

        // Methods

        // jestli ma bot pristup
        public bool IsOwner(string agentName)
        {
            // pokud je to uvedene to povolene v ownerech

            if (this.Owners != null && this.Owners.Count > 0)
            {
                // Requires an exact, case-sensitive match against a listed owner.
                return this.Owners.Any(owner => owner == agentName);
            }
            else
            {
                // No owners listed means the object is open to every agent.
                return true;
            }
        }

        /// <summary>
        /// Duplicates are not checked, and a null list is replaced before adding.
        /// </summary>
        public void AddOwner(string name)
        {
            if (this.Owners == null)
            {
                this.Owners = new ObservableCollection<string>();
            }
            this.Owners.Add(name);
        }

        public void RemoveActivity(Zalmetro.VirtualWorldObjects.WorldObjectActivity _vwoActivity)
        {
            Activities.Remove(_vwoActivity);

        }

        /// <summary>
        /// Adds an unnamed activity that triggers on touch within a distance of 1; its name must be
        /// set before a finder can match it.
        /// </summary>
        public void CreateActivity()
        {
            Activities.Add(new Zalmetro.VirtualWorldObjects.WorldObjectActivity { ActivationType = ActivationType.Touch, ActivationDistance = 1 });
        }


    }


    [XmlRoot]
    public class WorldObjects : ObjectsCollection
    {
        private ObservableCollection<Zalmetro.VirtualWorldObjects.WorldObject> _objects;

        // kolekce objektu v senari

        [XmlArrayItem("Object")]
        [XmlArray("Objects")]
        public override ObservableCollection<Zalmetro.VirtualWorldObjects.WorldObject> Objects { get; set; }

        // fce pro vytazeni nejake daty z file
        public static WorldObjects LoadMetaData(string environmentFile)
        {
            // Returns null instead of throwing when no path is given or no meta file exists beside
            // it, so callers must treat a missing file as null.
            if (string.IsNullOrEmpty(environmentFile))
            {
                return null;
            }

            var fileName = ObjectsCollection.CreateMetaFileName(environmentFile);

            if (!File.Exists(fileName))
            {
                return null;
            }


            WorldObjects wos;

            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                XmlSerializer ser = new XmlSerializer(typeof(WorldObjects));
                wos = (WorldObjects)ser.Deserialize(fs);
                fs.Close();
            }

            // Remembers the meta path, so Save() writes back to the file the objects were loaded
            // from.
            wos.FileName = fileName;

            return wos;
        }




    }
}
