using System;
using System.Runtime.CompilerServices;
using StringBuffer = java.lang.StringBuffer;
using Arrays = java.util.Arrays;


namespace es.quatavan.welvinia.melbevan.ameli.norms{

	using Agent = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;


	public class MoveToScenesActionImpl : SynchronizedMovementActionImpl, MoveToScenesAction
	{
		protected internal WayAttribute[] targetWays;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MoveToScenesActionImpl(string agentName, ConversationAttribute source, WayAttribute[] targetWays) : base(agentName, source)
		{
			setTargetWays(targetWays);
		}

		/// <summary>
		/// Empty scene constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MoveToScenesActionImpl()
		{
			setTargetWays(null);
		}

		/// <param name="targetWays"> the targetWays to set </param>
		public virtual void setTargetWays(WayAttribute[] targetWays)
		{
			this.targetWays = targetWays;
		}

		/// <summary>
		/// Returns whether the targetWays in this action are the same than the ones defined in the other action without considering order
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool equalsTargetWays(MoveToScenesAction action)
		{
			// Two null arrays are equal, but null and an empty array are not.
			if (targetWays == null)
			{
				return action.getTargetWays() == null ? true : false;
			}
			WayAttribute[] otherTargetWays = action.getTargetWays();
			if (otherTargetWays == null)
			{
				return false;
			}
			// Both arrays are sorted in place, so calling equals changes the order of this
			// action's array and of the other action's array too. The elements must be mutually
			// comparable, or the sort throws.
			Arrays.sort(targetWays);
			Arrays.sort(otherTargetWays);
			// Once sorted, the arrays match element by element, so the same ways in a different
			// order compare equal. For example, [b, a] and [a, b] both become [a, b].
			return Arrays.equals(targetWays, otherTargetWays);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MoveToScenesActionImpl(Agent agent, ConversationAttribute source, WayAttribute[] targetWays) : base(agent, source)
		{
			setTargetWays(targetWays);
		}

		/// <returns> the targetWays </returns>
		public virtual WayAttribute[] getTargetWays()
		{
			return targetWays;
		}

		/// <summary>
		/// Checks if another MoveToScenesAction is equal to this
		/// 
		/// It delegates on the super.equalsMethod
		/// 
		/// Object to be compared
		/// Is this object equal to this MoveToScenesAction?
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is MoveToScenesAction && base.equals(@object))
			{
				MoveToScenesAction moveAction = (MoveToScenesAction) @object;
				return equalsTargetWays(moveAction);
			}
			return false;
		}

		/// <summary>
		/// Reimplemented because we need arrays
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hashCode = base.hashCode();
			// The base hash is multiplied by 31 even when targetWays is null, so a null array and
			// an empty array can hash differently. For example, base 5 gives 155 when null, and
			// 155 plus the empty list's hash otherwise.
			hashCode *= 31;
			if (targetWays != null)
			{
				// Sorting before hashing keeps the hash the same for any order of the same ways,
				// matching equals; it also reorders the stored array in place.
				Arrays.sort(targetWays);
				hashCode += java.util.Arrays.asList(targetWays).GetHashCode();
			}
			return hashCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			StringBuffer sb = new StringBuffer();
			sb.append("MoveToScenesAction:\n\t AgentName:");
			sb.append(name);
			sb.append("\n\t source:");
			sb.append((object) source);
			sb.append("\n\t target ways:");
			if (targetWays != null)
			{
				// Ways print as a list in their current order, which may already have been sorted
				// by an earlier equals or hashCode call.
				sb.append((object) java.util.Arrays.asList(targetWays));
			}
			sb.append("\n");
			return sb.toString();
		}
	}

}
