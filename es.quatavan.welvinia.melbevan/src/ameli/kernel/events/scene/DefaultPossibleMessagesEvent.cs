namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using DefaultConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultConversationEvent;
	using IKVM.Attributes;

	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when an agent request the
	/// protocol messages that can be sent in the current scene.
	/// </summary>
	public class DefaultPossibleMessagesEvent:DefaultConversationEvent, PossibleMessagesEvent{

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="conversation">
		/// conversation identification </param>
		public DefaultPossibleMessagesEvent(ConversationAttribute conversation):base(conversation){}

		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultPossibleMessagesEvent():base(){}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="conversation">
		/// conversation identification </param>
		public DefaultPossibleMessagesEvent(long timeStamp, ConversationAttribute conversation):base(timeStamp, conversation){}

		/// <summary>
		/// Method that checks if other object has the same value than current one.
		/// </summary>
		/// <param name="object">
		/// the object to compare </param>
		/// <returns>
		/// true if equals; false otherwise
		///  </returns>
		public override bool equals(object @object){
			// Carries only the conversation and time stamp from the base class; the type test
			// keeps other conversation events with the same values from comparing equal.
			return (@object is PossibleMessagesEvent && base.equals(@object));
		}
		
		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			// Prints the conversation and time stamp only, since this event has no fields of its
			// own.
			return new StringBuilder().append("PossibleMessagesEvent(conversation:").append(conversation).append(", timeStamp: ").append(timeStamp).append(")").ToString();
		}

	}

}
