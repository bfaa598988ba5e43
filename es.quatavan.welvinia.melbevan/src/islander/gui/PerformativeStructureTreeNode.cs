namespace es.quatavan.welvinia.melbevan.islander.gui
{
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using IllocutionScheme = es.quatavan.welvinia.melbevan.common.model.IllocutionScheme;
	using PSComponent = es.quatavan.welvinia.melbevan.common.model.PSComponent;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
	using PerformativeStructureNode = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode;
	using Norm = es.quatavan.welvinia.melbevan.common.model.Norm;
	using SceneArc = es.quatavan.welvinia.melbevan.common.model.SceneArc;
	
	
	/// <summary> 
	/// The tree node that represents a performative structure. Its children are the nodes and the arcs
	/// defined on the performative structure.
	/// </summary>
	[System.Serializable]
	public class PerformativeStructureTreeNode:ParentProjectTreeNode
	{
		/// <summary> 
		/// Constructor 
		/// </summary>
		/// <param name="performativeStructure"> The performative structure to store as model of this node. 
		/// </param>
		public PerformativeStructureTreeNode(PerformativeStructure performativeStructure):base(performativeStructure)
		{
		}
		
		/// <summary> 
		/// This method returns the performative structure that inner instance variable, so it casts the user object from its
		/// class ( Object ) to the performative structure class that is. 
		/// </summary>
		/// <returns> .- The Performative Structure of this node. 
		/// </returns>
		public virtual PerformativeStructure getPerformativeStructure()
		{
			// The cast throws if the user object is not a performative structure; the constructor
			// is the only place shown that sets it, and it always passes one.
			return (PerformativeStructure) this.userObject;
		}
		
		/// <summary> 
		/// This method returns the nodes and then the arcs defined on the performative structure, each group sorted.
		/// </summary>
		/// <returns> list, which is java.util.List type. 
		/// </returns>
		public override java.util.List getChildrenModels()
		{
			java.util.ArrayList list = new java.util.ArrayList();
			
			// A null user object gives an empty child list instead of an exception.
			PerformativeStructure performativeStructure = (PerformativeStructure) this.userObject;
			if (performativeStructure != null)
			{
				java.util.List nodes = performativeStructure.getNodes();
				if (nodes != null && !nodes.isEmpty())
				{
					// Sorting works in place on the list the model returns, so the model's own
					// order of nodes changes too; the elements must be mutually comparable or the
					// sort throws.
					java.util.Collections.sort(nodes);
					list.addAll(nodes);
				}
				
				// Arcs are appended after all nodes, so in the tree nodes always come first and
				// arcs after them, each group in its own sorted order.
				java.util.List arcs = performativeStructure.getArcs();
				if (arcs != null && !arcs.isEmpty())
				{
					java.util.Collections.sort(arcs);
					list.addAll(arcs);
				}
			}
			
			return list;
		}
		
		/// <summary> 
		/// We will accept as children only the components of a performative structure.
		/// </summary>
		/// <param name="object">      .- any model that it is going to try to add as child branch to this node. 
		/// </param>
		/// <returns> true when the model is a component of a performative structure.
		/// </returns>
		protected internal override bool isValidChildContent(System.Object @object)
		{
			// Any PSComponent passes this check, but buildChildFor handles only nodes and arcs, so
			// another kind of component would be accepted here and then rejected there.
			return @object is PSComponent;
		}
		
		/// <summary> 
		/// This method builds the child ProjectTreeNode for the model given. 
		/// </summary>
		/// <param name="model">        The model to be associated as child to the given ProjectTreeNode 
		/// </param>
		/// <returns>             The new ProjectTreeNode created with the child model. 
		/// </returns>
		/// <exception cref="java.lang.IllegalArgumentException"> When the model given is neither a node nor an arc of a performative structure. 
		/// </exception>
		public override ProjectTreeNode buildChildFor(System.Object model)
		{
			// Node is checked before arc, so a model that is both becomes a node child.
			if (model is PerformativeStructureNode)
			{
				PerformativeStructureNode node = (PerformativeStructureNode) model;
				return new PerformativeStructureNodeTreeNode(node);
			}
			else if (model is PerformativeStructureArc)
			{
				PerformativeStructureArc relation = (PerformativeStructureArc) model;
				return new PerformativeStructureArcTreeNode(relation);
			}
			else
			{
				//This case should never happen
				throw new java.lang.IllegalArgumentException("The '" + model + "' can not be a child of a performative structure.");
			}
		}
	}
}
