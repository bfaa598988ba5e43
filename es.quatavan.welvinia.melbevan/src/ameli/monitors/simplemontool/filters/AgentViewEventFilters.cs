using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using AgentTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.AgentTreeNode;
using AgentViewTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.AgentViewTreeNode;
using AgentsTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.AgentsTreeNode;
using EInstitutionTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.EInstitutionTreeNode;
using FederationTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.FederationTreeNode;
using PerformativeStructureTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.PerformativeStructureTreeNode;
using PlatformTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.PlatformTreeNode;
using PropertyTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.PropertyTreeNode;
using ProtocolTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.ProtocolTreeNode;
using RolePropertiesTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.RolePropertiesTreeNode;
using SceneStateTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.SceneStateTreeNode;
using SceneTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.SceneTreeNode;
using ScenePlayerTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.ScenePlayerTreeNode;
using TransitionInstanceTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.TransitionInstanceTreeNode;
using TransitionTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent.TransitionTreeNode;
using MonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter;
using AgentEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.AgentEventFilter;
using ANDFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter;
using ChangedAgentRolePropertyEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.ChangedAgentRolePropertyEventFilter;
using ChangedPropertyNameEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.ChangedPropertyNameEventFilter;
using EInstitutionMonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.EInstitutionMonitorEventFilter;
using FederationMonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.FederationMonitorEventFilter;
using PlatformMonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.PlatformMonitorEventFilter;
using PerformativeStructureMonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.PerformativeStructureMonitorEventFilter;
using ProtocolNameMonitorEventFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.ProtocolNameMonitorEventFilter;
using SceneFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.SceneFilter;
using EventClassFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter;
using TransitionFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.TransitionFilter;
using TransitionNameFilter = es.quatavan.welvinia.melbevan.ameli.monitors.filters.TransitionNameFilter;
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using SceneStateEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent;
using Console = System.Console;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.filters
{
	/// <summary>
	/// <para>The visualisation of the simple monitoring tool is based on agent views.
	/// Agent views present event information for particular agents.
	/// Users can construct agent views by specifying filters that select events
	/// of interest out of those handled by the monitoring tool.
	/// </para>
	/// <para>For instance, an agent view for agent "am" may filter out events from agents "eib" and "einstp1".</para>
	/// <para>An AgentViewEventFilters filters information relative to agent-event associations.
	/// The tree displayed for the agent-event view of agent "am" may be (textual representation):
	/// <pre>
	/// Agents
	/// + am
	/// |- Play.begin
	/// | \- Scene.state.changed
	/// |   |- AMS Managed Policy
	/// |   |- Initial.state
	/// |   \- Scene.state.changed
	/// \- Agent.state.changed
	/// </pre></para>
	/// <para>Selecting node "am" from the tree above filters all the agent's event information. The tree displayed would be
	/// <pre>
	/// Agents
	/// + am
	/// \- am
	/// </pre></para>
	/// <para>Selecting node "Play.begin" from the first tree (showing all agent's event information) displays the events
	/// handled by the monitoring tool associated to Scene "Play" and initiated the role monitoring state "begin".
	/// <pre>
	/// Agents
	/// + am
	/// \- Scene.state.changed("Play":INTERPRETATION REQUEST, INITIAL)
	/// </pre></para>
	/// <para>The Scene filters in the tree displayed may have more refined filtering information than the event type.
	/// The Scene event displayed in the tree above agent view is said to be filtered out by"scene type" and   
	/// "player name".
	/// </para>
	/// <para>Filtering rules are like follows:
	/// <ol>
	/// <li> Agents: no filter</li>
	/// <li> Agent "<AGENT_NAME>": filter event source to agent "<AGENT_NAME>"</li>
	/// <li> Platform "<PLATFORM_NAME>" → filter platform location "<PLATFORM_NAME>"</li>
	/// <li> Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → filter event source to agent "<AGENT_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li> Federation "<FEDERATION_NAME>" → filter federation "<FEDERATION_NAME>"</li>
	/// <li> Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → filter platform location "<PLATFORM_NAME>" and federation "<FEDERATION_NAME>"</li>
	/// <li> Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → filter event source to agent "<AGENT_NAME>" and to platform location "<PLATFORM_NAME>" and federation "<FEDERATION_NAME>"</li>
	/// <li> E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>"</li>
	/// <li> Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>"</li>
	/// <li> Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li> Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → filter event source "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>"</li>
	/// <li>Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter event source to "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>"</li>
	/// <li>Roles "<ROLE_NAME>" → Federation "<FEDERATION_NAME>" → Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>"</li>
	/// <li>Platform "<PLATFORM_NAME>" → Roles "<ROLE_NAME>" → Federation "<FEDERATION_NAME>" → Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Roles "<ROLE_NAME>" → Federation "<FEDERATION_NAME>" → Roles "<ROLES>" → E-Institution "<EINSTITUTION_TYPE>" → filter event source "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → filter e-institution "<EINSTITUTION_TYPE>"</li>
	/// <li>Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>"</li>
	/// <li>Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → filter e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → properties "<PROPERTY_NAME>" → filter event source "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → Properties → filter event source "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>"</li>
	/// <li>Agent "<AGENT_NAME>" → Platform "<PLATFORM_NAME>" → Federation "<FEDERATION_NAME>" → E-Institution "<EINSTITUTION_TYPE>" → Roles "<ROLE_NAME>" → Properties "<PROPERTY_NAME>" → filter event source "<AGENT_NAME>" and e-institution "<EINSTITUTION_TYPE>" and federation "<FEDERATION_NAME>" and platform location "<PLATFORM_NAME>" and property name "<PROPERTY_NAME>"</li>
	/// <li>Protocols → filter protocol names "*"</li>
	/// <li>Protocol "<PROTOCOL_NAME>" → filter protocol names "<PROTOCOL_NAME>"</li>
	/// <li>Protocols → Performative structure "<PERFORMATIVE_STRUCTURE_NAME>" → filter performative structure "<PERFORMATIVE_STRUCTURE_NAME>"</li>
	/// <li>Protocol "<PROTOCOL_NAME>" → Performative structure "<PERFORMATIVE_STRUCTURE_NAME>" → filter protocol names "<PROTOCOL_NAME>" and performative structure "<PERFORMATIVE_STRUCTURE_NAME>"</li>
	/// <li>Protocols → Performative structure "<PERFORMATIVE_STRUCTURE_NAME>" → Scenes "<SCENE_NAME>" → filter performative structures "<PERFORMATIVE_STRUCTURE_NAME>" and scenes "<SCENE_NAME>"</li>
	/// <li>Protocol "<PROTOCOL_NAME>" → Performative structure "<PERFORMATIVE_STRUCTURE_NAME>" → Scenes "<SCENE_NAME>" → filter protocol names "<PROTOCOL_NAME>" and performative structures "<PERFORMATIVE_STRUCTURE_NAME>" and scenes "<SCENE_NAME>"</li>
	/// <li>Protocols → Scenes "<SCENE_NAME>" → filter scenes "<SCENE_NAME>"</li>
	/// <li>Protocol "<PROTOCOL_NAME>" → Scenes "<SCENE_NAME>" → filter protocol names "<PROTOCOL_NAME>" and scenes "<SCENE_NAME>"</li>
	/// <li>Scene states → filter events of type SceneStateEvent</li>
	/// <li>Player "<PLAYER_NAME>" → filter event source agents "<PLAYER_NAME>"</li>
	/// <li>Scene states → Player "<PLAYER_NAME>" → filter event source agents "<PLAYER_NAME>" and  events of type SceneStateEvent</li>
	/// <li>Transitions → filter transitions from protocol "<PROTOCOL_NAME>", with transition names "<TRANSITION_NAME>" (one of the previous rules for protocols like protocol name or performative structure may be also applied)</li>
	/// <li>Name "<transition-instance-name>" → filter conversation attributes transition name "<transition-instance-name>" and filter conversation attributes transition type "<transition-type>" (the instance may be from any transition, regardless of its type or protocol)</li>
	/// <li>Protocols → Performative Structures → Transitions → Name "<TRANSITION_NAME>" → Instance "<TRANSITION_INSTANCE>"
	/// → filter conversation attributes transition name "<transition name>" and filter conversation attributes transition type "<transition type>" (this is a specific instance from a particular kind of transition, regardless of its protocol, performative structure or protocol)</li>
	/// <li>Protocol "<PROTOCOL_NAME>" → Performative Structures "<PERFORMATIVE_STRUCTURE_NAME>" → Transitions →
	/// Name "<TRANSITION_NAME>" → Instance "<TRANSITION_INSTANCE>" → filter conversation attributes transition name "<transition name>", filter conversation attributes transition type "<transition type>", filter protocol names "<protocol name>" and filter conversation attributes performative structure "<performative structure>"</li>
	/// </ol>
	/// </para>
	/// <para>Please, check the manual for further explanations about the Simple Monitoring Tool and its agent views filtering
	/// rules.</para>
	/// </summary>
	[Serializable]
	public class AgentViewEventFilters : AgentViewTreeNode
	{
		/// <summary>
		/// Serialization identifier, kept in the Java form used by the class's serialization.
		/// </summary>
		private const long serialVersionUID = 1L;

		public AgentViewEventFilters()
		{
		}

		/// <summary>
		/// Constructs a filter out of the given node.
		/// The root agents node yields no filter (null); a node of an unknown kind
		/// raises an IllegalArgumentException.
		/// </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(AgentViewTreeNode node)
		{
			// The root agents node has to be tested first and yields null, meaning no filtering.
			// Callers must treat a null result as "show every event" rather than as a failure.
			if (node is AgentsTreeNode)
			{
				return null;
			}
			else if ((node is AgentTreeNode))
			{
				// Each cast picks the overload for the concrete node type at compile time. Without
				// the cast, the call would resolve back to this method and recurse without end.
				// The same holds for every branch below.
				return this.buildFilterFor((AgentTreeNode)node);
			}
			else if ((node is PlatformTreeNode))
			{
				return this.buildFilterFor((PlatformTreeNode)node);
			}
			else if ((node is FederationTreeNode))
			{
				return this.buildFilterFor((FederationTreeNode)node);
			}
			else if ((node is EInstitutionTreeNode))
			{
				return this.buildFilterFor((EInstitutionTreeNode)node);
			}
			else if ((node is RolePropertiesTreeNode))
			{
				return this.buildFilterFor((RolePropertiesTreeNode)node);
			}
			else if ((node is PropertyTreeNode))
			{
				return this.buildFilterFor((PropertyTreeNode)node);
			}
			else if ((node is ProtocolTreeNode))
			{
				return this.buildFilterFor((ProtocolTreeNode)node);
			}
			else if ((node is PerformativeStructureTreeNode))
			{
				return this.buildFilterFor((PerformativeStructureTreeNode)node);
			}
			else if ((node is SceneTreeNode))
			{
				return this.buildFilterFor((SceneTreeNode)node);
			}
			else if ((node is SceneStateTreeNode))
			{
				return this.buildFilterFor((SceneStateTreeNode)node);
			}
			else if ((node is ScenePlayerTreeNode))
			{
				return this.buildFilterFor((ScenePlayerTreeNode)node);
			}
			else if ((node is TransitionTreeNode))
			{
				return this.buildFilterFor((TransitionTreeNode)node);
			}
			else if ((node is TransitionInstanceTreeNode))
			{
				return this.buildFilterFor((TransitionInstanceTreeNode)node);
			}
			else
			{
				// Any node kind with no branch above ends here, so adding a new tree node type
				// needs a new branch and overload, or selecting it will throw.
				throw new java.lang.IllegalArgumentException("Unknown how to filter the node '" + java.lang.String.valueOf(node) + "'.");
			}
		}

		/// <summary> Creates an agent filter for an AgentTreeNode. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual AgentEventFilter buildFilterFor(AgentTreeNode node)
		{
			// The agent node alone gives a plain agent filter. Descendant nodes combine this same
			// agent filter with their own criteria.
			return new AgentEventFilter(node.getAgent(), true);
		}

		/// <summary> Creates a platform filter for a platform tree node.</summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(PlatformTreeNode node)
		{
			// A platform under an agent yields AND(agent, platform). Under any other parent the
			// platform filter stands alone.
			PlatformMonitorEventFilter filter = new PlatformMonitorEventFilter(node.getPlatform());
			System.Object parent = node.getParent();
			if ((parent is AgentTreeNode))
			{
				String agentName = ((AgentTreeNode)parent).getAgent();
				return new ANDFilter(new AgentEventFilter(agentName, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary>
		/// Creates a federation filter for a tree node.
		/// It will check its parent nodes, which can be an agent node or a platform node.
		/// </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(FederationTreeNode node)
		{
			// Either name stays null when its node is absent from the ancestry, and the federation
			// filter receives that null platform as is.
			String platform = null;
			String agent = null;
			System.Object parent = node.getParent();
			if ((parent is PlatformTreeNode))
			{
				PlatformTreeNode platNode = (PlatformTreeNode)parent;
				platform = platNode.getPlatform();
				parent = platNode.getParent();
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agent = agentNode.getAgent();
			}
			FederationMonitorEventFilter filter = new FederationMonitorEventFilter(platform, node.getFederation());
			if (agent != null)
			{
				return new ANDFilter(new AgentEventFilter(agent, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary>
		/// Creates an e-institution filter for a tree node.
		/// It will check its parent nodes, which can be a federation, platform or agent node.
		/// </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(EInstitutionTreeNode node)
		{
			// Here xType receives the platform name, not an institution type, and is passed as the
			// first argument, the same position that platName takes in the other overloads. The
			// institution itself comes from node.getEInstitution().
			String xType = null;
			String fedName = null;
			String agentName = null;
			System.Object parent = node.getParent();
			if ((parent is FederationTreeNode))
			{
				FederationTreeNode fedNode = (FederationTreeNode)parent;
				fedName = fedNode.getFederation();
				parent = fedNode.getParent();
				if ((parent is PlatformTreeNode))
				{
					PlatformTreeNode platNode = (PlatformTreeNode)parent;
					xType = platNode.getPlatform();
					parent = platNode.getParent();
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			EInstitutionMonitorEventFilter filter = new EInstitutionMonitorEventFilter(xType, fedName, node.getEInstitution());
			if (agentName != null)
			{
				return new ANDFilter(new AgentEventFilter(agentName, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary> Creates an AND filter for a role properties tree node. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual ANDFilter buildFilterFor(RolePropertiesTreeNode node)
		{
			// The ancestors are read nearest first: e-institution, then federation, then platform.
			// A federation is only looked for above an e-institution, and a platform only above a
			// federation. The agent test below runs on whatever node the walk stopped at, so an
			// agent directly above a partial chain is still picked up.
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			// This always returns an ANDFilter, even with no agent, because the property overload
			// relies on that type to append its property-name filter to the same conjunction.
			ANDFilter filter = new ANDFilter();
			if (agentName != null)
			{
				filter.add(new AgentEventFilter(agentName));
			}
			// The e-institution filter is added even when every name is null, so it is always part
			// of the conjunction.
			filter.add(new EInstitutionMonitorEventFilter(platName, fedName, xType));
			filter.add(new ChangedAgentRolePropertyEventFilter(node.getRole()));
			return filter;
		}

		/// <summary> Creates a filter on the property name out of a property tree node. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(PropertyTreeNode node)
		{
			System.Object parent = node.getParent();
			if ((parent is RolePropertiesTreeNode))
			{
				RolePropertiesTreeNode rpNode = (RolePropertiesTreeNode)parent;
				// Under a role node, the property filter narrows the role filter. Example: agent
				// "am" → ... → role R → property P gives AND(agent am, e-institution, role R,
				// property P).
				ANDFilter filter = this.buildFilterFor(rpNode);
				filter.add(new ChangedPropertyNameEventFilter(node.getProperty()));
				return filter;
			}
			// With no role parent, only the property name is checked, with no agent or institution
			// context.
			return new ChangedPropertyNameEventFilter(node.getProperty());
		}

		/// <summary> Creates a filter on the protocol name out of a protocol tree node. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(ProtocolTreeNode node)
		{
			// ca is set only when the immediate parent is a performative structure node. A
			// structure found further up by the loop below is skipped without being recorded.
			ConversationAttribute ca = null;
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			if ((parent is PerformativeStructureTreeNode))
			{
				PerformativeStructureTreeNode psNode = (PerformativeStructureTreeNode)parent;
				ca = psNode.getPerformativeStructure();
				parent = psNode.getParent();
			}
			// Protocol and performative-structure layers can nest. This loop climbs past every
			// such layer to reach the e-institution or agent above them. Only this node's own
			// protocol name goes into the filter, so ancestor protocol names are dropped.
			while ((parent is ProtocolTreeNode))
			{
				parent = ((ProtocolTreeNode)parent).getParent();
				if ((parent is PerformativeStructureTreeNode))
				{
					parent = ((PerformativeStructureTreeNode)parent).getParent();
				}
			}
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			ProtocolNameMonitorEventFilter filter = new ProtocolNameMonitorEventFilter(platName, fedName, xType, ca, node.getName());
			if (agentName != null)
			{
				return new ANDFilter(new AgentEventFilter(agentName, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary> Creates a filter from a performative structure tree node. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(PerformativeStructureTreeNode node)
		{
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			// This skips past any enclosing protocol and performative-structure layers without
			// recording them. Only the e-institution, federation, platform and agent context above
			// them is kept.
			while ((parent is ProtocolTreeNode))
			{
				parent = ((ProtocolTreeNode)parent).getParent();
				if ((parent is PerformativeStructureTreeNode))
				{
					parent = ((PerformativeStructureTreeNode)parent).getParent();
				}
			}
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			PerformativeStructureMonitorEventFilter filter = new PerformativeStructureMonitorEventFilter(platName, fedName, xType, node.getPerformativeStructure());
			if (agentName != null)
			{
				return new ANDFilter(new AgentEventFilter(agentName, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary> Creates a filter out of a scene node. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(SceneTreeNode node)
		{
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			// As for performative structures, enclosing protocol and structure layers are skipped,
			// so the scene filter does not carry a protocol or structure name.
			while ((parent is ProtocolTreeNode))
			{
				parent = ((ProtocolTreeNode)parent).getParent();
				if ((parent is PerformativeStructureTreeNode))
				{
					parent = ((PerformativeStructureTreeNode)parent).getParent();
				}
			}
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			SceneFilter filter = new SceneFilter(platName, fedName, xType, node.getScene());
			if (agentName != null)
			{
				return new ANDFilter(new AgentEventFilter(agentName, true), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary> Creates a filter from a scene state tree node.</summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(SceneStateTreeNode node)
		{
			System.Object parent = node.getParent();
			if ((parent is SceneTreeNode))
			{
				// The scene filter carries the full context above the scene. The state filter is
				// then combined with it, so scene states are shown only within that scene's
				// context.
				MonitorEventFilter filter = this.buildFilterFor((SceneTreeNode)parent);
				// When the scene filter is already a conjunction because an agent was found, the
				// event-class filter is appended to it in place. This keeps a single flat
				// ANDFilter instead of nesting one inside another.
				if ((filter is ANDFilter))
				{
					ANDFilter stateFilter = (ANDFilter)filter;
					stateFilter.add(new EventClassFilter(ikvm.@internal.ClassLiteral<SceneStateEvent>.Value));
					return stateFilter;
				}
				else
				{
					return new ANDFilter(new EventClassFilter(ikvm.@internal.ClassLiteral<SceneStateEvent>.Value), filter);
				}
			}
			else
			{
				// Outside a scene, every SceneStateEvent matches, whatever its source.
				return new EventClassFilter(ikvm.@internal.ClassLiteral<SceneStateEvent>.Value);
			}
		}

		/// <summary> Creates a filter from a scene player tree node.</summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(ScenePlayerTreeNode node)
		{
			System.Object parent = node.getParent();
			if ((parent is SceneTreeNode))
			{
				// The same flattening as for scene states applies here, with the player's name as
				// an additional agent filter inside the scene's context.
				MonitorEventFilter filter = this.buildFilterFor((SceneTreeNode)parent);
				if ((filter is ANDFilter))
				{
					ANDFilter stateFilter = (ANDFilter)filter;
					stateFilter.add(new AgentEventFilter(node.getName()));
					return stateFilter;
				}
				else
				{
					return new ANDFilter(new AgentEventFilter(node.getName()), filter);
				}
			}
			else
			{
				// Outside a scene, the player node filters only on the agent name.
				return new AgentEventFilter(node.getName());
			}
		}

		/// <summary> Creates a filter out of a TransitionTreeNode.</summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(TransitionTreeNode node)
		{
			// As with protocols, a performative structure is recorded only when it is the direct
			// parent. It is handed to the transition-name filter as a ConversationAttribute, which
			// may be null.
			ConversationAttribute ca = null;
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			if ((parent is PerformativeStructureTreeNode))
			{
				PerformativeStructureTreeNode psNode = (PerformativeStructureTreeNode)parent;
				ca = psNode.getPerformativeStructure();
				parent = psNode.getParent();
			}
			while ((parent is ProtocolTreeNode))
			{
				parent = ((ProtocolTreeNode)parent).getParent();
				if ((parent is PerformativeStructureTreeNode))
				{
					parent = ((PerformativeStructureTreeNode)parent).getParent();
				}
			}
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			TransitionNameFilter filter = new TransitionNameFilter(platName, fedName, xType, ca, node.getName());
			if (agentName != null)
			{
				// Here, and for transition instances, the agent filter uses the one-argument
				// constructor, unlike the two-argument form used by the other agent conjunctions.
				return new ANDFilter(new AgentEventFilter(agentName), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary> Creates a filter out of a TransitionInstanceTreeNode. </summary>
		/// <param name="node">
		/// @return </param>
		public virtual MonitorEventFilter buildFilterFor(TransitionInstanceTreeNode node)
		{
			// The attribute starts with only the instance. The transition name and type, and then
			// the performative structure, are filled in from direct ancestors only. Example:
			// Transition "T" of type X → Instance "i1" gives an attribute with instance i1, name T
			// and type X. Without a transition parent, name and type stay null.
			ConversationAttribute ca = new ConversationAttribute(node.getInstance(), null, null, null);
			String xType = null, fedName = null, platName = null, agentName = null;
			System.Object parent = node.getParent();
			if ((parent is TransitionTreeNode))
			{
				TransitionTreeNode tNode = (TransitionTreeNode)parent;
				ca.setName(tNode.getName());
				ca.setType(tNode.getType());
				parent = tNode.getParent();
			}
			// This test comes after the transition test has moved parent up, so it finds the
			// structure that encloses the transition, not the instance.
			if ((parent is PerformativeStructureTreeNode))
			{
				PerformativeStructureTreeNode psNode = (PerformativeStructureTreeNode)parent;
				ca.setPerformativeStructure(psNode.getPerformativeStructure());
				parent = psNode.getParent();
			}
			while ((parent is ProtocolTreeNode))
			{
				parent = ((ProtocolTreeNode)parent).getParent();
				if ((parent is PerformativeStructureTreeNode))
				{
					parent = ((PerformativeStructureTreeNode)parent).getParent();
				}
			}
			if ((parent is EInstitutionTreeNode))
			{
				EInstitutionTreeNode xNode = (EInstitutionTreeNode)parent;
				xType = xNode.getEInstitution();
				parent = xNode.getParent();
				if ((parent is FederationTreeNode))
				{
					FederationTreeNode fedNode = (FederationTreeNode)parent;
					fedName = fedNode.getFederation();
					parent = fedNode.getParent();
					if ((parent is PlatformTreeNode))
					{
						PlatformTreeNode platNode = (PlatformTreeNode)parent;
						platName = platNode.getPlatform();
						parent = platNode.getParent();
					}
				}
			}
			if ((parent is AgentTreeNode))
			{
				AgentTreeNode agentNode = (AgentTreeNode)parent;
				agentName = agentNode.getAgent();
			}
			// All the collected context goes into one TransitionFilter, so null fields are passed
			// through wherever the matching ancestor node is missing.
			TransitionFilter filter = new TransitionFilter(platName, fedName, xType, ca);
			if (agentName != null)
			{
				return new ANDFilter(new AgentEventFilter(agentName), filter);
			}
			else
			{
				return filter;
			}
		}

		/// <summary>
		/// Creates an agent filter for an agent view node.
		/// It marks all the agent event information associated with the agent referenced
		/// in the argument agent node.
		/// </summary>
		/// <param name="node">
		/// @return </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AgentEventFilter buildAgentFilterFor(AgentViewTreeNode node)
		{
			// Climbs from the given node towards the root and returns a filter for the first agent
			// node met, so any node under an agent resolves to that agent. The loop only ends by
			// returning or throwing; a parent that is not an AgentViewTreeNode, including a null
			// parent at the root, throws here.
			while (node != null)
			{
				if ((node is AgentTreeNode))
				{
					AgentTreeNode agentNode = (AgentTreeNode)node;
					return new AgentEventFilter(agentNode.getAgent(), true);
				}
				else
				{
					System.Object parent = node.getParent();
					if ((parent is AgentViewTreeNode))
					{
						node = (AgentViewTreeNode)parent;
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Unexpected parent node '" + java.lang.String.valueOf(parent) + "'.");
					}
				}
			}
			// Only a null argument reaches this line, because every later value of node comes from
			// a successful type test and so is never null.
			throw new java.lang.IllegalArgumentException("Unknown how to create the agent filter for the node '" + java.lang.String.valueOf(node) + "'.");
		}

		/// <summary>
		/// Deserialization constructor. It only forwards to the base class, because this class
		/// holds no state of its own.
		/// </summary>
		protected AgentViewEventFilters(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
