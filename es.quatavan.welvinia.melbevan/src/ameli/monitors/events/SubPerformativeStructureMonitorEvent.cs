using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events{
	
		/// <summary>
		/// This class implements the events detected by the observers and monitors
		/// about a performative structure. It groups various parameters: platform,
		/// federation, an electronic institution, and a performative structure
		/// (represented by an remote reference).
		/// <para>
		/// This event inherits from 
		/// <c>PerformativeStructureMonitorEvent</c>
		/// and adds a new
		/// attribute: the subperformative structure that is a part of the performative
		/// structure.
		/// </para>
		/// </summary>
		/// <seealso cref="java.io.Serializable"/>
		/// <seealso cref="PerformativeStructureMonitorEvent"/>
	
		[System.Serializable]
	public class SubPerformativeStructureMonitorEvent:PerformativeStructureMonitorEvent
	{
		/// <summary>
		/// Returns the subperformative structure of the event.
		/// </summary>
		/// <returns>
		/// The remote reference of the subperformative structure.
		/// </returns>
		public virtual ConversationAttribute getMyConversationRef()
		{
			return myConversationRef;
		}
		
		/// <summary>
		/// The subperformative structure of the event (represented by a remote reference).
		/// </summary>
		protected internal ConversationAttribute myConversationRef;
		
		/// <summary>
		/// Default constructor (do nothing).
		/// </summary>
		public SubPerformativeStructureMonitorEvent():base(){
		    // Null is a valid state: equals and hashCode both treat a null reference as a
		    // distinct, comparable value.
		    myConversationRef = null;
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="timeStamp">
		/// The time in which the event happens.
		/// </param>
		/// <param name="platform">
		/// The name of the platform called as the root of the virtual host,
		/// where the agents that sequence the event run.
		/// </param>
		/// <param name="federation">
		/// The federation asociatted to the event.
		/// </param>
		/// <param name="eInstitution">
		/// The eInstitution asociatted to the event.
		/// </param>
		/// <param name="performativeStructureRef">
		/// The remote reference of the performative structure asociatted to the event.
		/// </param>
		/// <param name="myConversationRef">
		/// The remote reference of the subperformative structure.
		/// </param>
		public SubPerformativeStructureMonitorEvent(long timeStamp,string platform,string federation,string eInstitution,ConversationAttribute performativeStructureRef,ConversationAttribute myConversationRef):base(timeStamp, platform, federation, eInstitution, performativeStructureRef){
		    this.myConversationRef = myConversationRef;
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="event">
		/// A reference to the event we want to copy.
		/// </param>
		public SubPerformativeStructureMonitorEvent(SubPerformativeStructureMonitorEvent @event):base(@event){
			// A null source is accepted: the base copy constructor receives it first, and this
			// class then leaves its own reference null.
			if (@event != null){
			    myConversationRef = @event.getMyConversationRef();
			}
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="event">
		/// A reference to the event we want to copy.
		/// </param>
		public SubPerformativeStructureMonitorEvent(PerformativeStructureMonitorEvent @event):base(@event){
		    // The subperformative reference is seeded from the performative structure reference
		    // already copied by the base constructor, so the two start out identical.
		    myConversationRef = performativeStructureRef;
		}
		
		/// <summary>
		/// No validation is done; null is allowed and handled by equals, hashCode and
		/// appendProperties.
		/// </summary>
		public virtual void  setMyConversationRef(ConversationAttribute myConversationRef)  {
			this.myConversationRef = myConversationRef;
		}
		
		/// <summary>
		/// Compares this event with an object. Two <c>SubPerformativeStructureMonitorEvent</c>
		/// objects are equal if both have the same subperformative
		/// structure and inherits from
		/// <c>PerformativeStructureMonitorEvent</c>
		/// .
		/// </summary>
		/// <param name="object">
		/// A reference to the object.
		/// </param>
		/// <returns>
		/// A boolean that indicates whether the object is the same or not.
		/// </returns>
		/// <seealso cref="PerformativeStructureMonitorEvent.equals"/>
		public override bool equals(System.Object @object)  {
			// The base check runs first and must pass; the type test then keeps the cast below
			// from throwing.
			if (base.equals(@object) && @object is SubPerformativeStructureMonitorEvent){
				SubPerformativeStructureMonitorEvent @event = (SubPerformativeStructureMonitorEvent) @object;
				
				// Two null references count as equal; otherwise equality is delegated to the
				// stored reference.
				return ((myConversationRef == null)?
				    (@event.getMyConversationRef() == null):
				    (myConversationRef.equals(@event.getMyConversationRef())));
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns the hash code for this event. The hash code is computed using
		/// the hash code of the performative structure attribute and inherits from
		/// <c>PerformativeStructureMonitorEvent</c>
		/// .
		/// </summary>
		/// <returns>
		/// The hash code value for this event.
		/// </returns>
		/// <seealso cref="PerformativeStructureMonitorEvent.hashCode"/>
		public override int hashCode() {
			int hashCode = base.hashCode();
			
			// The base hash is multiplied by 31 before this field is mixed in. For example, a base
			// hash of 5 with a null reference gives 155.
			hashCode *= 31;
			
			// A null reference adds nothing, which keeps hashCode consistent with equals treating
			// two nulls as equal.
			if (myConversationRef != null){
			    hashCode += myConversationRef.hashCode();
			}
			
			return hashCode;
		}
		
		/// <summary>
		/// Appends the properties of this event to a string buffer. It is used to show
		/// the details of the event.
		/// </summary>
		/// <param name="buffer">
		/// A reference to the string buffer.
		/// </param>
		/// <seealso cref="PerformativeStructureMonitorEvent.appendProperties"/>
		protected internal override void  appendProperties(java.lang.StringBuffer buffer){
			// Base properties are written first, so this field always appears after the inherited
			// ones.
			base.appendProperties(buffer);
			
			buffer.append("\n  myConversationRef:\t");
			buffer.append(myConversationRef);
		}
	}
}
