using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SLog;
using Zalmetro.Ei.Types;

namespace Zalmetro.Ei
{
	/// <summary>Defines performative structure. Performative structure is the main element of electronic institution, 
	/// which defines interactions possible between agents through the electronic institution. </summary>
	[XmlRoot]
	public class PerformativeStructure
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		/// <summary>Constructor for xml serializer. </summary>
		public PerformativeStructure()
		{
		}

		/// <summary>Parses performative structure from xml node. </summary>
		public PerformativeStructure(System.Xml.XmlNode nod, ElectronicInstitution institution)
		{
			// A missing "id" attribute makes the indexer return null, so reading Value throws and
			// the structure is not built.
			Name = nod.Attributes["id"].Value;
			// Institution is set before the Init calls because the scene constructors receive it.
			Institution = institution;

			Scenes = new List<Scene>();
			Transitions = new List<Transition>();
			SceneToTransitionArcs = new List<PsArc>();
			TransitionToSceneArcs = new List<PsArc>();

			// Scenes and transitions are parsed before arcs because each arc is attached to its
			// From and To elements' arc lists, which must already exist.
			InitScenes(nod);
			InitTransitions(nod);
			InitArcs(nod);

			Variables = new Dictionary<string, IEiType>();
		}

		private List<IInstitutionElement> _psElements;        

		/// <summary>Elements of performative structure. </summary>
		[XmlIgnore]
		public List<IInstitutionElement> PsElements
		{
			// The list is built once, on first access, from Scenes followed by Transitions. Scenes
			// or transitions added after that first read do not appear in it.
			get
			{
				if (_psElements == null)
				{
					_psElements = new List<IInstitutionElement>();
					_psElements.AddRange(Scenes);
					_psElements.AddRange(Transitions);
				}

				return _psElements;
			}
		}

		/// <summary>Name of performative structure. </summary>
		[XmlIgnore]
		public string Name { get; set; }

		/// <summary>Collection of activity nodes. </summary>
		[XmlIgnore]
		public List<Scene> Scenes { get; private set; }

		/// <summary>Collection of transition nodes. </summary>
		[XmlIgnore]
		public List<Transition> Transitions { get; private set; }

		/// <summary>Collection of arcs connection activities and transitions. </summary>
		[XmlIgnore]
		public List<PsArc> SceneToTransitionArcs { get; private set; }

		/// <summary>Collection of arcs connection activities and transitions. </summary>
		[XmlIgnore]
		public List<PsArc> TransitionToSceneArcs { get; private set; }

		/// <summary>Electronic institution this performative structure belongs to. </summary>
		[XmlIgnore]
		public ElectronicInstitution Institution { get; private set; }

		/// <summary>List of variables linked to this performative structure. </summary>
		[XmlIgnore]
		public Dictionary<string, IEiType> Variables { get; private set; }

		private void InitArcs(XmlNode nod)
		{
			// Scene to Transition
			var arcs = nod.SelectNodes("ProtocolToTransitionArc");
			if (arcs == null || arcs.Count == 0)
			{
				Log.Warn("No Scene to transition arcs defined!");
				return;
			}
			// Each arc is stored twice: in this structure's arc list and in the output list of its
			// source and the input list of its target.
			foreach (XmlNode arc in arcs)
			{
				var eiArc = new PsArc(arc, Institution, this, PsArc.ActivityArcType.ActivityToTransition);
				SceneToTransitionArcs.Add(eiArc);

				eiArc.From.OutputArcs.Add(eiArc);
				eiArc.To.InputArcs.Add(eiArc);
			}

			// Transition to Scene
			arcs = nod.SelectNodes("TransitionToProtocolArc");
			if (arcs == null || arcs.Count == 0)
			{
				Log.Warn("No transititon to Scene arcs defined!");
				return;
			}
			// These arcs run the other way, so From is a transition and To is a scene.
			foreach (XmlNode arc in arcs)
			{
				var eiArc = new PsArc(arc, Institution, this, PsArc.ActivityArcType.TransitionToActivity);
				TransitionToSceneArcs.Add(eiArc);

				eiArc.From.OutputArcs.Add(eiArc);
				eiArc.To.InputArcs.Add(eiArc);
			}
		}

