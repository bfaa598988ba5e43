/*
 * Marks a performative structure instance as finished, carrying that instance and a time stamp;
 * all state is held and built by DefaultConversationEvent. Equality adds only a type check to the
 * inherited comparison.
 */
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Defalt finished performative structure event.
/// 
/// Reification of the following fact:
/// 
/// <br/>
/// <pre>
/// EIDAmeli(FinishedPS(performativeStructureInstance),t) :- EIDAmeli(StructureEFSA(_,_,_, [], performativeStructureInstance),t) 
/// </pre>
/// </summary>
public class DefaultFinishedPerformativeStructureEvent : DefaultConversationEvent, FinishedPerformativeStructureEvent
{
		/// <summary>
		/// The structure instance is passed up as the conversation that the base class stores.
		/// </summary>
		public DefaultFinishedPerformativeStructureEvent(long timeStamp, ConversationAttribute psInstance) : base(timeStamp, psInstance)
		{
		}

		public DefaultFinishedPerformativeStructureEvent() : base()
		{
		}

		public DefaultFinishedPerformativeStructureEvent(ConversationAttribute psInstance) : base(psInstance)
		{
		}


		/// <summary>
		/// Only events of the finished-structure interface can match, and the base class does the
		/// rest of the comparison.
		/// </summary>
		public override bool equals(object @object)
		{
			return (@object is FinishedPerformativeStructureEvent) && base.equals(@object);
		}


		public override string toString()
		{
			return (new java.lang.StringBuilder()).append("FinishedPerformativeStructureEvent(conversation:").append(conversation).append(", timeStamp: ").append(timeStamp).append(")").toString();
		}
}
}
