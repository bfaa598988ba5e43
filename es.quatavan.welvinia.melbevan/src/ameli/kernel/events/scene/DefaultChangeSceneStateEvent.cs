/*
 * Scene event describing a change of scene state from a source to a target for a set of agents,
 * plus the timestamp held by its base. The fields are plain mutable references set by constructors
 * or setters, and getAgents hands out the stored array itself. equals treats agents as an
 * unordered collection by sorting copies. hashCode sums the element hashes, so both give the same
 * verdict for any ordering of the same names.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;
using java.lang;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ChangeSceneStateEvent" })]
	public class DefaultChangeSceneStateEvent : DefaultEInstitutionEvent, ChangeSceneStateEvent, SceneEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		protected internal string source;

		protected internal string target;

		// May be null or hold null entries; hashCode skips null entries, but equals needs non-null
		// entries to sort.
		protected internal string[] agents;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string agentsToString()
		{
			if (agents == null)
				return "null";

			// A null array prints as null, whereas an empty one prints as an empty list.
			return Arrays.asList(agents).ToString();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultChangeSceneStateEvent()
		{
			// The timestamp comes from the parameterless base constructor.
			source = null;
			target = null;
			agents = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultChangeSceneStateEvent(string source, string target, string[] agents)
		{
			this.source = source;
			this.target = target;
			// The array is stored by reference, so later changes by the caller show up in this
			// event.
			this.agents = agents;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultChangeSceneStateEvent(long timeStamp, string source, string target, string[] agents)
			: base(timeStamp)
		{
			this.source = source;
			this.target = target;
			this.agents = agents;
		}
		
		public virtual string getSource()
		{
			return source;
		}
		
		public virtual string getTarget()
		{
			return target;
		}
		
		public virtual string[] getAgents()
		{
			return agents;
		}
		
		public virtual void setSource(string source)
		{
			this.source = source;
		}
		
		public virtual void setTarget(string target)
		{
			this.target = target;
		}
		
		public virtual void setAgents(string[] agents)
		{
			this.agents = agents;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
				return true;
			
			// Comparing against the interface means another ChangeSceneStateEvent implementation
			// with matching base data, states and agents is equal.
			if (!(@object is ChangeSceneStateEvent) || !base.equals(@object))
			{
				return false;
			}
			ChangeSceneStateEvent a = (ChangeSceneStateEvent) @object;
			// A state matches when both sides are null, or both are equal strings.
			if ((source == null && a.getSource() != null) ||
				(source != null && !source.Equals(a.getSource())))
			{
				return false;
			}
			
			if ((target == null && a.getTarget() != null) ||
				(target != null && !target.Equals(a.getTarget())))
			{
				return false;
			}
			
			string[] b = a.getAgents();
			if (agents == null)
			{
				// Two null agent arrays are equal, and a null array never equals a non-null one.
				return b == null ? true : false;
			}
			
			if (b == null)
			{
				return false;
			}
			// When the lengths differ the method returns before copying and sorting.
			if (agents.Length != b.Length)
			{
				return false;
			}
			// Copies are sorted, so both this event's array and the other's keep their order after
			// the call. Elements must be mutually comparable and non-null, or the sort throws.
			object[] x = (object[]) agents.Clone();
			object[] y = (object[]) b.Clone();
			Arrays.sort(x);
			Arrays.sort(y);
			// The sorted comparison counts duplicates: ["b","a"] equals ["a","b"], but
			// ["a","a","b"] does not equal ["a","b","b"].
			return Arrays.equals(x, y);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Agent hashes are summed, so reordering agents leaves the result unchanged. For
			// example, base 0, null states and agents ["a","b"] stay 0 through each multiply, then
			// add 97+98 to give 195.
			int a = base.hashCode();
			a *= 31;
			if (source != null)
				a += java.lang.String.instancehelper_hashCode(source);
			
			a *= 31;
			if (target != null)
				a += java.lang.String.instancehelper_hashCode(target);
			
			a *= 31;
			if (agents != null)
				foreach (string s in agents)
					if (s != null)
						a += java.lang.String.instancehelper_hashCode(s);
			
			return a;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return $"ChangeSceneStateEvent(source:{source ?? "null"}, target:{target ?? "null"}, agents:{agentsToString()}, timeStamp: {this.timeStamp})";
		}
	}
}
