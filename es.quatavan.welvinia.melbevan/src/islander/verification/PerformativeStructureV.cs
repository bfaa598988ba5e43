/*
 * Checks one performative structure and adds an error-level VerificationMessage to the given list
 * for each problem found. verify runs the base checks, then the dialogical framework, node, arc
 * and reachability checks in that order. Each check appends its messages and none stops the
 * others. Names are the keys throughout: the duplicate checks compare names, and the reachability
 * graph uses them as vertices. Every check reads myElement, which is set through setElement.
 */
using java.util;
using es.quatavan.welvinia.renvilor.graph;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
	/// <summary>
	/// Verification of a performative structure: its dialogical framework, its nodes (one
	/// initial and one final node, scenes with known protocols, named and typed transitions),
	/// its arcs, and that every node can be reached from the initial node.
	/// </summary>
	public class PerformativeStructureV : EIComponentVerification
	{
		protected internal PerformativeStructure myElement;

		public PerformativeStructureV(PerformativeStructure element, ElectronicInstitution eInstitution) : base(element, eInstitution)
		{
		}

		public override void setElement(object element)
		{
			base.setElement(element);
			// Keeps a typed copy. An element that is not a PerformativeStructure makes the cast
			// throw.
			myElement = (PerformativeStructure) element;
		}

		public virtual void setPerformativeStructure(PerformativeStructure performativeStructure)
		{
			setElement(performativeStructure);
		}

		public override void verify(List messages)
		{
			base.verify(messages);
			checkDF(messages);
			checkNodes(messages);
			checkArcs(messages);
			checkGraph(messages);
		}

		protected internal virtual VerificationMessage newMessage(int code, Named component)
		{
			// Every message is an error naming the structure. A given component adds its own name
			// and a reference to it.
			VerificationMessage msg = new VerificationMessage(myElement.getName(), VerificationMessage.ERROR, code);
			if (component != null)
			{
				msg.setComponent(component.getName());
				msg.setComponentRef(component);
			}
			return msg;
		}

		/// <summary>
		/// The structure needs a dialogical framework (102) that the institution holds (103).
		/// </summary>
		public virtual void checkDF(List messages)
		{
			DialogicalFramework df = myElement.getDialogicalFramework();
			if (df == null)
			{
				messages.add(newMessage(VerificationMessage.NO_DF_DEFINED, null));
			}
			else if (eInstitution != null && (eInstitution.getDialogicalFrameworks() == null || !eInstitution.getDialogicalFrameworks().contains(df)))
			{
				messages.add(newMessage(VerificationMessage.NON_EXISTING_DF, df));
			}
		}

		public virtual void checkNodes(List messages)
		{
			int initials = 0;
			int finals = 0;
			TreeSet sceneNames = new TreeSet();
			TreeSet transitionNames = new TreeSet();
			List nodes = myElement.getNodes();
			// A null node list counts as empty, and then both the missing-initial and
			// missing-final messages are added.
			int n = nodes == null ? 0 : nodes.size();
			for (int i = 0; i < n; i++)
			{
				PerformativeStructureNode node = (PerformativeStructureNode) nodes.get(i);
				// A node matching InitialNode or FinalNode is only counted and gets no scene or
				// transition check.
				if (node is InitialNode)
				{
					initials++;
				}
				else if (node is FinalNode)
				{
					finals++;
				}
				else if (node is MultipleProtocolNode)
				{
					checkScene((MultipleProtocolNode) node, sceneNames, messages);
				}
				else if (node is TransitionNode)
				{
					checkTransition((TransitionNode) node, transitionNames, messages);
				}
			}
			// At most one message is added for initials and one for finals, so three initial nodes
			// give a single MULTIPLE_INITIAL_SCENE.
			if (initials == 0)
				messages.add(newMessage(VerificationMessage.NO_INITIAL_SCENE_DEFINED, null));
			else if (initials > 1)
				messages.add(newMessage(VerificationMessage.MULTIPLE_INITIAL_SCENE, null));
			if (finals == 0)
				messages.add(newMessage(VerificationMessage.NO_FINAL_SCENE_DEFINED, null));
			else if (finals > 1)
				messages.add(newMessage(VerificationMessage.MULTIPLE_FINAL_SCENE, null));
		}

		/// <summary>
		/// A scene node has a unique name (302) and protocols (303) that the institution defines
		/// (304 for scene types, 325 for performative structures).
		/// </summary>
		protected internal virtual void checkScene(MultipleProtocolNode node, Set names, List messages)
		{
			// TreeSet.add returns false for a name already seen, so the second and later scenes
			// with that name are reported. Null names are skipped, which also keeps them out of
			// the TreeSet, since it cannot hold null under natural ordering.
			if (node.getName() != null && !names.add(node.getName()))
			{
				messages.add(newMessage(VerificationMessage.DUPLICATED_SCENES, node));
			}
			List types = node.getNodeTypes();
			if (types == null || types.isEmpty())
			{
				messages.add(newMessage(VerificationMessage.NO_SCENE_TYPE_DEFINED, node));
				// A scene without protocols gets no protocol checks.
				return;
			}
			for (int i = 0; i < types.size(); i++)
			{
				object type = types.get(i);
				// When no institution is set, every scene-type or structure protocol counts as
				// unknown. Protocols of other classes are not checked.
				if (type is SceneType && (eInstitution == null || !eInstitution.getSceneTypes().contains(type)))
				{
					messages.add(newMessage(VerificationMessage.NON_EXISTING_SCENE_TYPE, node));
				}
				else if (type is PerformativeStructure && (eInstitution == null || !eInstitution.getPerformativeStructures().contains(type)))
				{
					messages.add(newMessage(VerificationMessage.NON_EXISTING_PS_TYPE, node));
				}
			}
		}

		/// <summary>
		/// A transition has a correct (326, 327), unique (305) name and a known type (306, 307).
		/// </summary>
		protected internal virtual void checkTransition(TransitionNode node, Set names, List messages)
		{
			string name = node.getName();
			// The name checks stop at the first failure, so a badly formed name never enters the
			// set and cannot also count as a duplicate. matches needs the whole name to fit the
			// pattern.
			if (name == null)
				messages.add(newMessage(VerificationMessage.TRANSITION_WITHOUT_NAME, node));
			else if (!java.lang.String.instancehelper_matches(name, CORRECT_NAME_REGEXP))
				messages.add(newMessage(VerificationMessage.TRANSITION_INCORRECT_NAME, node));
			else if (!names.add(name))
				messages.add(newMessage(VerificationMessage.DUPLICATED_TRANSITIONS, node));
			// The type is checked whatever the outcome of the name checks.
			int type = node.getTransitionType();
			// A type of zero is reported as missing, and any other value besides OR, AND and ORX
			// is reported as unknown.
			if (type == 0)
				messages.add(newMessage(VerificationMessage.NO_TRANSITION_TYPE_DEFINED, node));
			else if (type != TransitionNode.__Fields.OR && type != TransitionNode.__Fields.AND && type != TransitionNode.__Fields.ORX)
				messages.add(newMessage(VerificationMessage.NON_EXISTING_TRANSITION_TYPE, node));
		}

		/// <summary>
		/// No arc leaves the final node (312) or enters the initial node (328); every arc carries
		/// agent variables (318, 319) whose roles the dialogical framework defines (322); an arc
		/// into a scene says how agents go in (323).
		/// </summary>
		public virtual void checkArcs(List messages)
		{
			List arcs = myElement.getArcs();
			int n = arcs == null ? 0 : arcs.size();
			for (int i = 0; i < n; i++)
			{
				PerformativeStructureArc arc = (PerformativeStructureArc) arcs.get(i);
				// One arc can yield several messages. Roles are checked for every arc, whatever
				// its kind.
				if (arc is ProtocolToTransitionArc)
				{
					if (((ProtocolToTransitionArc) arc).getSourceProtocol() is FinalNode)
						messages.add(newMessage(VerificationMessage.FINAL_SCENE_HAS_EXITING_ARCS, arc));
					if (!hasAgentVariables(arc))
						messages.add(newMessage(VerificationMessage.EMPTY_ARC_SCENE_TO_TRANSITION, arc));
				}
				else if (arc is TransitionToProtocolArc)
				{
					TransitionToProtocolArc tpArc = (TransitionToProtocolArc) arc;
					if (tpArc.getTargetProtocol() is InitialNode)
						messages.add(newMessage(VerificationMessage.INITIAL_NODE_HAS_ENTERING_ARCS, arc));
					if (!hasAgentVariables(arc))
						messages.add(newMessage(VerificationMessage.EMPTY_ARC_TRANSITION_TO_SCENE, arc));
					// The destination mode must lie between NEW and ALL, both included.
					if (tpArc.getDestinationMode() < TransitionToProtocolArc.__Fields.NEW || tpArc.getDestinationMode() > TransitionToProtocolArc.__Fields.ALL)
						messages.add(newMessage(VerificationMessage.WRONG_DESTINATION_ARC_TRANSITION_TO_SCENE, arc));
				}
				checkArcRoles(arc, messages);
			}
		}

		protected internal virtual bool hasAgentVariables(PerformativeStructureArc arc)
		{
			// True once any conjunction has a non-empty variable list. A null or empty conjunction
			// list gives false.
			List conjunctions = arc.getAgentConjunctions();
			int n = conjunctions == null ? 0 : conjunctions.size();
			for (int i = 0; i < n; i++)
			{
				List variables = ((AgentConjunction) conjunctions.get(i)).getAgentVariables();
				if (variables != null && !variables.isEmpty())
					return true;
			}
			return false;
		}

		protected internal virtual void checkArcRoles(PerformativeStructureArc arc, List messages)
		{
			DialogicalFramework df = myElement.getDialogicalFramework();
			// Without a framework there is nothing to check roles against, and checkDF already
			// reports that case.
			if (df == null)
				return;
			List conjunctions = arc.getAgentConjunctions();
			int n = conjunctions == null ? 0 : conjunctions.size();
			for (int i = 0; i < n; i++)
			{
				List variables = ((AgentConjunction) conjunctions.get(i)).getAgentVariables();
				int m = variables == null ? 0 : variables.size();
				for (int j = 0; j < m; j++)
				{
					Role role = ((AgentVariable) variables.get(j)).getRole();
					// One message is added per variable with a null or unknown role, so one arc
					// can give several.
					if (role == null || !df.getRoles().contains(role))
					{
						VerificationMessage msg = newMessage(VerificationMessage.INCORRECT_ARC_VARIABLE, arc);
						messages.add(msg);
					}
				}
			}
		}

		/// <summary>
		/// Every node must be reachable from the initial node along the arcs (320).
		/// </summary>
		public virtual void checkGraph(List messages)
		{
			Graph graph = new Graph();
			string initial = null;
			List nodes = myElement.getNodes();
			int n = nodes == null ? 0 : nodes.size();
			for (int i = 0; i < n; i++)
			{
				PerformativeStructureNode node = (PerformativeStructureNode) nodes.get(i);
				if (node.getName() != null)
				{
					// Vertices are node names, so nodes sharing a name share one vertex, and
					// nameless nodes are left out.
					graph.addVertex(node.getName());
					// The first initial node in list order is the start.
					if (node is InitialNode && initial == null)
						initial = node.getName();
				}
			}
			// With no named initial node the reachability check is skipped; checkNodes already
			// reports a missing initial node.
			if (initial == null)
				return;
			List arcs = myElement.getArcs();
			n = arcs == null ? 0 : arcs.size();
			for (int i = 0; i < n; i++)
			{
				Named source = null;
				Named target = null;
				if (arcs.get(i) is ProtocolToTransitionArc)
				{
					source = ((ProtocolToTransitionArc) arcs.get(i)).getSourceProtocol();
					target = ((ProtocolToTransitionArc) arcs.get(i)).getTargetTransition();
				}
				else if (arcs.get(i) is TransitionToProtocolArc)
				{
					source = ((TransitionToProtocolArc) arcs.get(i)).getSourceTransition();
					target = ((TransitionToProtocolArc) arcs.get(i)).getTargetProtocol();
				}
				// Arcs with a missing or nameless end are skipped, and a pair that graph.connected
				// already reports is not added again.
				if (source != null && target != null && source.getName() != null && target.getName() != null && !graph.connected(source.getName(), target.getName()))
				{
					graph.addEdge(source.getName(), target.getName());
				}
			}
			Graph closure = graph.transitiveClosure();
			n = nodes == null ? 0 : nodes.size();
			for (int i = 0; i < n; i++)
			{
				PerformativeStructureNode node = (PerformativeStructureNode) nodes.get(i);
				// The initial node itself is never reported.
				if (node.getName() != null && !node.getName().Equals(initial) && !closure.connected(initial, node.getName()))
				{
					messages.add(newMessage(VerificationMessage.SCENE_NOT_ACCESSIBLE, node));
				}
			}
		}
	}
}
