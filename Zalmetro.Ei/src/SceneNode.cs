using System.Collections.Generic;
using System.Xml;
using Zalmetro.Ei.Types;
using System;
using System.Linq;

namespace Zalmetro.Ei
{

	/// <summary>
	/// Default scene node.
	/// </summary>
	public class SceneNode : IInstitutionElement
	{
		/// <summary>
		/// Name of the node.
		/// </summary>
		private string name;

		/// <summary>
		/// List of roles that enter in this scene node.
		/// </summary>
		private List<Role> enterRoles;
		
		/// <summary>
		/// List of roles that exit in this scene node.
		/// </summary>
		private List<Role> exitRoles;

		/// <summary>
		/// Indicates if the node is initial or not.
		/// </summary>
		private bool isInitial;

		/// <summary>
		/// Indicates if the node is final or not.
		/// </summary>
		private bool isFinal;
		
		private int index;

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name {
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets the enter roles.
		/// </summary>
		/// <value>
		/// The enter roles.
		/// </value>
		public List<Role> EnterRoles {
			get { return enterRoles; }
			private set { enterRoles = value; }
		}

		/// <summary>
		/// Gets the exit roles.
		/// </summary>
		/// <value>
		/// The exit roles.
		/// </value>
		public List<Role> ExitRoles {
			get { return exitRoles; }
			private set { exitRoles = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is initial.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is initial; otherwise, <c>false</c>.
		/// </value>
		public bool IsInitial {
			get { return isInitial; }
			set { isInitial = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is final.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is final; otherwise, <c>false</c>.
		/// </value>
		public bool IsFinal {
			get { return isFinal; }
			set { isFinal = value; }
		}

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		private List<IEdge> inputArcs;

		public List<IEdge> InputArcs
		{
			get { return inputArcs; }
			private set { inputArcs = value; }
		}

		private List<IEdge> outputArcs;

		public List<IEdge> OutputArcs
		{
			get { return outputArcs; }
			private set { outputArcs = value; }
		}

		private string type;

		public string Type
		{
			get { return type; }
			set { type = value; }
		}

	
		public InstitutionElementType PositionType
		{
			get { return InstitutionElementType.SceneNode; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Zalmetro.Ei.SceneNode"/> class.
		/// </summary>
		/// <param name='stateNode'>
		/// State node.
		/// </param>
		/// <param name='ei'>
		/// Electronic institution.
		/// </param>
		public SceneNode (XmlNode stateNode, ElectronicInstitution ei)
		{
			// Collections are created before any attribute is read, so a node whose parsing
			// returns early still exposes empty, non-null role and arc lists.
			EnterRoles = new List<Role> ();
			ExitRoles = new List<Role> ();
			InputArcs = new List<IEdge>();
			OutputArcs = new List<IEdge>();
			
			// The id, initial and final attributes are required; a missing one throws, and
			// bool.Parse accepts only "true" or "false" in any casing.
			Name = stateNode.Attributes["id"].Value;
			IsInitial = bool.Parse(stateNode.Attributes["initial"].Value);
			IsFinal = bool.Parse (stateNode.Attributes["final"].Value);


			// Initial takes precedence over final, so a node flagged both gets type "INITIAL"; all
			// other nodes use their own name as type.
			if (IsInitial)
				Type = "INITIAL";
			else if (IsFinal)
				Type = "FINAL";
			else
				Type = Name;

			// A state without SceneIOAction children keeps empty enter and exit role lists.
			var sceneIOActions = stateNode.SelectNodes("SceneIOAction");
			if (sceneIOActions == null || sceneIOActions.Count == 0)
				return;

			foreach (XmlNode ioAction in sceneIOActions) {
				// The role is matched by the roleref attribute of the first child element; First
				// throws if no role in the institution has that name.
				var role = ei.Roles.Where(w=> w.Name == ioAction.FirstChild.Attributes["roleref"].Value).First();
				// Only the exact value "EnterScene" adds an enter role; every other type value
				// counts as an exit.
				if (ioAction.Attributes["type"].Value == "EnterScene") {
					EnterRoles.Add(role);
				} else {
					ExitRoles.Add(role);
				}
			}
		}

		/// <summary>
		/// For debugging purposes
		/// </summary>
		public override string ToString()
		{
			// Example: an initial, non-final node named "s0" prints as "s0 [I]".
			return string.Format("{0} [{1}{2}]", Name, IsInitial ? "I" : string.Empty, IsFinal ? "F" : string.Empty);
		}	
	}
}
