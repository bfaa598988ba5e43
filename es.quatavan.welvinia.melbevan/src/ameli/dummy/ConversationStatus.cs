using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.dummy {
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	/// <summary>
	/// Status of the dummy in one conversation (scene, transition or performative structure) of
	/// the performative structure that holds it. A new status is playing and has not moved on;
	/// the names of the platform, federation, institution and dummy come from the enclosing
	/// status, up to the institution's.
	/// </summary>
	public class ConversationStatus : Status {
		protected internal PerformativeStructureStatus performativeStructure;
		protected internal ConversationAttribute conversation;
		protected internal bool moved;

		protected internal ConversationStatus() : this(null, null)
		{
		}

		public ConversationStatus(PerformativeStructureStatus performativeStructure, ConversationAttribute conversation)
		{
			this.performativeStructure = performativeStructure;
			this.conversation = conversation;
			if (conversation != null)
			{
				this.name = conversation.getName();
			}
			this.playing = true;
			this.moved = false;
		}

		virtual public ConversationAttribute getConversation()
		{
			return conversation;
		}

		virtual public void setConversation(ConversationAttribute conversation)
		{
			this.conversation = conversation;
		}

		virtual public PerformativeStructureStatus getPerformativeStructure()
		{
			return performativeStructure;
		}

		virtual public bool hasMoved()
		{
			return moved;
		}

		virtual public void setMoved(bool moved)
		{
			this.moved = moved;
		}

		virtual public string getPlatformName()
		{
			return performativeStructure == null ? null : performativeStructure.getPlatformName();
		}

		virtual public string getFederationName()
		{
			return performativeStructure == null ? null : performativeStructure.getFederationName();
		}

		virtual public string getEInstitutionName()
		{
			return performativeStructure == null ? null : performativeStructure.getEInstitutionName();
		}

		virtual public string getDummyName()
		{
			return performativeStructure == null ? null : performativeStructure.getDummyName();
		}
	} // class ConversationStatus
}