		private void InitTransitions(System.Xml.XmlNode nod)
		{
			XmlNodeList trans = nod.SelectNodes("TransitionNode");
			if (trans == null || trans.Count == 0)
			{
				Log.Warn("No transititons defined!");
				return;
			}
			foreach (XmlNode transition in trans)
			{
				var tr = new Transition(transition, this);
				// A duplicate name is only logged and the transition is still added. GetTransition
				// then returns the first one with that name.
				if (Transitions.Any(w => w.Name == tr.Name))
				{
					Log.Error("There are two transitions with the same name '{0}'", tr.Name);
				}

				Transitions.Add(tr);
				// A transition sharing a name with a scene is only warned about. Name lookups
				// search scenes and transitions separately, so both stay reachable.
				if(Scenes.Any(w => w.Name == tr.Name))
				{
					Log.Warn("The names of scenes and transtitions have to be unique! Problem: '{0}'", tr.Name);
				}
			}
		}

		private void InitScenes(System.Xml.XmlNode ps)
		{
			XmlNodeList scenes = ps.SelectNodes("MultipleProtocolNode");
			if (scenes == null || scenes.Count == 0)
			{
				Log.Warn("No activities defined!");
			}
			else
			foreach (XmlNode sceneNode in scenes)
			{
				var act = new Scene(sceneNode, Institution);
				// Duplicate scene names are logged but kept. GetScene returns the first match.
				if (Scenes.Any(w => w.Name == act.Name))
				{
					Log.Error("There are two scenes with the same name '{0}'", act.Name);
				}

				Scenes.Add(act);
			}

			// Parse Initial and final scene nodes
			var scene = ps.SelectSingleNode("InitialNode");
			if (scene == null)
			{
				Log.Warn("No initial Node specified");
			}
			else
			{
				// The initial node is stored as an ordinary scene, so GetScene can find it by
				// name.
				Scenes.Add(new Scene(scene, Institution));
			}

			// This path is absolute from the document root, unlike the relative queries used for
			// the other nodes.
			scene = ps.SelectSingleNode("/ElectronicInstitution/PerformativeStructure/FinalNode");
			if (scene == null)
			{
				Log.Warn("No Final Node specified");
			}
			else
			{
				Scenes.Add(new Scene(scene, Institution));
			}
		}

		/// <summary>Creates string from performative structure. </summary>
		public override string ToString()
		{
			var strBdr = new StringBuilder();
			strBdr.AppendLine("PS: " + Name);

			strBdr.AppendLine("---- Activities ----");
			foreach (Scene act in Scenes)
			{
				strBdr.AppendLine(act.ToString());
			}

			strBdr.AppendLine("---- Transititons ----");
			foreach (Transition transition in Transitions)
			{
				strBdr.AppendLine(transition.ToString());
			}

			strBdr.AppendLine("---- Scene to Transititon Arcs ----");
			foreach (PsArc arc in SceneToTransitionArcs)
			{
				strBdr.AppendLine(arc.ToString());
			}

			strBdr.AppendLine("---- Transititon to Scene Arcs ----");
			foreach (PsArc arc in TransitionToSceneArcs)
			{
				strBdr.AppendLine(arc.ToString());
			}

			return strBdr.ToString();
		}

		/// <summary>Returns transition with specified name. </summary>
		public Transition GetTransition(string name)
		{
			// Returns null when no transition has this name.
			return Transitions.Find(w => w.Name == name);
		}

		/// <summary>Returns scene with specified name. </summary>
		public Scene GetScene(string name)
		{
			// Returns null when no scene has this name.
			return Scenes.Find(w => w.Name == name);
		}

		/// <summary>Changes value of some performative structure runtime variable. </summary>
		public void ChangeState(string propertyName, IEiType propertyValue)
		{
			// The indexer adds a new variable or overwrites an existing one with the same name.
			Variables[propertyName] = propertyValue;
			Log.Info("Changed PS variable '{0}' to '{1}'", propertyName, propertyValue);
		}
	}
}
