using System;
using System.Text;

using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	/// <summary>A concrete implementation of the MoveToScenesFailedEvent simple
	/// interface.
	/// 
	/// </summary>
	/// <seealso cref="MoveToScenesFailedEvent">
	/// </seealso>
	/// <seealso cref="Institution">
	/// </seealso>
	/// <version>1.0</version>
	public class DefaultMoveToScenesFailedEvent:DefaultFailEvent, ameli.kernel.events.transition.MoveToScenesFailedEvent
	{
		
		/// <summary> Build a DefaultMoveToScenesFailedEvent from a MoveToScenesEvent and a Reason.
		/// <p/>
		/// The time stamp of the event is left undefined.
		/// <p/>
		/// <b>NOTE:</b> Since the spirit of the Event is that it is immutable no setter is implemented.
		/// 
		/// </summary>
		/// <param name="action">the MoveToScenesEvent that was unsuccessful.
		/// </param>
		/// <param name="reason">the reason for the failure.
		/// 
		/// </param>
		/// <seealso cref="Reason">
		/// </seealso>
		/// <seealso cref="MoveToScenesEvent">
		/// </seealso>
		public DefaultMoveToScenesFailedEvent(es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent action, es.quatavan.welvinia.melbevan.ameli.content.Reason reason):base(action, reason)
		{
		}
		
		/// <summary>Build a DefaultMoveToScenesFailedEvent with all components undefined. </summary>
		public DefaultMoveToScenesFailedEvent()
		{
		}
		
		/// <summary> Build a DefaultMoveToScenesFailedEvent from a timeStamp, a MoveToScenesEvent and a Reason.
		/// <p/>
		/// The time stamp is set to 'timeStamp' param value.
		/// <p/>
		/// <b>NOTE:</b> Since the spirit of the Event is that it is immutable no setter is implemented.
		/// 
		/// </summary>
		/// <param name="timeStamp">The chronological timeStamp of the event.
		/// </param>
		/// <param name="action">the MoveToScenesEvent that was unsuccessful.
		/// </param>
		/// <param name="reason">the reason for the failure.
		/// 
		/// </param>
		/// <seealso cref="Reason">
		/// </seealso>
		/// <seealso cref="MoveToScenesEvent">
		/// </seealso>
		public DefaultMoveToScenesFailedEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent action, es.quatavan.welvinia.melbevan.ameli.content.Reason reason):base(timeStamp, action, reason)
		{
		}
		
		/// <summary>
		/// Objects of this class are considered equal to the receiver if all the following
		/// conditions are true:
		/// <ul type="disc">
		/// <li>the timeStamp is the same <br/>
		/// <li>the object is also an MoveToScenesFailedEvent <br/> 
		/// <li>the hash code of the fail events are equal <br/>
		/// </ul>
		/// 
		/// @return true if the object is an equal MoveToScenesFailedEvent or
		///  false otherwise
		/// </summary>
		/// <seealso cref="Object.hashCode()">
		/// </seealso>
		/// <seealso cref="Object.equals(Object)">
		/// </seealso>
		public  override bool equals(System.Object @object)
		{
			// Every field check is left to the base fail event; this override only narrows the
			// type, so a failed move never equals another kind of fail event carrying the same
			// action and reason.
			if (!(@object is MoveToScenesFailedEvent) || !base.equals(@object))
				return false;
			return true;
		}
		
		/// <summary>Returns a string representation of the receiver.
		/// 
		/// </summary>
		/// <returns> a string representation of the receiver
		/// </returns>
		public  override System.String toString()
		{
			// The action is appended through its own toString, so the text nests the failed move
			// event inside this one.
			return new java.lang.StringBuilder()
				.append("MoveToScenesFailedEvent(").append("action:").append(action)
				.append(", reason:").append(reason)
				.append(", timeStamp: ").append(timeStamp)
				.append(")").toString();
		}
	}
}
