using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using ProtocolNode = es.quatavan.welvinia.melbevan.common.model.ProtocolNode;
	using ProtocolToTransitionArc = es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc;
	using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;
	
	/// <summary> Implementation of ProtocolToTransitionArc.java</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc"})]
	public class ProtocolToTransitionArcImpl:PerformativeStructureArcImpl, ProtocolToTransitionArc
	{
		// Both ends are held by reference and may be null; equality and hashing treat null as a
		// value in its own right.
		protected internal ProtocolNode sourceProtocol;
		protected internal TransitionNode targetTransition;
		
		/// <summary> constructs an empty protocol to transition arc.
		/// 
		/// </summary>
		public ProtocolToTransitionArcImpl():this(null, null, null, null)
		{
		}
		/// <summary> constructs a protocol to transition arc given only it's name,
		/// without source and target nodes.
		/// 
		/// </summary>
		/// <param name="name">the name of the protocol to transition arc
		/// </param>
		public ProtocolToTransitionArcImpl(System.String name):this(name, null, null, null)
		{
		}
		/// <summary> constructs an protocol to transition given the name,
		/// the description and the source and target nodes
		/// 
		/// </summary>
		/// <param name="name">the name of the protocol to transition arc
		/// </param>
		/// <param name="description">its textual description
		/// </param>
		/// <param name="source">the source protocol node
		/// </param>
		/// <param name="target">the target transition node
		/// </param>
		public ProtocolToTransitionArcImpl(System.String name, System.String description, ProtocolNode source, TransitionNode target):base(name, description)
		{
			setSourceProtocol(source);
			setTargetTransition(target);
		}

		/// <summary> sets the source protocol node of the arc.
		/// 
		/// </summary>
		/// <param name="node">the source protocol node
		/// </param>
		public virtual void setSourceProtocol(ProtocolNode node)
		{
			this.sourceProtocol = node;
		}

		/// <summary> sets the target transition node of the arc.
		/// 
		/// </summary>
		/// <param name="node">the target transition node
		/// </param>
		public virtual void setTargetTransition(TransitionNode node)
		{
			this.targetTransition = node;
		}

		/// <summary> compares sources.
		/// 
		/// </summary>
		/// <param name="arc">a protocol to transition arc
		/// </param>
		/// <returns> true in case source nodes are the same
		/// </returns>
		protected internal virtual bool equalsSourceProtocol(ProtocolToTransitionArc arc)
		{
			// Two arcs with no source count as having the same source.
			if (sourceProtocol == null)
			{
				return arc.getSourceProtocol() == null;
			}
			else
			{
				return sourceProtocol.Equals(arc.getSourceProtocol());
			}
		}

		/// <summary> compares targets.
		/// 
		/// </summary>
		/// <param name="arc">a protocol to transition arc
		/// </param>
		/// <returns> true in case target nodes are the same
		/// </returns>
		protected internal virtual bool equalsTargetTransition(ProtocolToTransitionArc arc)
		{
			// Two arcs with no target count as having the same target.
			if (targetTransition == null)
			{
				return arc.getTargetTransition() == null;
			}
			else
			{
				return targetTransition.Equals(arc.getTargetTransition());
			}
		}

		/// <summary> gets the source protocol node of the arc.
		/// 
		/// </summary>
		/// <returns> the source protocol node
		/// </returns>
		public virtual ProtocolNode getSourceProtocol()
		{
			return sourceProtocol;
		}

		public virtual TransitionNode getTargetTransition()
		{
			return targetTransition;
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
			if (@object is ProtocolToTransitionArc)
			{
				if (base.Equals(@object))
				{
					ProtocolToTransitionArc ptsarc = (ProtocolToTransitionArc) @object;
					// The base comparison runs first, so ends are compared only when the shared
					// arc fields already match.
					return (equalsSourceProtocol(ptsarc) && equalsTargetTransition(ptsarc));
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
			// Each field is mixed in with a multiply by 31, so swapping source and target gives a
			// different hash; a null end adds nothing.
			hashCode *= 31;
			if (sourceProtocol != null)
			{
				hashCode += sourceProtocol.GetHashCode();
			}
			hashCode *= 31;
			if (targetTransition != null)
			{
				hashCode += targetTransition.GetHashCode();
			}
			return hashCode;
		}


		/// <summary> convert a ProtocolToTransitionArc to a String.
		/// 
		/// </summary>
		/// <returns> a string representation of the
		/// ProtocolToTransitionArc
		/// </returns>
		public override System.String ToString()
		{
			java.lang.StringBuffer sbuf = new java.lang.StringBuffer();
			sbuf.append("ProtocolToTransitionArc '");
			sbuf.append(name);
			sbuf.append("':\n\t description:");
			if (textDescription != null)
			{
				sbuf.append(textDescription);
			}
			sbuf.append("\n\t source name:");
			if (sourceProtocol != null)
			{
				// Only end node names are printed, to keep the text from nesting each node's full
				// description.
				sbuf.append(sourceProtocol.getName());
			}
			sbuf.append("\n\t target name:");
			if (targetTransition != null)
			{
				sbuf.append(targetTransition.getName());
			}
			sbuf.append("\n\t conjunctions:");
			if (conjunctions != null)
			{
				sbuf.append(conjunctions);
			}
			return sbuf.ToString();
		}
	}
}
