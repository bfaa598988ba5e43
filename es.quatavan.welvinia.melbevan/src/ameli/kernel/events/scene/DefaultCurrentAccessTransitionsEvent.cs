/*
 * Reply event returning the transitions currently accessible for a conversation, built from the
 * AccessTransitionsEvent query it answers. The query and timestamp go to the reply base, and the
 * transitions array is stored as given, without a copy. equals compares transitions regardless of
 * order by sorting copies, and hashCode sums element hashes, so ordering affects neither.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;
using java.lang;
using Debug = System.Diagnostics.Debug;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.CurrentAccessTransitionsEvent" })]
	public class DefaultCurrentAccessTransitionsEvent : DefaultReplyEvent, CurrentAccessTransitionsEvent, SceneEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ReplyEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentAccessTransitionsEvent(AccessTransitionsEvent query, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions)
			: base(query)
		{
			this.transitions = transitions;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentAccessTransitionsEvent()
		{
			transitions = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentAccessTransitionsEvent(long timeStamp, AccessTransitionsEvent query, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions)
			: base(timeStamp, query)
		{
			this.transitions = transitions;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] getTransitions()
		{
			// Returns the stored array itself, so changes through it alter this event's equality
			// and hash.
			return transitions;
		}
		
		public virtual void setTransitions(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions)
		{
			this.transitions = transitions;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (!(@object is CurrentAccessTransitionsEvent) || !base.equals(@object))
			{
				return false;
			}
			CurrentAccessTransitionsEvent a = (CurrentAccessTransitionsEvent) @object;
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] b = a.getTransitions();
			// Null arrays on both sides are equal, but null against an empty array is not.
			if (b == null)
			{
				return transitions == null ? true : false;
			}
			else if (transitions == null || transitions.Length != b.Length)
			{
				return false;
			}
			
			// Copies of both arrays are sorted before comparison to make order irrelevant, so the
			// stored arrays keep their order. Elements must be comparable and non-null.
			object[] x = (object[]) transitions.Clone();
			object[] y = (object[]) b.Clone();
			Arrays.sort(x);
			Arrays.sort(y);
			return Arrays.equals(x, y);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int a = base.hashCode();
			// Each non-null transition adds its hash and a null one adds 0, so the sum is
			// order-independent, matching equals. The single multiply by 31 comes after the sum:
			// base 2 with element hashes 5 and 7 gives (2+5+7)*31 = 434.
			if (transitions != null)
				foreach (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute t in transitions)
					a += t == null ? 0 : t.GetHashCode();
			
			a *= 31;
			return a;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string a = $"CurrentAccessTransitionsEvent(query:{(object) query ?? "null"}";
			a = $"{a},transitions:";
			if (transitions != null)
			{
				a = $"{a}{Arrays.asList(transitions).ToString()}";
			}
			else
			{
				// A null array prints as an empty list, so null and empty print alike even though
				// equals tells them apart.
				a = $"{a}[]";
			}
			
			a = $"{a}, timeStamp: {this.timeStamp})";
			return a;
		}
	}
}
