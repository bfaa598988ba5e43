using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using SLog;

namespace Zalmetro.Ei
{
	/// <summary>The root element od agent community. In the institution there are defined all relevant parameters of agent communication.</summary>
	public class ElectronicInstitution
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		/// <summary>Default constructor used by XML serializer.</summary>
		public ElectronicInstitution()
		{
		}

		/// <summary>Parses <see cref="ElectronicInstitution" /> instance from file. </summary>
		/// <param name="path">Path to xml file.</param>
		public ElectronicInstitution(string path)
		{
			Path = path;
		}

		[XmlAttribute("id")]
		public int Id;

		[XmlAttribute("active")]
		public bool Active;

		/// <summary>
		/// Gets the full path to EI.
		/// </summary>
		/// <value>The full path.</value>
		[XmlIgnore]
		public string FullPath
		{
			get
			{
				return _path;
			}
		}

		/// <summary>
		/// Path to file defining EI.
		/// </summary>
		[XmlElement]
		public string Path
		{
			get { return System.IO.Path.GetFileName(_path); }
			set
			{
				// A rooted value is used as given. Otherwise it is resolved under
				// ActiveDirectory, so "a.xml" becomes ActiveDirectory/Ei/a.xml. The getter returns
				// only the file name, and FullPath returns the resolved path.
				_path = System.IO.Path.IsPathRooted(value) ? value : System.IO.Path.Combine(ActiveDirectory, "Ei", value);
				if (!File.Exists(_path))
				{
					throw new FileNotFoundException(string.Format("EI file '{0}' not found!", value), value);
				}

				// Assigning Path parses the whole institution, so the default constructor leaves
				// every list null until Path is set.
				Log.Info("Starting parsing performative struture: " + _path);

				_ps = new XmlDocument();
				_ps.Load(_path);

				// The lists are recreated on each assignment, so setting Path again replaces the
				// previous definition rather than merging into it.
				Roles = new List<Role>();
				OntologyFunctions = new List<OntologyFunction>();
				OntologyDataTypes = new List<DataType>();
				OntologyExtendedTypes = new List<ExtendedType>();
				OntologyEnumerationTypes = new List<EnumerationType>();
				SceneProtocols = new List<SceneProtocol>();
				PerformativeStructures = new List<PerformativeStructure>();

				// The institution's name is taken from the root element's "id" attribute and
				// throws if that attribute is absent.
				Name = _ps.SelectSingleNode("/ElectronicInstitution").Attributes["id"].Value;
				// The ontology and roles are loaded first and scene protocols next. Performative
				// structures come last because their scenes are read for SceneProtocol and that
				// protocol's arcs.
				InitOntology();
				InitRoles();
				InitScenes();
				InitPerformativeStructures();
			}
		}

		/// <summary>Directory under which active EIs are placed. All paths to EI are relative against this path. </summary>
		public static string ActiveDirectory { get; set; }

		[XmlIgnore]
		/// <summary>Name of EI </summary>
		public string Name { get; set; }

		private string _path;
		private object _locker = new object();
		private XmlDocument _ps;

		/// <summary>Main Performative structure. Any agent entering EI enters at Ei.MainPs.Init node.</summary>
		[XmlIgnore]
		public PerformativeStructure MainPs { get; set; }

		/// <summary>List of all scene protocols specified in EI.</summary>
		[XmlIgnore]
		public List<SceneProtocol> SceneProtocols { get; private set; }

		/// <summary>List of all scene functions specified in EI.</summary>
		[XmlIgnore]
		public List<string> SceneFunctions { get; private set; }

		/// <summary>Scene roles are defined in this list. </summary>
		[XmlIgnore]
		public List<Role> Roles { get; set; }

		/// <summary>Ontology functions are defined in thiis list. </summary>
		[XmlIgnore]
		public List<OntologyFunction> OntologyFunctions { get; private set; }

		/// <summary>Ontology data types are defined in thiis list. </summary>
		[XmlIgnore]
		public List<DataType> OntologyDataTypes { get; private set; }

		/// <summary>Ontology extended types are defined in thiis list. </summary>
		[XmlIgnore]
		public List<ExtendedType> OntologyExtendedTypes { get; private set; }

		/// <summary>Ontology enumeration types are defined in thiis list. </summary>
		[XmlIgnore]
		public List<EnumerationType> OntologyEnumerationTypes { get; private set; }

		/// <summary>Performative structures are defined in thiis list. </summary>
		[XmlIgnore]
		public List<PerformativeStructure> PerformativeStructures;

		/// <summary>List of modifier arcs. </summary>
		[XmlIgnore]
		public List<SceneArc> ModifierArcs { get; private set; }

		/// <summary>Init activities defined in EI file in "SceneType" node.</summary>
		[Localizable(false)]
		private void InitScenes()
		{
			var sceneNodes = _ps.SelectNodes("/ElectronicInstitution/SceneType");
			if (sceneNodes == null || sceneNodes.Count == 0)
			{
				Log.Warn("No scenes defined!");
				return;
			}
			foreach (XmlNode sceneNode in sceneNodes)
			{
				// Protocols are added in document order.
				SceneProtocols.Add(new SceneProtocol(sceneNode,this));
			}
			// SceneFunctions and ModifierArcs are created only when at least one SceneType node
			// exists.
			SceneFunctions = new List<string>();
			ModifierArcs = new List<SceneArc>();
		
		}

