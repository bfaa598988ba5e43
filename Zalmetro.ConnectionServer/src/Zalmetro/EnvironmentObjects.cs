/*
 * Models an environment that can be saved as XML. Environment holds world objects and environment
 * objects, pairs them by matching Id, and serializes itself with XmlSerializer, remembering the
 * last path it wrote to. EnvironmentObject stores a polygon of boundary points and derives from it
 * a bounding rectangle and a cached centre point. Validate checks that no activity variable of any
 * world object is empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using Zalmetro.Common;
using System.IO;
using System.ComponentModel;
using SLog;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro
{
	public class Environment : INotifyPropertyChanged
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		#region Externally used Properties
		
		[XmlIgnore]
		public string FileName {
			get { return _fileName; }
			set { _fileName = value; }
		}

		[XmlIgnore]
		public string Name 
		{
			get {
				// Name is the file-name part of FileName, or the placeholder <notsaved> until a
				// path is set.
				return FileName == null ? "<notsaved>" : Path.GetFileName (FileName);
			}
		}

		[XmlArray]
		public ObservableCollection<WorldObject> VwObjects 
		{ 
			get { return _vwObjects; }
			set { _vwObjects = value; } 
		}

		[XmlArray]
		public List<EnvironmentObject> EnvObjects
		{ 
			get { return _envObjects; }
			set { _envObjects = value; } 
		}
		
		#endregion   
 
        #region Constructors

        public Environment()
        {
            VwObjects = new ObservableCollection<WorldObject>();
			EnvObjects = new List<EnvironmentObject> ();
        }

        #endregion

			
		#region API
		
		public EnvironmentObject GetEnvObject (WorldObject obj)
		{
			// First throws InvalidOperationException when no environment object has this Id,
			// whereas the string overload returns null.
			return EnvObjects.First (w => w.Id == obj.Id);
		}

		public EnvironmentObject GetEnvObject (string key)
		{
			return EnvObjects.FirstOrDefault (w => w.Id == key);
		}
        
		public WorldObject GetVwObject (EnvironmentObject obj)
		{
			// Returns null when no world object has the environment object's Id.
			return VwObjects.FirstOrDefault (w => w.Id == obj.Id);
		}
		
		/// <summary>
		/// With no argument, Save writes to the current FileName and throws if none is set. With an
		/// argument, it writes there and adopts that path as FileName, so later calls to Save()
		/// reuse it.
		/// </summary>
		public void Save (string fileName = null)
		{
			if (fileName == null)
			{
				if (FileName == null)
				{
					throw new Exception ("Unable to save environment. Path is null!");
				}
				fileName = FileName;
			}
			using (TextWriter tw = new StreamWriter(fileName))
			{
				// FileName and Name carry XmlIgnore, so the saved file does not record its own
				// path; only VwObjects and EnvObjects are written.
				XmlSerializer serializer = new XmlSerializer(typeof(Environment));
				serializer.Serialize (tw, this);
				tw.Close ();
			}
			FileName = fileName; 
		}
		
		/// <summary>
		/// Stops at the first activity that has a null or empty variable value, logs the activity
		/// and object names, and returns false. An environment with no objects passes.
		/// </summary>
		public bool Validate()
		{
			foreach (var obj in VwObjects) {
				foreach (var a in obj.Activities) {
					if (a.Variables.Any (w => string.IsNullOrEmpty (w.Value))) {
							Log.Error ("Activity '{0}' in object '{1}' has an empty variable!", a.Activity, 
										obj.Name);
							return false;
					}
				}
			}
			return true;
		}
		#endregion

			
		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
		
		#region Backing fields
		/// <summary>
		/// These backing members are private auto-properties, so XmlSerializer skips them and
		/// serializes only the public wrappers.
		/// </summary>
		private string _fileName { get; set; }
		private ObservableCollection<WorldObject> _vwObjects { get ; set; }
		private List<EnvironmentObject> _envObjects { get; set; }
		#endregion
    }
	
	
	/// <summary>
	/// Defines an environment object.
	/// Environment objects define objects of the environment, and their static properties.
	/// </summary>
	public class EnvironmentObject
	{
		[XmlIgnore]
		public Point3d Position {
			// The centre of Frame is computed on the first read, with Z set to 0, and cached in
			// _position. Later changes to Boundaries do not move it. Example: a Frame at (0,0)
			// with size 4×2 gives (2,1,0).
			get { 
				if (_position == null) {
					RectangleF frame = Frame;
					_position = new Point3d(frame.Left + (frame.Width / 2.0f), frame.Top + (frame.Height / 2.0f), 0);
				}
				return _position;
			}
		}
		
		[XmlIgnore]
		public RectangleF Frame
		{
			// Axis-aligned bounding box of Boundaries. Example: the points (1,5), (3,2) and (4,7)
			// give a minimum of (1,2) and a maximum of (4,7), so the rectangle sits at (1,2) with
			// size 3×5. With no points, the extremes keep their double limits, and the float casts
			// give non-finite values.
			get {
				double minx=double.MaxValue;
				double maxx=double.MinValue;
				double miny=double.MaxValue;
				double maxy=double.MinValue;
				foreach (Point3d p in Boundaries) {
					if (minx > p.X)
						minx = p.X;
					if (miny > p.Y)
						miny = p.Y;
					if (maxx < p.X)
						maxx = p.X;
					if (maxy < p.Y)
						maxy = p.Y;
				}
				return new RectangleF(new PointF((float)minx, (float)miny), new SizeF((float)(maxx-minx), (float)(maxy-miny)));
			}
		}

		[XmlAttribute]
		public bool IsCollision {
			get { return _isCollision; }
			set { _isCollision = value; }
		}

		[XmlArray("Boundaries")]
		public List<Point3d> Boundaries {
			get { return _boundaries; }
			set { _boundaries = value; }
		}
		
		[XmlElement]
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[XmlAttribute]
		public string ParentId
		{
			get { return _parentId; }
			set { _parentId = value; }
		}
		
		#region Constructors
		public EnvironmentObject ()
		{
			// Starting with an empty list means Frame and serialization never meet a null
			// Boundaries unless a caller assigns one.
			Boundaries = new List<Point3d> ();
		}
		#endregion
		
		#region Backing fields
		private Point3d _position = null;		
		private bool _isCollision;
		private List<Point3d> _boundaries;
		private string _id;
		private string _parentId;
		#endregion
	}
	
}
