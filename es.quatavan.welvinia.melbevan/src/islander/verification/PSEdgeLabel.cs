using System;
using Label = es.quatavan.welvinia.renvilor.graph.Label;
using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using Role = es.quatavan.welvinia.melbevan.common.model.Role;
namespace es.quatavan.welvinia.melbevan.islander.verification
{
	
	/// <summary> Dependency graph edge label</summary>
	public class PSEdgeLabel:Label
	{
		
		/// <summary> Edge linking a scene with a transition.</summary>
		public const int SCENE_TO_TRANSITION = 0;
		
		/// <summary> Edge linking a transition with a scene.</summary>
		public const int TRANSITION_TO_SCENE = 1;
		
		/// <summary> Edge type, SCENE_TO_TRANSITION or TRANSITION_TO_SCENE</summary>
		protected internal int type;
		
		/// <summary> List of agent variables</summary>
		protected internal java.util.List agentVariableList;
		
		/// <summary> Constructor.
		/// 
		/// </summary>
		/// <param name="type">SCENE_TO_TRANSITION or TRANSITION_TO_SCENE
		/// </param>
		/// <param name="agentVariableList">Agent variable list
		/// 
		/// </param>
		public PSEdgeLabel(int type, java.util.List agentVariableList):base(null)
		{
			setType(type);
			setAgentVariableList(agentVariableList);
		}
		
		/// <summary> Setter for type.
		/// Edge type, SCENE_TO_TRANSITION or TRANSITION_TO_SCENE
		/// </summary>
		public virtual void  setType(int type)
		{
			this.type = type;
		}
		
		/// <summary> Setter for list of agent variables</summary>
		public virtual void  setAgentVariableList(java.util.List agentVariableList)
		{
			// The label name is rebuilt from the list on every set, e.g. "[a:buyer, b:]" for a
			// variable with no role; a null list gives a null name and an empty list gives "[]".
			this.agentVariableList = agentVariableList;
			if (this.agentVariableList == null)
			{
				setName(null);
			}
			else
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append("[");
				int size = this.agentVariableList.size();
				if (size > 0)
				{
					es.quatavan.welvinia.melbevan.common.model.AgentVariable var = (es.quatavan.welvinia.melbevan.common.model.AgentVariable) this.agentVariableList.get(0);
					System.String name = var.getName();
					if (name != null)
						builder.Append(name);
					builder.Append(":");
					Role role = var.getRole();
					if (role != null && role.getName() != null)
						builder.Append(role.getName());
					for (int i = 1; i < size; i++)
					{
						builder.Append(", ");
						var = (es.quatavan.welvinia.melbevan.common.model.AgentVariable) this.agentVariableList.get(i);
						name = var.getName();
						if (name != null)
							builder.Append(name);
						builder.Append(":");
						role = var.getRole();
						if (role != null && role.getName() != null)
							builder.Append(role.getName());
					}
				}
				builder.Append("]");
				setName(builder.ToString());
			}
		}
		public virtual int getType()
		{
			return this.type;
		}
		public virtual java.util.List getAgentVariableList()
		{
			return this.agentVariableList;
		}
		/// <summary> Returns whether this Label and the contextLabels satisfies the consistency criteria of Performatives.
		/// 
		/// </summary>
		/// <param name="context">List of Labels
		/// 
		/// </param>
		/// <returns> true if there is consistency, false otherwise
		/// 
		/// </returns>
		public override bool compatibleWith(java.util.List context)
		{
			// A label already on the path is rejected, so no edge can appear twice in it; identity
			// equality makes that a per-instance test.
			if (context.contains(this))
				return false;
			// The first label of a path is always accepted.
			if (context.isEmpty())
				return true;
			
			System.Object last = context.get(context.size() - 1);
			if (!(last is PSEdgeLabel))
				return false;
			PSEdgeLabel lb = (PSEdgeLabel) last;
			// Edge types must alternate, scene to transition then transition to scene, matching
			// the bipartite graph.
			if (lb.getType() == this.type)
				return false;
			
			java.util.Iterator it = agentVariableList.iterator();
			while (it.hasNext())
			{
				AgentVariable av = (AgentVariable) it.next();
				if (this.type == PSEdgeLabel.SCENE_TO_TRANSITION)
				{
					java.util.Iterator it2 = lb.getAgentVariableList().iterator();
					while (it2.hasNext())
					{
						AgentVariable av2 = (AgentVariable) it2.next();
						// Scene to transition steps match by role: same role instance, both names
						// null, or equal names. A null role only matches another null role.
						if ((av.getRole() == av2.getRole()))
							return true;
						if ((av.getRole() != null) && (av2.getRole() != null))
						{
							if (av.getRole().getName() == null && av2.getRole().getName() == null)
							{
								return true;
							}
							else if (av.getRole().getName() != null && av.getRole().getName().Equals(av2.getRole().getName()))
							{
								return true;
							}
						}
					}
				}
				else if (this.type == PSEdgeLabel.TRANSITION_TO_SCENE)
				{
					// Transition to scene steps match by variable name; variables with null names
					// never match.
					String name = av.getName();
					if (name != null)
					{
						java.util.Iterator it2 = lb.getAgentVariableList().iterator();
						while (it2.hasNext())
						{
							AgentVariable av2 = (AgentVariable) it2.next();
							if ((av2 != null) && name.Equals(av2.getName()))
								return true;
						}
					}
				}
			}
			// Accepted only if at least one variable links to the previous label; an empty list
			// always gives false.
			return false;
		}
		
		/// <summary> Equals
		/// 
		/// </summary>
		/// <param name="obj">object
		/// 
		/// </param>
		/// <returns> true if it is this same instance
		/// 
		/// </returns>
		public sealed override bool equals(System.Object obj)
		{
			// Identity equality, so equal-looking labels are still distinct in the path.
			return (this == obj);
		}
		
	}
}
