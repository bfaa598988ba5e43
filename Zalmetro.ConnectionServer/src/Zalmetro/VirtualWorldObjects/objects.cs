/*
 * Keeps the metadata of a virtual world's objects as XML: an abstract collection that saves
 * itself, its objects with owners and activities, each activity's variables, and the concrete
 * WorldObjects collection. LoadMetaData reads the "_meta.xml" file beside an environment file and
 * records its path in FileName. Callers then look objects up by Id or ForeignId and change owners
 * or activities. Save() writes the collection back to FileName. Save(string) first derives
 * FileName from an environment path, so FileName must be set by one of these before a plain
 * Save().
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System;
using System.IO;
using SLog;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zalmetro.VirtualWorldObjects
{
    
	//==========================================
	// WorldObject related Classes
	//==========================================
	public abstract class ObjectsCollection
	{
		/// <summary>
		/// The base declaration is hidden from the serializer; the override in WorldObjects carries
		/// the XML array and item names that shape the file.
		/// </summary>
		[XmlIgnore]
		public abstract ObservableCollection<WorldObject> Objects { get; set; }
		
		
		[XmlIgnore]
		public string FileName {
			get { return _fileName; }
			set { _fileName = value; }
		}
		
		/// <summary>
		/// Metadata sits beside the source file: "dir/level.xml" becomes "dir/level_meta.xml".
		/// </summary>
		protected static string CreateMetaFileName(string sourceFile)
        {
            // Path.GetDirectoryName gives "" for a bare name, so "level.xml" becomes just
            // "level_meta.xml" in the current directory, while a null path makes Path.Combine
            // throw.
            string directoryPath = Path.GetDirectoryName(sourceFile);
            string fileName = Path.GetFileNameWithoutExtension(sourceFile);
            return Path.Combine(directoryPath, fileName + "_meta.xml");
        }
		
		/// <summary>
		/// Serializes using the runtime type so subclasses keep their own root and fields; any
		/// failure propagates to the caller.
		/// </summary>
		public virtual void Save()
		{
			try{
				// StreamWriter creates or overwrites the file, and throws for a null or empty
				// FileName, so the path must be set before this call.
				using (TextWriter tw = new StreamWriter(FileName))
				{
					// Using GetType() writes the root element of the runtime type, which is the
					// WorldObjects root that LoadMetaData expects when it deserializes.
					XmlSerializer serializer = new XmlSerializer(GetType());
					serializer.Serialize (tw, this);
					tw.Close ();
				}
			}
			catch (Exception){
				throw;
			}
			
		}
		
		/// <summary>
		/// Writes to the metadata path derived from the environment file and remembers it as
		/// FileName.
		/// </summary>
		public void Save(string environmentFileName)
		{
            FileName = CreateMetaFileName(environmentFileName);
            Save();
		}
			
		/// <summary>
		/// FirstOrDefault returns the first match in collection order, or null when none matches. A
		/// null Objects list makes the LINQ call throw ArgumentNullException.
		/// </summary>
		public WorldObject GetObjectByForeignId(string foreignId)
		{
			return Objects.FirstOrDefault (w => w.ForeignId == foreignId);
		}

		public WorldObject GetObjectById(string id)
		{
			return Objects.FirstOrDefault (w => w.Id == id);
		}

		#region Backing fields
		private string _fileName;
		#endregion
	}
	
    [XmlRoot]
    public class WorldObject
    {		
		/// <summary>
		/// Collections start empty so deserialization and callers can add without null checks.
		/// </summary>
		public WorldObject () 
		{
			Activities = new ObservableCollection<WorldObjectActivity>();	
			Owners = new ObservableCollection<string>();
		}
		
		/// <summary>
		/// Only Id is copied from the environment object; ForeignId and Name stay null and both
		/// collections start empty.
		/// </summary>
		public WorldObject (EnvironmentObject envo) : this()
		{
			Id = envo.Id;
		}

		[XmlElement]
		public string Id { get; set; } 
		
		[XmlElement]
		public string ForeignId { get; set; }
		
		[XmlElement]
		public virtual string Name { get; set; }
		
		[XmlArray]
		public ObservableCollection<string> Owners { get; set; }
		
		[XmlArray("Activities")]
		[XmlArrayItem("Scene")]
		public ObservableCollection<WorldObjectActivity> Activities { get; set; }

		/// <summary>
		/// An object with no owners, or a null list, is usable by every agent.
		/// </summary>
		public bool IsOwner(string agentName)
		{
			// The match is exact string equality, so Owners ["agentA"] with "AgentA" gives false,
			// while an empty list gives true for any name.
			if (Owners != null && Owners.Count > 0)
				return (Owners.Any (owner => owner == agentName));
			else
				return true;
		}

		public void AddOwner(string name)
		{
			// Owners can be null after a setter assignment, so it is recreated before adding;
			// adding an existing name again stores a duplicate.
			if (Owners == null) {
				Owners = new ObservableCollection<string> ();
			}
			Owners.Add (name);			
		}
		
		public void RemoveActivity(WorldObjectActivity _vwoActivity) {
			// WorldObjectActivity keeps the default reference equality, so only this exact
			// instance is removed; an activity not in the list leaves it unchanged.
			Activities.Remove(_vwoActivity);
		}

		/// <summary>
		/// New activities default to touch activation at distance 1.
		/// </summary>
		public void CreateActivity() {
			Activities.Add(new WorldObjectActivity {
				ActivationType = ActivationType.Touch,
				ActivationDistance = 1
			});
		}    

		#region Private Fields
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		#endregion
	}
	
	[XmlRoot]
	public class WorldObjectActivity
	{
		public WorldObjectActivity() 
		{
			// Only Variables is initialised here; the other fields keep their defaults (null
			// strings, false flags, 0 distance, the enum's zero value) unless set, as
			// CreateActivity does.
			Variables = new ObservableCollection<WorldObjectActivityVariable>();
		}
		
		#region Properties
		[XmlElement]
		public string Activity {
			get { return activity; }
			set { 
				activity = value;
			}
		}
		
		[XmlArray("Variables")]
		[XmlArrayItem("Variable")]
		public ObservableCollection<WorldObjectActivityVariable> Variables {
			get { return  _variables; }
			set { _variables = value; }
		}
		
		[XmlElement]
		public ActivationType ActivationType { 
			get { return _activationType; }
			set { _activationType = value; }
		}
		
		[XmlElement]
		public int ActivationDistance { 
			get { return _activationDistance; }
			set { _activationDistance = value; }
		}
		
		[XmlElement]
		public bool OwnerExecute { 
			get { return _ownerExecute; }
			set { _ownerExecute = value; }
		}

		[XmlElement]
		public bool GroupExecute { 
			get { return _groupExecute; }
			set { _groupExecute = value; }
		}

		[XmlElement]
		public bool OtherExecute { 
			get { return _otherExecute; }
			set { _otherExecute = value; }
		}

		[XmlElement]
		public bool Obligatory { 
			get { return _Obligatory; }
			set { _Obligatory = value; }
		}
		
		[XmlElement]
		public string Description {
			get { return _description; }
			set { _description = value; }
		}
		#endregion
		
		#region Backing Fields
		private string activity;
		private ObservableCollection<WorldObjectActivityVariable> _variables;
		private ActivationType _activationType;
		private int _activationDistance;
		private bool _ownerExecute;
		private bool _groupExecute;
		private bool _otherExecute;
		private bool _Obligatory;
		private string _description;
		#endregion
	}
	
	[XmlRoot]
	public class WorldObjectActivityVariable
	{
		public WorldObjectActivityVariable ()
		{
		}

		#region Properties		
		[XmlElement]
		public string Name { 
			get { return _name; }
			set { _name = value; }
		}
		
		[XmlElement]
		public string Value { 
			get { return _value; }
			set { _value = value; }
		}
		
		[XmlElement]
		public string Type { 
			get { return _type; }
			set { 
				_type = value;
			}
		}
		#endregion
		    
		#region Backing fields
		private string _name;
		private string _value;
		private string _type;
		#endregion
	}
	
	[XmlRoot]
	public class WorldObjects : ObjectsCollection
	{
		[XmlArrayItem("Object")]
		[XmlArray("Objects")]
		public override ObservableCollection<WorldObject> Objects {
			get { return _objects; }
			set { _objects = value; }
		}
		
        /// <summary>
        /// Returns null for an empty path or when no metadata file exists beside the environment
        /// file; deserialization errors propagate.
        /// </summary>
        public static WorldObjects LoadMetaData(string environmentFile) {
			if (string.IsNullOrEmpty(environmentFile))
				return null;
            string metaFile = CreateMetaFileName(environmentFile);
			// A missing file yields null rather than an empty collection, so callers must check
			// for null before using the result.
			if (!File.Exists (metaFile))
				return null;
			WorldObjects woc;
			using (var file = new FileStream (metaFile, FileMode.Open)) {
				var serializer = new XmlSerializer (typeof(WorldObjects));
				woc = (WorldObjects) serializer.Deserialize (file);
				file.Close ();

			}
			// Set after deserialization since FileName is XmlIgnore, so a later Save() writes back
			// to the same file.
			woc.FileName = metaFile;
			return woc;
		}
		
		#region Private Fields
		/// <summary>
		/// Starts null, so a WorldObjects made with new has no list, and its lookups throw, until
		/// Objects is assigned or filled by deserialization.
		/// </summary>
		private ObservableCollection<WorldObject> _objects = null;
		#endregion
	}
}
