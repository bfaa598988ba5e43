namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {

	using System;
	using ActionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent;
	using IKVM.Attributes;

	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// Default implementation of class DefaultSaidMessageEvent.
	/// </summary>
	public class DefaultSaidMessageEvent:DefaultChangeSceneStateEvent, SaidMessageEvent{

		/// <summary>
		/// Declared as ActionEvent, while the constructors accept only SayMessageEvent; the setter
		/// accepts any ActionEvent.
		/// </summary>
		protected internal ActionEvent action;
		
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="action">
		/// action code that originated this event </param>
		/// <param name="source">
		/// state form which the conversation is move on by reception of agent's message
		/// </param>
		/// <param name="target">
		/// state to which the conversation is do move  by reception of agent's message
		///  </param>
		/// <param name="agents">
		/// list of agents participating in this conversation
		///  </param>
		public DefaultSaidMessageEvent(SayMessageEvent action, string source, string target, string[] agents):base(source, target, agents){
			this.action = action;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultSaidMessageEvent():base(){
			action = null;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="action">
		/// action code that has originated this event </param>
		/// <param name="source">
		/// state from which the conversation has moved away </param>
		/// <param name="target">
		/// state to which the conversation has arrived </param>
		/// <param name="agents">
		/// list of agents participating in this conversation
		///  </param>
		public DefaultSaidMessageEvent(long timeStamp, SayMessageEvent action, string source, string target, string[] agents):base(timeStamp, source, target, agents){
			this.action = action;
		}

		/// <summary>
		/// Method that returns the code of action that has originated this event.
		/// </summary>
		/// <returns>
		/// the code of action that has originated this event </returns>
		public virtual ActionEvent getAction(){
			return action;
		}
		
		/// <summary>
		/// Method that sets the code of action that has originated this event.
		/// </summary>
		/// <param name="action">
		/// the new action code </param>
		public virtual void setAction(ActionEvent action){
			this.action = action;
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
			if(!(@object is SaidMessageEvent) || !base.equals(@object))
				return false;

			// Compares through the SaidMessageEvent getter, so other implementations of the
			// interface can match.
			SaidMessageEvent @event = (SaidMessageEvent)@object;
			ActionEvent actionEvent = @event.getAction();

			// Both actions null counts as equal; a null action against a non-null one is false.
			// The action is compared with .NET Equals, not the Java-style equals.
			return ((action == null && actionEvent == null) || (action != null && action.Equals(actionEvent)));
		}
		
		/// <summary>
		/// Method that returns the current hashcode.
		/// </summary>
		/// <returns>
		/// the current instance's hashcode </returns>
		public override int hashCode(){
			// Base hash covers the source, target and agents; it is multiplied by 31 before the
			// action's hash is added, and a null action adds nothing.
			int result = base.hashCode();
			result *= 31;
			if(action != null)
				result += action.GetHashCode();
			return result;
		}

		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			// Agents are printed through agentsToString from the base class rather than appending
			// the array reference.
			return new StringBuilder().append("SaidMessageEvent(action: ").append(action).append(", source:").append(source).append(", target:").append(target).append(", agents:").append(agentsToString()).append(", timeStamp: ").append(timeStamp).append(")").ToString();
		}
	}

}