		private void InitOntology()
		{
			// Child elements are dispatched by tag name. Unknown tags are logged and skipped, and
			// the rest of the ontology still loads.
			var onts = _ps.SelectNodes("/ElectronicInstitution/Ontology/*");
			if (onts == null || onts.Count == 0)
			{
				Log.Warn("No ontology functions defined!");
				return;
			}
			foreach (XmlNode ontFun in onts)
			{
				if (ontFun.Name == "FunctionType")
				{
					OntologyFunctions.Add(new OntologyFunction(ontFun));
				}
				else if (ontFun.Name == "DataType")
				{
					OntologyDataTypes.Add(new DataType(ontFun));
				}
				else if (ontFun.Name == "ExtendedType")
				{
					OntologyExtendedTypes.Add(new ExtendedType(ontFun));
				}
				else if (ontFun.Name == "EnumerationType")
				{
					OntologyEnumerationTypes.Add(new EnumerationType(ontFun));
				}
				else
				{
					Log.Error("Unsupported ontology type: " + ontFun.Name);
				}
			}
		}

		/// <summary>Init performative structures defined in EI file in "PerformativeStructure" node.</summary>
		private void InitPerformativeStructures()
		{
			var psNodes = _ps.SelectNodes("/ElectronicInstitution/PerformativeStructure");
			if (psNodes == null || psNodes.Count == 0)
			{
				Log.Warn("No scenes defined!");
				return;
			}
			// Extra structures are still parsed and listed. Only the one named by the root
			// attribute becomes MainPs.
			if (psNodes.Count > 1)
			{
				Log.Warn("Currently we support only one performative structure!");
			}
			foreach (XmlNode psNode in psNodes)
			{
				PerformativeStructures.Add(new PerformativeStructure(psNode, this));
			}

			// MainPs stays null when no structure's id matches "performativestructureid".
			var mainPsId = _ps.SelectSingleNode("/ElectronicInstitution").Attributes["performativestructureid"].Value;
			MainPs = PerformativeStructures.Find(w => w.Name == mainPsId);

			foreach (var ps in PerformativeStructures)
			{
				// Scenes without a protocol, such as the initial and final nodes when they have
				// none, contribute no functions.
				foreach (var sc in ps.Scenes)
				{
					if (sc.SceneProtocol == null)
					{
						continue;
					}

					foreach (var arc in sc.SceneProtocol.Arcs)
					{
						if (arc.Messages != null)
						{
							foreach (SceneArc.MessageDefinition message in arc.Messages)
							{
								// Entries have the form "scene.function", for example
								// "auction.bid". The same pair is added once for each message that
								// names it, so duplicates can occur.
								SceneFunctions.Add(string.Format("{0}.{1}", sc.Name, message.FunctionName));
							}
						}
					}
				}
			}
		}

		/// <summary>Gets the scene specified in convId.</summary>
		public Scene GetScene(ConversationAttribute convId)
		{
			// The structure is looked up by PsInstanceName and the scene by Name. An unknown
			// PsInstanceName leaves ps null, and the next call throws.
			var ps = GetPs(convId);
			return ps.GetScene(convId.Name);
		}

		/// <summary>Gets the transitions specifed in convId.</summary>
		public Transition GetTransition(ConversationAttribute convId)
		{
			var ps = GetPs(convId);
			return ps.GetTransition(convId.Name);
		}

		/// <summary>Gets PS specified in convId.</summary>
		public PerformativeStructure GetPs(ConversationAttribute convId)
		{
			return PerformativeStructures.Find(w => w.Name == convId.PsInstanceName);
		}

		/// <summary>Gets PS specified in name.</summary>
		public PerformativeStructure GetPsByName(string name)
		{
			return PerformativeStructures.Find(w => w.Name == name);
		}

		/// <summary>Init roles specified in EI file. </summary>
		private void InitRoles()
		{
			var roleNodes = _ps.SelectNodes("/ElectronicInstitution/DialogicalFramework/Role");
			if (roleNodes == null || roleNodes.Count == 0)
			{
				Log.Warn("No roles defined!");
				return;
			}

			// Roles are created in one pass and linked to their parents in a second, so a parent
			// may appear after its child in the file.
			foreach (XmlNode roleNode in roleNodes)
			{
				var role = new Role(roleNode, this);
				Roles.Add(role);
			}

			foreach (XmlNode roleNode in roleNodes)
			{
				var parent = roleNode.SelectSingleNode("Parent/@idref");
				if (parent == null)
				{
					continue;
				}

				// First throws if no role matches. With duplicate ids, the first role wins.
				Role role = Roles.Where(w => w.Name == roleNode.Attributes["id"].Value).First();
				Role roleParent = Roles.Where(w=> w.Name == parent.Value).First();
				role.Parent = roleParent;
				// The link is kept in both directions: the child's Parent and the parent's
				// Children.
				roleParent.Children.Add(role);
			}
		}

		/// <summary>Shortdescription. </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
