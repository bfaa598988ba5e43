namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {

	using System;
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using DefaultFailEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultFailEvent;
	using ActionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent;
	using IKVM.Attributes;

	using StringBuilder = java.lang.StringBuilder;

	/// 
	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when type 'say_message'
	/// action fails.
	/// </summary>
	public class DefaultSayMessageFailedEvent:DefaultFailEvent, SayMessageFailedEvent{

		/// <summary>
		/// The conversation state when the message failed; null is allowed and compared as a value.
		/// </summary>
		protected internal string state;
		
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="action">
		/// action code that fails </param>
		/// <param name="state">
		/// the conversation's actual state </param>
		/// <param name="reason">
		/// the reason of failure </param>
		public DefaultSayMessageFailedEvent(SayMessageEvent action, string state, Reason reason):base(action, reason){
			this.state = state;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultSayMessageFailedEvent():base(){
			state = null;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="action">
		/// the action code </param>
		/// <param name="reason">
		/// reason of failure </param>
		public DefaultSayMessageFailedEvent(long timeStamp, SayMessageEvent action, string state, Reason reason):base(timeStamp, action, reason){
			this.state = state;
		}

		/// <summary>
		/// Method that returns the actual state of conversation in which the event is 
		/// launched.
		/// </summary>
		/// <returns>
		/// The conversation's actual state </returns>
		public virtual string getState(){
			return state;
		}

		/// <summary>
		/// Method that sets the actual state of conversation 
		/// </summary>
		/// <param name="state">
		/// the conversation's actual state </param>
		public virtual void setState(string state){
			this.state = state;
		}

		/// <summary>
		/// Method that checks if other object has the same value than current one.
		/// </summary>
		/// <param name="object">
		/// the object to compare </param>
		/// <returns>
		/// true if equals; false otherwise
		///  </returns>
		public override bool equals(object @object){
			// The object is type-tested before the cast, so a base-equal fail event of another
			// type is not equal.
			if(base.equals(@object) && @object is SayMessageFailedEvent){
				SayMessageFailedEvent @event = (SayMessageFailedEvent) @object;
				// A null state matches only a null state.
				if(state == null)
					return (@event.getState() == null);
				// Uses .NET string equality, which compares characters with no culture rules.
				return state.Equals(@event.getState());
			}
			return false;
		}
		
		/// <summary>
		/// Method that returns the current hashcode.
		/// </summary>
		/// <returns>
		/// the current instance's hashcode </returns>
			public override int hashCode(){
				// The state is hashed with the Java String hash helper, so the value does not
				// depend on the .NET string hash; a null state leaves the base hash times 31.
				int result = base.hashCode();
				result *= 31;
				if(state != null)
					result += java.lang.String.instancehelper_hashCode(state);
				return result;
			}

			/// <summary>
			/// Method that returns the string representation of current instance.
			/// </summary>
			/// <returns>
			/// the string representation  of current instance </returns>
			public override string toString(){
				// The state is printed without a label, between the action and the reason.
				return new StringBuilder().append("SayMessageFailedEvent(action:").append(action).append(", ").append(state).append(", reason:").append(reason).append(", timeStamp: ").append(timeStamp).append(")").ToString();
			}

	}

}
