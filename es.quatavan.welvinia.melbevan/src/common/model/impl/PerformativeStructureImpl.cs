using System;
using System.Collections;
using System.Threading;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
	using PerformativeStructureNode = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode;
	using ProtocolToTransitionArc = es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc;
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;
	using TransitionToProtocolArc = es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc;

    /// <summary> Implementation of PerformativeStructure.java</summary>
    [Implements(new System.String[] { "es.quatavan.welvinia.melbevan.common.model.PerformativeStructure" })]
	public class PerformativeStructureImpl:DefaultNamedDescribableAndPropertyable, PerformativeStructure
	{
		// The framework is held by reference and never copied, so a copied structure shares it
		// with its source.
		protected internal DialogicalFramework dialogicalFramework;
		// Both lists are replaced only in constructors; volatile plus the barriers that follow
		// make the new lists visible to other threads once construction ends.
		protected internal volatile java.util.List nodes;
		protected internal volatile java.util.List arcs;


		/// <summary> constructs an empty performative structure.
		/// 
		/// </summary>
		public PerformativeStructureImpl():this(null, null, null)
		{
		}

		/// <summary> constructs a performative structure
		/// given only it's name. it creates empty collections.
		/// 
		/// </summary>
		/// <param name="name">the name of the performative structure
		/// </param>
		public PerformativeStructureImpl(System.String name):this(name, null, null)
		{
		}

		/// <summary> constructs a performative structure given
		/// the name, the description and the dialogical framework.
		/// it creates empty collections.
		/// 
		/// </summary>
		/// <param name="name">the name of the performative structure
		/// </param>
		/// <param name="description">its textual description
		/// </param>
		/// <param name="df">its dialogicalFramework
		/// </param>
		public PerformativeStructureImpl(System.String name, System.String description, DialogicalFramework df):base(name, description)
		{
			// Called before the lists exist, so an override of setDialogicalFramework must not
			// touch nodes or arcs.
			setDialogicalFramework(df);
			// Wrapped as synchronized lists, so single calls lock on the list itself, which is why
			// the lookups below lock on the same object.
			nodes = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			Thread.MemoryBarrier();
			arcs = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			Thread.MemoryBarrier();
		}

		/// <summary> sets the dialogical framework of this performative structure.
		/// 
		/// </summary>
		/// <param name="dialogicalFramework">the new dialogical framework
		/// </param>
		public virtual void setDialogicalFramework(DialogicalFramework dialogicalFramework)
		{
			this.dialogicalFramework = dialogicalFramework;
		}

		/// <summary> compares dialogical frameworks.
		/// 
		/// </summary>
		/// <param name="ps">its peformative structure
		/// </param>
		/// <returns> true if dialogical frameworks are equal
		/// false otherwise
		/// </returns>
		protected internal virtual bool equalsDialogicalFramework(PerformativeStructure ps)
		{
			if (dialogicalFramework == null)
			{
				return ps.getDialogicalFramework() == null;
			}
			else
			{
				return dialogicalFramework.Equals(ps.getDialogicalFramework());
			}
		}

		/// <summary> compares nodes.
		/// 
		/// </summary>
		/// <param name="performativeStructure">its peformative structure
		/// </param>
		/// <returns> true if nodes lists are equal
		/// false otherwise
		/// </returns>
		protected internal virtual bool equalsNodes(PerformativeStructure performativeStructure)
		{
			// Equal sizes are checked first, so lists of different lengths are rejected before
			// any copying.
			if (nodes.size() != performativeStructure.getNodes().size())
			{
				return false;
			}
			else
			{
                // This is a multiset check: each node of the other list removes one matching
                // occurrence, so [a, a] against [a, b] counts as different.
                java.util.ArrayList copy1 = new java.util.ArrayList(nodes);
                java.util.ArrayList copy2 = new java.util.ArrayList(performativeStructure.getNodes());
                for (int i = 0; i < copy2.size(); i++)
                {
                    if (!copy1.remove(copy2.get(i)))
                    {
                        return false;
                    }
                }
                return copy1.isEmpty();
			}
		}

		/// <summary> compares arcs.
		/// 
		/// </summary>
		/// <param name="performativeStructure">its peformative structure
		/// </param>
		/// <returns> true if arcs lists are equal
		/// false otherwise
		/// </returns>
		protected internal virtual bool equalsArcs(PerformativeStructure performativeStructure)
		{
			// Same multiset check as equalsNodes.
			if (arcs.size() != performativeStructure.getArcs().size())
			{
				return false;
			}
			else
			{
                java.util.ArrayList copy1 = new java.util.ArrayList(arcs);
                java.util.ArrayList copy2 = new java.util.ArrayList(performativeStructure.getArcs());
                for (int i = 0; i < copy2.size(); i++)
                {
                    if (!copy1.remove(copy2.get(i)))
                    {
                        return false;
                    }
                }
                return copy1.isEmpty();
			}
		}

		/// <summary> constructs a performative structure from another.
		/// 
		/// </summary>
		/// <param name="performativeStructure">the source performative structure
		/// </param>
		public PerformativeStructureImpl(PerformativeStructure performativeStructure):base(performativeStructure)
		{
			// A null source gives the same empty state as the no-argument constructor instead of
			// throwing.
			if (performativeStructure != null)
			{
				setDialogicalFramework(performativeStructure.getDialogicalFramework());
				// The lists are new, but the nodes and arcs in them are the source's own objects,
				// not copies.
				nodes = java.util.Collections.synchronizedList(new java.util.ArrayList(performativeStructure.getNodes()));
				Thread.MemoryBarrier();
				arcs = java.util.Collections.synchronizedList(new java.util.ArrayList(performativeStructure.getArcs()));
				Thread.MemoryBarrier();
			}
			else
			{
				setDialogicalFramework(null);
                nodes = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
				Thread.MemoryBarrier();
                arcs = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
				Thread.MemoryBarrier();
			}
		}

		/// <summary>  gets the dialogical framework of this performative structure.
		/// 
		/// </summary>
		/// <returns> the dialogical framework of this performative structure
		/// </returns>
		public virtual DialogicalFramework getDialogicalFramework()
		{
			return dialogicalFramework;
		}

		/// <summary>  gets the nodes of this performative structure.
		/// 
		/// </summary>
		/// <returns> the nodes of this performative structure.
		/// </returns>
		public virtual java.util.List getNodes()
		{
			return nodes;
		}

		/// <summary> gets the arcs of this performative structure.
		/// 
		/// </summary>
		/// <returns> the arcs of this performative structure.
		/// </returns>
		public virtual java.util.List getArcs()
		{
			return arcs;
		}

		/// <summary>  gets the arcs of this performative structure that have
		/// the node as the source.
		/// 
		/// </summary>
		/// <returns> the arcs of this performative structure  that have
		/// the node as the source.
		/// </returns>
		public virtual java.util.List getArcsBySource(PerformativeStructureNode node)
		{
			java.util.List arcsStartedByNode = new java.util.ArrayList(0);
			// Locks the synchronized list so the size read and every get see one consistent list
			// while other threads add or remove.
			lock (arcs)
			{
				int arcCount = arcs.size();
				for (int i = 0; i < arcCount; i++)
				{
					System.Object arc = arcs.get(i);
					System.Object arcSource = null;
					// Arcs of any other type keep a null source, so with a null node they are
					// returned as well.
					if (arc is TransitionToProtocolArc)
					{
						arcSource = ((TransitionToProtocolArc) arc).getSourceTransition();
					}
					else if (arc is ProtocolToTransitionArc)
					{
						arcSource = ((ProtocolToTransitionArc) arc).getSourceProtocol();
					}
					// The reference test covers a null node matching arcs that have no source;
					// Equals covers distinct but equal nodes.
					if (node == arcSource || (node != null && node.Equals(arcSource)))
					{
						arcsStartedByNode.add(arc);
					}
				}
			}
			return arcsStartedByNode;
		}

		/// <summary> gets the arcs of this performative structure that have
		/// the node as the target.
		/// 
		/// </summary>
		/// <returns> the arcs of this performative structure  that have
		/// the node as the target.
		/// </returns>
		public virtual java.util.List getArcsByTarget(PerformativeStructureNode node)
		{
			java.util.List arcsFinishedByNode = new java.util.ArrayList(0);
			lock (arcs)
			{
				int arcCount = arcs.size();
				for (int i = 0; i < arcCount; i++)
				{
					System.Object arc = arcs.get(i);
					System.Object arcTarget = null;
					// Arcs of any other type keep a null target, so with a null node they are
					// returned as well.
					if (arc is TransitionToProtocolArc)
					{
						arcTarget = ((TransitionToProtocolArc) arc).getTargetProtocol();
					}
					else if (arc is ProtocolToTransitionArc)
					{
						arcTarget = ((ProtocolToTransitionArc) arc).getTargetTransition();
					}
					if (node == arcTarget || (node != null && node.Equals(arcTarget)))
					{
						arcsFinishedByNode.add(arc);
					}
				}
			}
			return arcsFinishedByNode;
		}

		/// <summary> gets a node by its name, where node and name are the java classes
		/// associated with the model.
		/// It returns null if the node is not found.
		/// 
		/// </summary>
		/// <param name="name">the name of the node
		/// </param>
		/// <returns> the node associated to the given name,
		/// null if none
		/// </returns>
		public virtual PerformativeStructureNode getNode(System.String name)
		{
			if (nodes == null)
			{
				return null;
			}
			lock (nodes)
			{
				int nodecount = nodes.size();
				for (int i = 0; i < nodecount; i++)
				{
					PerformativeStructureNode node = (PerformativeStructureNode) nodes.get(i);
                    // A null name matches only a node whose name is null; the first match wins
                    // when names repeat.
                    if (node != null && ((name != null && name.Equals(node.getName())) || (name == null && node.getName() == null)))
					{
						return node;
					}
				}
			}
			return null;
		}

		/// <summary> gets an arc by its name, where arc and name are the java classes
		/// associated with the model.
		/// It returns null if the arc is not found.
		/// 
		/// </summary>
		/// <param name="name">the name of the arc
		/// </param>
		/// <returns> the arc associated to the given name,
		/// null if none
		/// </returns>
		public virtual PerformativeStructureArc getArc(System.String name)
		{
			if (arcs == null)
			{
				return null;
			}
			lock (arcs)
			{
				int arccount = arcs.size();
				for (int i = 0; i < arccount; i++)
				{
					PerformativeStructureArc arc = (PerformativeStructureArc) arcs.get(i);
					// A null name matches only an arc whose name is null; the first match wins
					// when names repeat.
					if (arc != null && ((name != null && name.Equals(arc.getName())) || (name == null && arc.getName() == null)))
					{
						return arc;
					}
				}
			}
			return null;
		}


		/// <summary> checks if the objects are equals.
		/// 
		/// </summary>
		/// <param name="Object">the object to compare
		/// </param>
		/// <returns> true if object and this are equals
		/// false otherwise
		/// </returns>
		public override bool Equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PerformativeStructure)
			{
				if (base.Equals(@object))
				{
					PerformativeStructure ps = (PerformativeStructure) @object;
					// The framework is compared first and the list checks run only if it matches,
					// since they copy the lists.
					return (equalsDialogicalFramework(ps) && equalsNodes(ps) && equalsArcs(ps));
				}
				return false;
			}
			return false;
		}

		/// <summary> calculates a hash code for this
		/// 
		/// </summary>
		/// <returns> a hash code
		/// </returns>
		public override int GetHashCode()
		{
			int hashCode = base.GetHashCode();
			hashCode *= 31;
			if (dialogicalFramework != null)
			{
				hashCode += dialogicalFramework.GetHashCode();
			}
			hashCode *= 31;
			java.util.ArrayList ln;
			if (nodes != null)
			{
				// Sorted copies make the hash independent of list order, to match the order-blind
				// list comparison in Equals; sort needs every node to be Comparable or it throws.
				ln = new java.util.ArrayList(nodes);
				java.util.Collections.sort(ln);
				hashCode += ln.GetHashCode();
			}
			hashCode *= 31;
			java.util.ArrayList la;
			if (arcs != null)
			{
				// Same as the nodes: every arc must be Comparable for the sort to succeed.
				la = new java.util.ArrayList(arcs);
				java.util.Collections.sort(la);
				hashCode += la.GetHashCode();
			}
			return hashCode;
		}


		/// <summary> converts a Performative Structure to a String.
		/// 
		/// </summary>
		/// <returns> a string representation of the
		/// Performative Structure
		/// </returns>
		public override System.String ToString()
		{
            java.lang.StringBuffer sbuf = new java.lang.StringBuffer();
			sbuf.append("PerformativeStructure '");
			sbuf.append(name);
			sbuf.append("':\n\t description:");
			if (textDescription != null)
			{
				sbuf.append(textDescription);
			}
			sbuf.append("\n\t dialogical framework name:");
			if (dialogicalFramework != null)
			{
				// Only the framework name is printed, which keeps the text short and avoids
				// nesting the framework's own text in this one.
				sbuf.append(dialogicalFramework.getName());
			}
			sbuf.append("\n\t nodes:");
			if (nodes != null)
			{
				sbuf.append(nodes);
			}
			sbuf.append("\n\t arcs:");
			if (arcs != null)
			{
				sbuf.append(arcs);
			}
			sbuf.append("\n\t properties:");
			if (properties != null)
			{
				sbuf.append(properties);
			}
			return sbuf.ToString();
		}
	}
}
