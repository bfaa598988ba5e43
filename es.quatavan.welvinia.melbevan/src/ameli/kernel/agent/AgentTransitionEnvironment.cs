/*
 * Works out where an agent waiting at one transition of a performative structure may go next.
 * binding picks the agent variable that matches the agent's role on the arc from the protocol it
 * came from, and stores that variable's name. getAccessScenes then lists the outgoing ways that
 * variable may take, and areAccessibleNodes checks a requested set of ways against the
 * transition's AND, ORX or other type. Both queries run only after binding has found a variable
 * and setPlaying(true) has been called. They also need the transition and psEnvironment that the
 * public constructor supplies and clear removes.
 */
using IKVM.Attributes;
using java.@lang;
using java.util;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	public class AgentTransitionEnvironment : Object
	{
		/// <summary>
		/// Indexed by an arc's destination mode: mode 1 maps to "NEW", 4 to "ALL", and mode 0 to
		/// null.
		/// </summary>
		internal static string[] destinations;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition;

		protected internal AgentPerformativeStructureEnvironment psEnvironment;

		protected internal bool playing;

		protected internal string agentVariableName;

		/// <summary>
		/// Conversations the agent entered this transition from; created lazily, and set back to
		/// null by clear.
		/// </summary>
		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/content/ConversationAttribute;>;")]
		protected internal List comeInProtocols;

		/// <summary>
		/// Appends the protocol to the incoming list, creating the list on first use; duplicates
		/// are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void joinFrom(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute protocol)
		{
			if (this.comeInProtocols == null)
			{
				this.comeInProtocols = new ArrayList(1);
			}
			this.comeInProtocols.add(protocol);
		}

		/// <summary>
		/// Chooses the agent variable name for the role the agent plays in protocolEnvironment. It
		/// finds the arc into this transition whose source is the protocol node named by the
		/// instance, and takes the first variable on that arc whose role matches. If nothing
		/// matches, the name stays null, so getAccessScenes returns an empty set and
		/// areAccessibleNodes returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void binding(AgentProtocolEnvironment protocolEnvironment)
		{
			es.quatavan.welvinia.melbevan.common.model.Role role = protocolEnvironment.getRoleEnvironment().getRole();
			// Reset first so a stale name from an earlier binding cannot survive a failed search.
			agentVariableName = null;
			if (comeInProtocols == null)
			{
				comeInProtocols = new ArrayList(1);
			}
			else
			{
				// Any protocols added through joinFrom are discarded; after binding, the list
				// holds only this instance.
				comeInProtocols.clear();
			}
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = protocolEnvironment.getInstance();
			comeInProtocols.add(conversationAttribute);
			es.quatavan.welvinia.melbevan.common.model.ProtocolNode protocolNode = (es.quatavan.welvinia.melbevan.common.model.ProtocolNode)psEnvironment.getPerformativeStructure().getNode(conversationAttribute.getName());
			es.quatavan.welvinia.melbevan.common.model.TransitionNode transitionNode = (es.quatavan.welvinia.melbevan.common.model.TransitionNode)psEnvironment.getPerformativeStructure().getNode(this.transition.getName());
			List arcsByTarget = psEnvironment.getPerformativeStructure().getArcsByTarget(transitionNode);
			if (arcsByTarget != null && !arcsByTarget.isEmpty())
			{
				int size = arcsByTarget.size();
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc protocolToTransitionArc = (es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc)arcsByTarget.get(i);
					// Nodes are compared by reference, so the protocol node must be the same
					// object the structure returns for that name.
					if (protocolToTransitionArc.getSourceProtocol() == protocolNode)
					{
						List agentConjunctions = protocolToTransitionArc.getAgentConjunctions();
						if (agentConjunctions != null && !agentConjunctions.isEmpty())
						{
							int size2 = agentConjunctions.size();
							int j = 0;
							while (j < size2)
							{
								es.quatavan.welvinia.melbevan.common.model.AgentConjunction agentConjunction = (es.quatavan.welvinia.melbevan.common.model.AgentConjunction)agentConjunctions.get(j);
								List agentVariables = agentConjunction.getAgentVariables();
								if (agentVariables != null && !agentVariables.isEmpty())
								{
									int size3 = agentVariables.size();
									int k = 0;
									while (k < size3)
									{
										es.quatavan.welvinia.melbevan.common.model.AgentVariable agentVariable = (es.quatavan.welvinia.melbevan.common.model.AgentVariable)agentVariables.get(k);
										// Also matches when both roles are null, through the
										// reference check.
										if (agentVariable.getRole() == role || (role != null && java.lang.Object.instancehelper_equals(role, agentVariable.getRole())))
										{
											// Only the first match counts; later conjunctions and
											// arcs are not examined.
											agentVariableName = agentVariable.getName();
											return;
										}
										k++;
									}
								}
								j++;
							}
						}
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Drops every reference and resets the flags, which leaves the object unusable for queries
		/// until it is set up again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void clear()
		{
			this.transition = null;
			this.psEnvironment = null;
			this.playing = false;
			this.agentVariableName = null;
			if (this.comeInProtocols != null)
			{
				this.comeInProtocols.clear();
				this.comeInProtocols = null;
			}
		}

		public virtual void setPlaying(bool playing)
		{
			this.playing = playing;
		}

		/// <summary>
		/// Builds one way for each role the bound variable holds on each outgoing arc, with the
		/// destination taken from destinations by the arc's mode. Example: roles {a, b} on an arc
		/// to scene S with mode 2 give two ways, (ONE, S, a) and (ONE, S, b).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/Set<Les/quatavan/welvinia/melbevan/ameli/content/WayAttribute;>;")]
		public virtual Set getAccessScenes()
		{
			HashSet hashSet = new HashSet();
			// Without a bound variable or while not playing, the empty set is returned.
			if (this.agentVariableName != null && this.playing)
			{
				es.quatavan.welvinia.melbevan.common.model.TransitionNode transitionNode = (es.quatavan.welvinia.melbevan.common.model.TransitionNode)this.psEnvironment.getPerformativeStructure().getNode(this.transition.getName());
				List arcsBySource = this.psEnvironment.getPerformativeStructure().getArcsBySource(transitionNode);
				if (arcsBySource != null && !arcsBySource.isEmpty())
				{
					int size = arcsBySource.size();
					int i = 0;
					while (i < size)
					{
						es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc transitionToProtocolArc = (es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc)arcsBySource.get(i);
						Set allRoles = this.getAllRoles(transitionToProtocolArc);
						// getAllRoles returns null rather than an empty set, so both checks are
						// needed; arcs the variable does not appear on add nothing.
						if (allRoles != null && !allRoles.isEmpty())
						{
							es.quatavan.welvinia.melbevan.common.model.ProtocolNode targetProtocol = transitionToProtocolArc.getTargetProtocol();
							// Mode 1 is "NEW"; when the target is a multiple node that declares
							// types, a way is created for each type instead.
							if (transitionToProtocolArc.getDestinationMode() == 1 && targetProtocol is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode && ((es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)targetProtocol).getNodeTypes() != null && !((es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)targetProtocol).getNodeTypes().isEmpty())
							{
								this.buildCreateNodeWays((es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)targetProtocol, allRoles, hashSet);
							}
							else
							{
								es.quatavan.welvinia.melbevan.ameli.content.WayAttribute wayAttribute = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
								wayAttribute.setDestination(destinations[transitionToProtocolArc.getDestinationMode()]);
								wayAttribute.setSceneName(targetProtocol.getName());
								Iterator iterator = allRoles.iterator();
								string text;
								while (true)
								{
									text = (string)iterator.next();
									wayAttribute.setRole(text);
									hashSet.add(wayAttribute);
									if (!iterator.hasNext())
									{
										break;
									}
									// The added way stays in the set, so it is cloned before the
									// next role is written; setting the role on the same object
									// would change an element already stored in the hash set.
									wayAttribute = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute)wayAttribute.clone();
								}
							}
						}
						i++;
					}
				}
			}
			return hashSet;
		}

		public virtual bool isPlaying()
		{
			return this.playing;
		}

		/// <summary>
		/// Checks whether the requested ways fit the outgoing arcs, counting how many arcs at least
		/// one way matches. Arcs where the agent has no roles are skipped and neither fail nor
		/// count. With no outgoing arcs the result is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool areAccessibleNodes(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			if (this.agentVariableName == null || !this.playing)
			{
				return false;
			}
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure = this.psEnvironment.getPerformativeStructure();
			es.quatavan.welvinia.melbevan.common.model.TransitionNode transitionNode = (es.quatavan.welvinia.melbevan.common.model.TransitionNode)performativeStructure.getNode(this.transition.getName());
			List arcsBySource = performativeStructure.getArcsBySource(transitionNode);
			if (arcsBySource != null && !arcsBySource.isEmpty())
			{
				int matchedArcs = 0;
				int size = arcsBySource.size();
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc transitionToProtocolArc = (es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc)arcsBySource.get(i);
					Set allRoles = this.getAllRoles(transitionToProtocolArc);
					// A null or empty ways array also skips every arc, leaving matchedArcs at 0.
					if (allRoles != null && !allRoles.isEmpty() && ways != null && ways.Length > 0)
					{
						int matched = 0;
						int j = 0;
						while (j < ways.Length)
						{
							if (this.match(ways[j], transitionToProtocolArc, allRoles))
							{
								matched = 1;
								matchedArcs++;
								break;
							}
							j++;
						}
						// For an AND transition, every arc that was considered must be matched, so
						// one unmatched arc ends the check.
						if (matched == 0 && transitionNode.getTransitionType() == es.quatavan.welvinia.melbevan.common.model.TransitionNode.__Fields.AND)
						{
							return false;
						}
					}
					i++;
				}
				// Example: an OR-type transition with three arcs and no way matching any of them
				// returns false here. For ORX, zero matches pass this test.
				if (transitionNode.getTransitionType() != es.quatavan.welvinia.melbevan.common.model.TransitionNode.__Fields.ORX && matchedArcs == 0)
				{
					return false;
				}
				// ORX allows at most one matched arc: ways matching two different arcs give
				// matchedArcs 2 and return false.
				if (transitionNode.getTransitionType() == es.quatavan.welvinia.melbevan.common.model.TransitionNode.__Fields.ORX && matchedArcs > 1)
				{
					return false;
				}
			}
			return true;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransition()
		{
			return this.transition;
		}

		/// <summary>
		/// Only this constructor supplies the transition and psEnvironment that binding and both
		/// queries dereference.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentTransitionEnvironment(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, AgentPerformativeStructureEnvironment psEnvironment)
			: this()
		{
			this.transition = transition;
			this.psEnvironment = psEnvironment;
		}

		/// <summary>
		/// Leaves the transition and psEnvironment null, so queries fail until they are assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AgentTransitionEnvironment()
		{
			this.transition = null;
			this.psEnvironment = null;
			this.playing = false;
			this.agentVariableName = null;
			this.comeInProtocols = null;
		}

		/// <summary>
		/// Collects the role names of every agent variable on the arc whose name equals the bound
		/// variable name, across all of its conjunctions. Variables with a null role or role name
		/// are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/melbevan/common/model/TransitionToProtocolArc;)Ljava/util/Set<Ljava/lang/String;>;")]
		protected internal virtual Set getAllRoles(es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc arc)
		{
			// Stays null when nothing is found, including when no variable is bound yet.
			HashSet result = null;
			if (arc != null && arc.getAgentConjunctions() != null && !arc.getAgentConjunctions().isEmpty() && this.agentVariableName != null)
			{
				List agentConjunctions = arc.getAgentConjunctions();
				int size = agentConjunctions.size();
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.AgentConjunction agentConjunction = (es.quatavan.welvinia.melbevan.common.model.AgentConjunction)agentConjunctions.get(i);
					List agentVariables = agentConjunction.getAgentVariables();
					if (agentVariables != null && !agentVariables.isEmpty())
					{
						int size2 = agentVariables.size();
						int j = 0;
						while (j < size2)
						{
							es.quatavan.welvinia.melbevan.common.model.AgentVariable agentVariable = (es.quatavan.welvinia.melbevan.common.model.AgentVariable)agentVariables.get(j);
							if (agentVariable != null && java.lang.String.instancehelper_equals(this.agentVariableName, agentVariable.getName()) && agentVariable.getRole() != null && agentVariable.getRole().getName() != null)
							{
								if (result == null)
								{
									result = new HashSet();
								}
								result.add(agentVariable.getRole().getName());
							}
							j++;
						}
					}
					i++;
				}
			}
			return result;
		}

		/// <summary>
		/// Adds one CreateNodeWay to ways for every pair of node type and role, so 2 types and 3
		/// roles give 6 ways. The caller must pass a non-empty roles set, because the loops call
		/// next before checking hasNext.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/melbevan/common/model/MultipleProtocolNode;Ljava/util/Set<Ljava/lang/String;>;Ljava/util/Set<Les/quatavan/welvinia/melbevan/ameli/content/WayAttribute;>;)V")]
		protected internal virtual void buildCreateNodeWays(es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node, Set roles, Set ways)
		{
			List nodeTypes = node.getNodeTypes();
			es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay createNodeWay = new es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay();
			createNodeWay.setSceneName(node.getName());
			List properties = node.getProperties();
			// The property map is built before any clone, so every later way is cloned from one
			// that already carries it. Each value is whatever instanceFactory.buildCopyOf returns
			// for the property's default.
			if (properties != null && !properties.isEmpty())
			{
				es.quatavan.welvinia.melbevan.common.model.InstanceFactory instanceFactory = es.quatavan.welvinia.melbevan.common.model.impl.InstanceFactoryImpl.getInstanceFactory();
				HashMap hashMap = new HashMap();
				createNodeWay.setNodeProperties(hashMap);
				int size = properties.size();
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);
					((java.util.Map)hashMap).put(property.getName(), instanceFactory.buildCopyOf(property.getDefaultValue()));
					i++;
				}
			}
			int size2 = nodeTypes.size();
			if (size2 > 0)
			{
				// The first type is written onto the original object; later types begin from a
				// clone of the last added way.
				es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType protocolNodeType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType)nodeTypes.get(0);
				createNodeWay.setNodeType(protocolNodeType.getName());
				Iterator iterator = roles.iterator();
				string text;
				while (true)
				{
					text = (string)iterator.next();
					createNodeWay.setRole(text);
					ways.add(createNodeWay);
					if (!iterator.hasNext())
					{
						break;
					}
					createNodeWay = (es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)createNodeWay.clone();
				}
				int i = 1;
				while (i < size2)
				{
					protocolNodeType = (es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType)nodeTypes.get(i);
					// Cloning before setNodeType keeps the way already in the set unchanged.
					createNodeWay = (es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)createNodeWay.clone();
					createNodeWay.setNodeType(protocolNodeType.getName());
					iterator = roles.iterator();
					while (true)
					{
						text = (string)iterator.next();
						createNodeWay.setRole(text);
						ways.add(createNodeWay);
						if (!iterator.hasNext())
						{
							break;
						}
						createNodeWay = (es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)createNodeWay.clone();
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Tests one requested way against one arc. Each non-null field of the way must agree with
		/// the arc: the role must be in roles, the scene name must equal the target's name, and the
		/// destination must equal destinations at the arc's mode.
		/// </summary>
		[Signature("(Les/quatavan/welvinia/melbevan/ameli/content/WayAttribute;Les/quatavan/welvinia/melbevan/common/model/TransitionToProtocolArc;Ljava/util/Set<Ljava/lang/String;>;)Z")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool match(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way, es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc arc, Set roles)
		{
			// A null way acts as a wildcard and matches any arc.
			if (way == null)
			{
				return true;
			}
			if (way.getRole() != null && !roles.contains(way.getRole()))
			{
				return false;
			}
			if (way.getSceneName() != null && !java.lang.String.instancehelper_equals(arc.getTargetProtocol().getName(), way.getSceneName()))
			{
				return false;
			}
			if (way.getDestination() != null && !java.lang.String.instancehelper_equals(destinations[arc.getDestinationMode()], way.getDestination()))
			{
				return false;
			}
			// A way with a null destination skips this branch as well as the destination check
			// above.
			if (java.lang.String.instancehelper_equals("NEW", way.getDestination()))
			{
				// Creating a node needs a multiple target and a CreateNodeWay that carries the
				// type and properties.
				if (!(arc.getTargetProtocol() is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode) || !(way is es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay))
				{
					return false;
				}
				es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode multipleProtocolNode = (es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode)arc.getTargetProtocol();
				es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay createNodeWay = (es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)way;
				string nodeType = createNodeWay.getNodeType();
				// A null node type is accepted; a named type must exist on the target node.
				if (nodeType != null && multipleProtocolNode.getNodeType(nodeType) == null)
				{
					return false;
				}
				return this.areValidProperties(createNodeWay, multipleProtocolNode);
			}
			else
			{
				// An "ALL" way that already names conversation ids is rejected.
				if (java.lang.String.instancehelper_equals("ALL", way.getDestination()) && way.hasConversationIds())
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Accepts a way whose property map is null or empty. Otherwise every key must name a
		/// property declared on the node, and that property's isValidValue must accept the value
		/// given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool areValidProperties(es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay way, es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode node)
		{
			Map nodeProperties = way.getNodeProperties();
			if (nodeProperties == null || nodeProperties.isEmpty())
			{
				return true;
			}
			List properties = node.getProperties();
			int size = properties.size();
			// Having more entries than the node declares properties ends the check early.
			if (nodeProperties.size() > size)
			{
				return false;
			}
			Iterator iterator = nodeProperties.keySet().iterator();
			while (iterator.hasNext())
			{
				string propertyName = (string)iterator.next();
				int found = 0;
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);
					string name = property.getName();
					// A name matches by reference or by string equality, so a null key still
					// matches a property whose name is null.
					if (propertyName == (object)name || (name != null && java.lang.String.instancehelper_equals(name, propertyName)))
					{
						object o = nodeProperties.get(propertyName);
						if (!property.isValidValue(o))
						{
							return false;
						}
						found = 1;
						break;
					}
					else
					{
						i++;
					}
				}
				// A key that names no declared property rejects the way.
				if (found == 0)
				{
					return false;
				}
			}
			return true;
		}

		static AgentTransitionEnvironment()
		{
			destinations = new string[]
			{
				null,
				"NEW",
				"ONE",
				"SOME",
				"ALL"
			};
		}

		/// <summary>
		/// Returns the shared array itself, so writes to its elements change the lookups in
		/// getAccessScenes and match.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static string[] DESTINATIONS
		{
			[HideFromJava]
			get
			{
				return destinations;
			}
		}
	}
}
