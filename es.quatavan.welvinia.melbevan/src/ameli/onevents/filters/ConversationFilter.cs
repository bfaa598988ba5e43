using System.Runtime.CompilerServices;
using System.Text;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
	/// <summary>
	/// Class to filter events happened in any scene or transition.
	/// </summary>
	public class ConversationFilter : java.lang.Object, EInstitutionEventFilter
	{
		/// <summary>
		/// Name of the scene or transition that is interested for the filter </summary>
		protected internal ConversationAttribute conversation;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="conversation"> Scene or transition name </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConversationFilter(ConversationAttribute conversation)
		{
			this.conversation = conversation;
		}

		/// <summary>
		/// Check if the conversation of an event is accepted for this filter.
		/// </summary>
		/// <param name="eventConversation"> Conversation to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(ConversationAttribute eventConversation)
		{
			// A filter built with a null conversation accepts only events whose conversation is
			// also null.
			if (conversation == null)
			{
				return (eventConversation == null);
			}
			return conversation.equals(eventConversation);
		}

		/// <summary>
		/// Get the name of the scene or transition </summary>
		/// <returns> scene or transition name, null if not specified. </returns>
		public virtual ConversationAttribute getConversation()
		{
			return conversation;
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(EInstitutionEvent @event)
		{
			// Events that carry no conversation are always rejected.
			if (@event is ConversationEvent)
			{
				ConversationEvent convEvent = (ConversationEvent) @event;
				return apply(convEvent.getConversation());
			}
			return false;
		}

		/// <summary>
		/// Equals method.
		/// </summary>
		/// <param name="object"> Object to compare with </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (@object == null)
			{
				return false;
			}
			if (!(@object is ConversationFilter) )
			{
				return false;
			}
			ConversationAttribute name = ((ConversationFilter) @object).getConversation();
			if (conversation != null)
			{
				// The comparison is one way, relying on the conversation attribute's own equals.
				return conversation.equals(name);
			}
			return (name == null);
		}

		/// <summary>
		/// Hashcode method.
		/// </summary>
		/// <returns> Hashcode. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			if (conversation != null)
			{
				// A null conversation hashes to 1, matching the rule in equals that two null
				// conversations are equal.
				return 31 * conversation.hashCode();
			}
			return 1;
		}

		/// <summary>
		/// ToString method.
		/// </summary>
		/// <returns> String version of the filter. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return (new java.lang.StringBuilder()).append("ConversationFilter(").append(conversation).append(")").toString();
		}
	}

}
