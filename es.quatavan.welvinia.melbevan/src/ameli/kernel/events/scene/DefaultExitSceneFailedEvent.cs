namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using DefaultFailEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultFailEvent;
	using ActionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent;
	using IKVM.Attributes;

	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when type ExitSceneEvent fails.
	/// </summary>
	public class DefaultExitSceneFailedEvent:DefaultFailEvent, ExitSceneFailedEvent{

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="action">
		/// action code that fails </param>
		/// <param name="reason">
		/// the reason of the failure </param>
		public DefaultExitSceneFailedEvent(ExitSceneEvent action, Reason reason):base(action, reason){}
		
		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultExitSceneFailedEvent():base(){}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="action">
		/// the action code </param>
		/// <param name="reason">
		/// reason of failure </param>
		public DefaultExitSceneFailedEvent(long timeStamp, ExitSceneEvent action, Reason reason):base(timeStamp, action, reason){}

		/// <summary>
		/// Method that checks if other object has the same value than current one.
		/// </summary>
		/// <param name="object">
		/// the object to compare </param>
		/// <returns>
		/// true if equals; false otherwise
		///  </returns>
		public override bool equals(object @object){
			// Adds no fields of its own: equality is the base failure comparison, limited to
			// objects that are ExitSceneFailedEvent, so a failure of another action type with the
			// same data is not equal.
			return (@object is ExitSceneFailedEvent && base.equals(@object));
		}
		
		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			// Uses the action and reason held by the base failure event; null values print as
			// "null".
			return new StringBuilder().append("ExitSceneFailedEvent(action:").append(action).append(", reason:").append(reason).append(", timeStamp: ").append(timeStamp).append(")").ToString();
		}

	}

}
