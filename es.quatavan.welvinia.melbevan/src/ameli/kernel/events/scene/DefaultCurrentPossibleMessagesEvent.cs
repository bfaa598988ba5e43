/*
 * Reply event listing the scene messages currently possible, built from the PossibleMessagesEvent
 * query it answers. The query and timestamp go to the reply base, and the messages array is kept
 * by reference. equals treats the messages as an unordered collection by sorting copies, and
 * hashCode hashes a set built from them.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.util;
using java.lang;
using Debug = System.Diagnostics.Debug;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.CurrentPossibleMessagesEvent" })]
	public class DefaultCurrentPossibleMessagesEvent : DefaultReplyEvent, CurrentPossibleMessagesEvent, SceneEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ReplyEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentPossibleMessagesEvent(PossibleMessagesEvent query, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
			: base(query)
		{
			this.messages = messages;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentPossibleMessagesEvent()
		{
			// Leaves query and timestamp to the parameterless base constructor.
			messages = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCurrentPossibleMessagesEvent(long timeStamp, PossibleMessagesEvent query, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
			: base(timeStamp, query)
		{
			this.messages = messages;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] getMessages()
		{
			return messages;
		}
		
		public virtual void setMessages(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
			this.messages = messages;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (!(@object is CurrentPossibleMessagesEvent) || !base.equals(@object))
			{
				return false;
			}
			CurrentPossibleMessagesEvent a = (CurrentPossibleMessagesEvent) @object;
			SceneMessage[] b = a.getMessages();
			// Null messages on both sides are equal, but null against an empty array is not.
			if (b == null)
			{
				return messages == null ? true : false;
			}
			else if (messages == null || messages.Length != b.Length)
			{
				return false;
			}
			
			// Copies are sorted, so both messages arrays keep their order. SceneMessage elements
			// must be comparable and non-null, or the sort throws.
			object[] x = (object[]) messages.Clone();
			object[] y = (object[]) b.Clone();
			Arrays.sort(x);
			Arrays.sort(y);
			return Arrays.equals(x, y);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int a = base.hashCode();
			if (messages != null)
				a += new HashSet(Arrays.asList(messages)).GetHashCode();
			
			// The base hash plus the set hash is multiplied by 31 once, after the addition.
			a *= 31;
			return a;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string a = $"CurrentPossibleMessagesEvent(query:{(object) query ?? "null"}";
			a = $"{a},messages:";
			if (messages != null)
			{
				a = $"{a}{Arrays.asList(messages).ToString()}";
			}
			else
			{
				// Null messages print as an empty list, the same as an empty array.
				a = $"{a}[]";
			}

			a = $"{a}, timeStamp: {this.timeStamp})";
			return a;
		}
	}
}
