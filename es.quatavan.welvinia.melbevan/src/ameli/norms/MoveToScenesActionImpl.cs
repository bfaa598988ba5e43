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
			if (targetWays.Length != otherTargetWays.Length)
			{
				return false;
			}
			// Each way is matched with an unused equal way of the other array, so the same ways
			// in a different order compare equal, for example [b, a] and [a, b], and neither
			// array is modified.
			bool[] used = new bool[otherTargetWays.Length];
			for (int i = 0; i < targetWays.Length; i++)
			{
				int j = 0;
				while (j < otherTargetWays.Length && (used[j] || !(targetWays[i] == null ? otherTargetWays[j] == null : targetWays[i].equals(otherTargetWays[j]))))
				{
					j++;
				}
				if (j == otherTargetWays.Length)
				{
					return false;
				}
				used[j] = true;
			}
			return true;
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
			// The base hash is multiplied by 31 even when targetWays is null.
			hashCode *= 31;
			if (targetWays != null)
			{
				// The ways' hashes are summed, so the hash is the same for any order of the same
				// ways, matching equals, and the stored array keeps its order.
				foreach (WayAttribute way in targetWays)
				{
					if (way != null)
					{
						hashCode += way.hashCode();
					}
				}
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
			sb.append(source);
			sb.append("\n\t target ways:");
			if (targetWays != null)
			{
				// Ways print as a list in their current order, which may already have been sorted
				// by an earlier equals or hashCode call.
				sb.append(java.util.Arrays.asList(targetWays));
			}
			sb.append("\n");
			return sb.toString();
		}
	}

}
