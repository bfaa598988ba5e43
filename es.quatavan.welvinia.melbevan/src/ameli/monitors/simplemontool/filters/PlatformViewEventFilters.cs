/*
 * Turns a node picked in the monitoring tool's platform tree into a MonitorEventFilter that
 * decides which monitor events are shown for that node. The public buildFilterFor tests the node's
 * runtime type and passes it to a typed overload. Nodes nested in another node call back into
 * their parent's overload and combine that scope with an event class or name condition through
 * ANDFilter or NOTFilter. Such nodes are properties groups, a single property, a scene state and a
 * scene agent. Scope names come from climbing getParent links, and an ancestor that is not where a
 * method looks for it leaves its name null.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform;
using es.quatavan.welvinia.melbevan.ameli.monitors.filters;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.filters {
	
	
	/// <summary>
	/// Maps a selected node of the platform tree to the event filter for that node. Each node kind
	/// has a protected overload that subclasses may override. Most overloads read platform,
	/// federation and institution names from the node's ancestors.
	/// </summary>
	[Serializable()]
	public class PlatformViewEventFilters : es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode {
		/// <summary>
		/// Java serialization compares this value when it reads a stored object, so changing it
		/// makes forms written under the old value unreadable.
		/// </summary>
		private const long serialVersionUID = 1;

		/// <summary>
		/// Creates a mapper with no instance fields of its own. All data used later comes from the
		/// node passed to buildFilterFor and from that node's ancestors.
		/// </summary>
		[LineNumberTable(new byte[] {
			64, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlatformViewEventFilters() {
		}
		
		/// <summary>
		/// Entry point. It returns null for the outermost node, returns a filter for every known
		/// kind, and throws IllegalArgumentException for any other kind.
		/// </summary>
		[LineNumberTable(new byte[] {
			85, 136, 130, 136, 143, 136, 143, 136, 143, 136, 143, 136, 143, 136, 143, 136, 
			143, 136, 143, 136, 143, 136, 143, 136, 143, 136, 175
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode node) {
			// Only the outermost node reaches here. It yields null, meaning no filter, so callers
			// must accept a null result. Every other kind goes to its own overload below.
			if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformsTreeNode) {
				return null;
			}
			// Each branch casts to a concrete node type and calls the typed overload, which is
			// chosen at compile time. The first matching test wins, so a subtype must be tested
			// before its base type. WorldPropertiesTreeNode, for example, is handled inside the
			// PropertiesTreeNode branch.
			if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
				// Every typed overload is virtual, so a subclass that overrides one of them is
				// also reached from here. Changing the filter for one node kind therefore needs no
				// change to this dispatcher.
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertyTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertyTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.ProtocolTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.ProtocolTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionAgentTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionAgentTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneStateTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneStateTreeNode)node);
			}
			else if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneAgentTreeNode) {
				return buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneAgentTreeNode)node);
			}
			else {
				// A null node fails every `is` test and also ends here, with "null" in the
				// message.
				throw new java.lang.IllegalArgumentException("Unknown how to filter the node '" + node + "'.");
			}
		}

		/// <summary>
		/// Builds the filter from the platform name alone. The node's parent is never read, so
		/// where the platform node sits in the tree has no effect on the result.
		/// </summary>
		[LineNumberTable(204)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.PlatformMonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode node) {
			// A platform node needs only its own name.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.PlatformMonitorEventFilter(node.getPlatform());
		}

		/// <summary>
		/// Reads the platform from the direct parent only. A federation "F" directly under platform
		/// "P" gives a filter for ("P", "F"). The same federation under any other kind of parent
		/// gives (null, "F"), and no further ancestors are tried.
		/// </summary>
		[LineNumberTable(new byte[] {
			160, 105, 98, 103, 136, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.FederationMonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode node) {
			// Starts as null, so the filter receives null for the platform whenever the parent
			// test below fails.
			string platformName = default(string);
			// A null parent, as at the root of a detached node, fails the is test below. No
			// exception is raised here, and the platform then stays null.
			javax.swing.tree.TreeNode treeNode = node.getParent();
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode;
				// The platform is null if the federation is not directly under a platform node.
				platformName = platformTreeNode.getPlatform();
			}
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.FederationMonitorEventFilter(platformName, node.getFederation());
		}

		/// <summary>
		/// Climbs exactly two fixed steps: the parent must be a federation, and that federation's
		/// parent must be a platform. For platform "P" over federation "F" over institution "I" the
		/// result is ("P", "F", "I"). With the institution directly under the platform it is (null,
		/// null, "I"), because the platform is only looked for above a federation.
		/// </summary>
		[LineNumberTable(new byte[] {
			160, 127, 98, 98, 103, 136, 103, 103, 104, 137, 205
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.EInstitutionMonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode node) {
			string platformName = default(string);
			string federationName = default(string);
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// Only the direct parent and grandparent are examined. Any other layout leaves the
			// federation and platform null.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode;
				// The federation name is stored before the platform test runs. A federation with
				// no platform above it therefore still adds its name, giving for example (null,
				// "F", "I").
				federationName = federationTreeNode.getFederation();
				javax.swing.tree.TreeNode treeNode2 = federationTreeNode.getParent();
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode2;
					platformName = platformTreeNode.getPlatform();
				}
			}
			// The institution name always comes from the node, even when its ancestors are
			// missing.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EInstitutionMonitorEventFilter(platformName, federationName, node.getEInstitution());
		}

		/// <summary>
		/// The result type is the general MonitorEventFilter because the filter's shape depends on
		/// the parent. Under an institution, scene or performative structure it is an AND of that
		/// parent's scope and an event class test. Under any other parent it is a class filter with
		/// no scope.
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 197, 103, 136, 136, 254, 70, 188, 182, 162, 136, 190, 136, 141, 103, 243, 
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode node) {
			// Only the direct parent selects the branch. A properties node whose parent is not an
			// institution, scene or performative structure gets the final class-only filter, even
			// if such a node lies higher up.
			javax.swing.tree.TreeNode treeNode = node.getParent();
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				// World properties under an institution show only world property changes of that
				// institution.
				if (node is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.WorldPropertiesTreeNode) {
					// The institution overload is called on the parent, so the scope covers the
					// institution and any federation and platform found above it. For "I" under
					// "F" under "P" the result is ("P", "F", "I") AND world property change
					// events.
					return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent>.Value));
				}
				// The other properties of an institution match institution property changes. World
				// property changes are then removed with a NOT, so they appear only under the
				// world properties node.
				es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter andFilter = new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedEInstitutionPropertyValueEvent>.Value));
				// The NOT condition is added to the ANDFilter built just above rather than
				// wrapping it. The returned filter therefore has three conditions that must all
				// hold: the institution scope, the institution property change class, and not a
				// world property change.
				andFilter.add(new es.quatavan.welvinia.melbevan.ameli.monitors.filters.NOTFilter(new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent>.Value)));
				return andFilter;
			}
			else {
				// Properties under a scene are conversation properties, restricted to that scene.
				if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode) {
					// The scene overload finds the institution, federation and platform above the
					// scene. Conversation property changes are therefore matched only inside that
					// full scope, not just by scene name.
					return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode)treeNode), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent>.Value));
				}
				// Tested after the scene case. A parent that is neither a scene nor a performative
				// structure falls through to the class-only fallback below.
				if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode) {
					// The typed overload is called directly instead of through the dispatcher. Its
					// declared return type, PerformativeStructureMonitorEventFilter, is needed to
					// call setAcceptSubPerformativeStructures on the result.
					es.quatavan.welvinia.melbevan.ameli.monitors.filters.PerformativeStructureMonitorEventFilter performativeStructureMonitorEventFilter = buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode)treeNode);
					// Restricts the match to this performative structure itself, not the
					// structures nested in it, so that property changes are not shown twice.
					performativeStructureMonitorEventFilter.setAcceptSubPerformativeStructures(false);
					return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(performativeStructureMonitorEventFilter, new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent>.Value));
				}
				// Without a known parent, any property change event is accepted, whatever its
				// scope.
				return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent>.Value);
			}
		}

		/// <summary>
		/// Builds the filter for one named property from the filter of the node two levels up, the
		/// node that owns the properties group, and adds a name test. The properties group's own
		/// event class condition is not part of the result. For property "x" in the properties of
		/// institution "I" the filter is the institution filter AND name "x".
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 248, 103, 136, 103, 103, 136, 255, 0, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertyTreeNode node) {
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// A property whose parent is not a properties group skips this block and gets the
			// name-only filter at the end.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode propertiesTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PropertiesTreeNode)treeNode;
				// The grandparent is read from the properties group, not from the property node,
				// so the scope is that of the group's owner.
				javax.swing.tree.TreeNode treeNode2 = propertiesTreeNode.getParent();
				// The grandparent goes through the general dispatcher, so it can be of any kind.
				// An unknown kind throws there.
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) {
					// Because the dispatcher is used, a performative structure grandparent gets
					// its filter without the setAcceptSubPerformativeStructures(false) call that
					// the properties overload makes. A scene grandparent gets the full
					// SceneFilter.
					return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode2), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ChangedPropertyNameEventFilter(node.getProperty()));
				}
			}
			// Without the expected ancestors, the filter matches the property name alone, across
			// every scope.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ChangedPropertyNameEventFilter(node.getProperty());
		}

		/// <summary>
		/// Finds the nearest institution above the structure, however many platform view nodes lie
		/// between them. It then reads the federation and platform from the institution's parent
		/// and grandparent. For structure "B" inside structure "A" inside institution "I" under "F"
		/// under "P", the filter is ("P", "F", "I") with B's performative structure.
		/// </summary>
		[LineNumberTable(new byte[] {
			160, 159, 98, 98, 98, 135, 144, 206, 136, 104, 104, 105, 137, 105, 104, 105, 
			137, 237, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.PerformativeStructureMonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode node) {
			// All three names start as null, and each is set only when its node is found in the
			// expected place.
			string platformName = default(string);
			string federationName = default(string);
			string eInstitutionName = default(string);
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// Walks up past any platform view nodes, such as nested performative structures, until
			// an institution node is found. The walk also stops at the first ancestor that is not
			// a PlatformViewTreeNode, including a null parent at the root.
			while (true) {
				// An is test is false on null, so a missing parent ends the loop with treeNode
				// null. The institution test below then also fails, and all three names stay null.
				if (!(treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) || treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
					break;
				}
				// Moves one step up on each pass. With "B" inside "A" inside "I", where "A" is a
				// platform view node, the first pass moves from "A" to "I" and the second pass
				// stops there.
				treeNode = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode).getParent();
			}
			// Platform, federation and institution stay null when they are not found above. The
			// filter then gets only the values that were found.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode;
				eInstitutionName = eInstitutionTreeNode.getEInstitution();
				javax.swing.tree.TreeNode treeNode2 = eInstitutionTreeNode.getParent();
				// Only the institution's direct parent is tried as the federation, and only that
				// federation's direct parent as the platform. No climbing happens above the
				// institution.
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode2;
					federationName = federationTreeNode.getFederation();
					javax.swing.tree.TreeNode treeNode3 = federationTreeNode.getParent();
					if (treeNode3 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
						es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode3;
						platformName = platformTreeNode.getPlatform();
					}
				}
			}
			// Returns the typed filter, so callers such as the properties overload can adjust it
			// before use.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.PerformativeStructureMonitorEventFilter(platformName, federationName, eInstitutionName, node.getPerformativeStructure());
		}

		/// <summary>
		/// Scopes a protocol by the performative structure that directly contains it, if there is
		/// one, and by the nearest institution above. Protocol "p" in structure "A" in "I" under
		/// "F" under "P" gives ("P", "F", "I", A's structure, "p"). A protocol directly under "I"
		/// gives ("P", "F", "I", null, "p").
		/// </summary>
		[LineNumberTable(new byte[] {
			160, 203, 98, 98, 98, 98, 104, 137, 141, 168, 146, 208, 137, 105, 104, 105, 
			137, 105, 104, 105, 137, 237, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.ProtocolNameMonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.ProtocolTreeNode node) {
			// Each name stays null unless its ancestor is found by the lookup below.
			string platformName = default(string);
			string federationName = default(string);
			string eInstitutionName = default(string);
			// Stays null unless the direct parent is a performative structure.
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = null;
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// Only the direct parent is tested. A performative structure higher up is climbed past
			// by the loop below but is not recorded in the attribute.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode) {
				conversationAttribute = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode)treeNode).getPerformativeStructure();
				treeNode = node.getParent();
			}
			// The walk starts from the direct parent and climbs platform view nodes until it
			// reaches an institution, a node of another kind, or null.
			while (true) {
				if (!(treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) || treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
					break;
				}
				treeNode = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode).getParent();
			}
			// Federation and platform are read only from the institution's parent and grandparent,
			// as in the performative structure overload.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode;
				eInstitutionName = eInstitutionTreeNode.getEInstitution();
				javax.swing.tree.TreeNode treeNode2 = eInstitutionTreeNode.getParent();
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode2;
					federationName = federationTreeNode.getFederation();
					javax.swing.tree.TreeNode treeNode3 = federationTreeNode.getParent();
					if (treeNode3 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
						es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode3;
						platformName = platformTreeNode.getPlatform();
					}
				}
			}
			// The name of the protocol node narrows the match within the institution and the
			// optional performative structure.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ProtocolNameMonitorEventFilter(platformName, federationName, eInstitutionName, conversationAttribute, node.getName());
		}

		/// <summary>
		/// Uses the same scope lookup as the protocol overload, with the node's name passed as the
		/// transition name. Transition "t" directly under institution "I" gives ("P", "F", "I",
		/// null, "t"), because no performative structure is recorded when the parent is the
		/// institution.
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 85, 98, 98, 98, 98, 104, 137, 141, 168, 146, 208, 137, 105, 104, 105, 
			137, 105, 104, 105, 137, 237, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.TransitionNameFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode node) {
			// Each name stays null until its ancestor is found in the expected place.
			string platformName = default(string);
			string federationName = default(string);
			string eInstitutionName = default(string);
			// Holds a performative structure only when the direct parent is one. It is passed as
			// the fourth argument of the filter.
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = null;
			javax.swing.tree.TreeNode treeNode = node.getParent();
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode) {
				conversationAttribute = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode)treeNode).getPerformativeStructure();
				treeNode = node.getParent();
			}
			// Climbs until the nearest institution, a node of another kind or null is reached. A
			// transition several levels below a structure is still scoped by its institution.
			while (true) {
				if (!(treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) || treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
					break;
				}
				treeNode = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode).getParent();
			}
			// Reads the institution name, then federation and platform from its parent and
			// grandparent.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode;
				eInstitutionName = eInstitutionTreeNode.getEInstitution();
				javax.swing.tree.TreeNode treeNode2 = eInstitutionTreeNode.getParent();
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode2;
					federationName = federationTreeNode.getFederation();
					javax.swing.tree.TreeNode treeNode3 = federationTreeNode.getParent();
					if (treeNode3 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
						es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode3;
						platformName = platformTreeNode.getPlatform();
					}
				}
			}
			// The same ancestor lookup as for protocols, but here the node's name is matched as a
			// transition name.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.TransitionNameFilter(platformName, federationName, eInstitutionName, conversationAttribute, node.getName());
		}

		/// <summary>
		/// Builds a ConversationAttribute for the agent's place: the instance comes from this node,
		/// the name and type from a transition parent, and the structure from that transition's
		/// parent. Agent "ag" under transition "t" under structure "A" under "I" gives the
		/// attribute (instance, "t", t's type, A's structure). The walk then starts at "I" and
		/// stops at once, giving TransitionFilter("P", "F", "I", attribute) AND
		/// AgentEventFilter("ag").
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 136, 98, 98, 98, 175, 104, 137, 105, 109, 141, 105, 137, 105, 141, 201, 
			146, 208, 137, 105, 104, 105, 137, 105, 104, 105, 137, 237, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionAgentTreeNode node) {
			// Scope names stay null unless the institution chain is found further up.
			string platformName = default(string);
			string federationName = default(string);
			string eInstitutionName = default(string);
			// The conversation attribute starts with only the agent's instance. Name, type and
			// performative structure are filled in below, but only when the matching ancestors
			// exist.
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(node.getInstance(), null, null, null);
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// If the parent is not a transition, name, type and structure stay null. The
			// institution search then starts from the direct parent.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode transitionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.TransitionTreeNode)treeNode;
				// The transition's name and type are written into the attribute created above. The
				// structure is set later on the same object.
				conversationAttribute.setName(transitionTreeNode.getName());
				conversationAttribute.setType(transitionTreeNode.getType());
				// The walk resumes above the transition and its performative structure. The
				// institution search therefore starts from the nearest remaining ancestor.
				treeNode = transitionTreeNode.getParent();
				// Only a structure directly above the transition is recorded. One further up is
				// climbed past by the loop and left out of the attribute.
				if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode performativeStructureTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode)treeNode;
					conversationAttribute.setPerformativeStructure(performativeStructureTreeNode.getPerformativeStructure());
					treeNode = performativeStructureTreeNode.getParent();
				}
			}
			// Climbs to the nearest institution, with the same stop rules as the other overloads.
			while (true) {
				if (!(treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) || treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
					break;
				}
				treeNode = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode).getParent();
			}
			// Reads the institution, then federation and platform from its parent and grandparent.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode;
				eInstitutionName = eInstitutionTreeNode.getEInstitution();
				javax.swing.tree.TreeNode treeNode2 = eInstitutionTreeNode.getParent();
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode2;
					federationName = federationTreeNode.getFederation();
					javax.swing.tree.TreeNode treeNode3 = federationTreeNode.getParent();
					if (treeNode3 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
						es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode3;
						platformName = platformTreeNode.getPlatform();
					}
				}
			}
			// Both conditions must hold: the event belongs to this transition, and it concerns the
			// agent with this node's name.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(new es.quatavan.welvinia.melbevan.ameli.monitors.filters.TransitionFilter(platformName, federationName, eInstitutionName, conversationAttribute), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.AgentEventFilter(node.getName()));
		}

		/// <summary>
		/// Called for scene nodes, and also by the properties, scene state and scene agent
		/// overloads when their parent is a scene. A change here therefore changes the scope of all
		/// four. Scene "s" in structure "A" in "I" under "F" under "P" gives SceneFilter("P", "F",
		/// "I", "s").
		/// </summary>
		[LineNumberTable(new byte[] {
			160, 253, 98, 98, 98, 135, 144, 206, 136, 104, 104, 105, 137, 105, 104, 105, 
			137, 237, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode node) {
			// Each name stays null when the lookup below does not find its node.
			string platformName = default(string);
			string federationName = default(string);
			string eInstitutionName = default(string);
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// Scenes can sit below structures, so the loop climbs past any platform view nodes
			// until it reaches an institution.
			while (true) {
				if (!(treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode) || treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
					break;
				}
				treeNode = ((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformViewTreeNode)treeNode).getParent();
			}
			// Only the institution's parent and grandparent are tried as federation and platform.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode) {
				es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.EInstitutionTreeNode)treeNode;
				eInstitutionName = eInstitutionTreeNode.getEInstitution();
				javax.swing.tree.TreeNode treeNode2 = eInstitutionTreeNode.getParent();
				if (treeNode2 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode) {
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode federationTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.FederationTreeNode)treeNode2;
					federationName = federationTreeNode.getFederation();
					javax.swing.tree.TreeNode treeNode3 = federationTreeNode.getParent();
					if (treeNode3 is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode) {
						es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode platformTreeNode = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PlatformTreeNode)treeNode3;
						platformName = platformTreeNode.getPlatform();
					}
				}
			}
			// A scene filter is scoped by whichever of platform, federation and institution were
			// found above it.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.SceneFilter(platformName, federationName, eInstitutionName, node.getScene());
		}

		/// <summary>
		/// Only the direct parent is tested. A state node whose scene lies further up gets the
		/// unscoped class filter.
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 39, 103, 136, 254, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneStateTreeNode node)
		{
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// A state node under a scene shows only state events of that scene. Elsewhere it shows
			// all state events.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode)
			{
				// The scene overload supplies the full scope, so state events of a scene with the
				// same name in another institution do not match.
				return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode)treeNode), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent>.Value));
			}
			// With no scene parent, every SceneStateEvent matches, whatever its scene or
			// institution.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent>.Value);
		}

		/// <summary>
		/// Uses the two-argument AgentEventFilter with true in both branches. The two branches
		/// differ only in whether the scene scope is added.
		/// </summary>
		[LineNumberTable(new byte[] {
			161, 62, 103, 136, 255, 1, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildFilterFor(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneAgentTreeNode node) {
			javax.swing.tree.TreeNode treeNode = node.getParent();
			// An agent under a scene is matched within that scene. Elsewhere the agent is matched
			// in every scene.
			if (treeNode is es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode) {
				// For agent "ag" in scene "s" in institution "I", the filter is SceneFilter("P",
				// "F", "I", "s") AND the agent test for "ag".
				return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ANDFilter(buildFilterFor((es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode)treeNode), new es.quatavan.welvinia.melbevan.ameli.monitors.filters.AgentEventFilter(node.getName(), true));
			}
			// With no scene parent, events of agent "ag" in any scene or institution match.
			return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.AgentEventFilter(node.getName(), true);
		}

		/// <summary>
		/// Used by .NET serialization. All state belongs to the base class.
		/// </summary>
		[HideFromJava]
		protected PlatformViewEventFilters(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
