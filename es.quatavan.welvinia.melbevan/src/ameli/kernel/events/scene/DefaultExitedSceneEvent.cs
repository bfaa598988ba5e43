namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {
	using List = java.util.List;
	using DefaultResultEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultResultEvent;
	using ActionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent;
	using IKVM.Attributes;

	using ArrayList = java.util.ArrayList;
	using HashSet = java.util.HashSet;
	using Collections = java.util.Collections;
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;
	using StringBuilder = java.lang.StringBuilder;

	/// 
	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when an agent have changed
	/// its position  in a particular scene through a transition between two scenes called
	/// "Exit" action type.
	/// (Example: when an agent have sent a message in conversation 'conv1' that 
	/// makes to change the state of the conversation's protocol through 'Exit' transition,
	/// this event is sent to tell that the agent is exit from current scene to another scene)
	/// </summary>
	public class DefaultExitedSceneEvent:DefaultResultEvent, ExitedSceneEvent{

		/// <summary>
		/// May be null, which is kept distinct from an empty list in equality and in the hash.
		/// </summary>
		protected internal List sceneProperties;

		//Ordena cada lista de properties para comparar los elementos de cada una de las listas.
		public virtual bool equalsSceneProperties(ExitedSceneEvent @event){
			// A null list matches only another null list, never an empty one.
			if(sceneProperties == null){
				return (@event.getSceneProperties() == null);
			}
			else if(@event.getSceneProperties() == null || sceneProperties.size() != @event.getSceneProperties().size()){
				return false;
			}
			else{
				// Sorts copies so that the caller's lists keep their order; the comparison ignores
				// element order, e.g. [b, a] equals [a, b].
				ArrayList thisCollection = new ArrayList(sceneProperties);
				ArrayList otherCollection = new ArrayList(@event.getSceneProperties());
				// Sorting uses natural ordering, so the elements must be mutually comparable or
				// Collections.sort throws.
				Collections.sort(thisCollection);
				Collections.sort(otherCollection);
				return thisCollection.equals(otherCollection);
			}
		}
		
		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultExitedSceneEvent():base(){
			sceneProperties = null;
		}

		/// 
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="action">
		/// action code that originated this event </param>
		/// <param name="sceneProperties">
		/// the list of properties of the scene where the agent is entering, ordered by 
		/// clause
		/// </param>
		public DefaultExitedSceneEvent(ExitSceneEvent action, List sceneProperties):base(action){
			// Stores the caller's list reference, so later changes to that list show through this
			// event.
			this.sceneProperties = sceneProperties;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="action">
		/// code of, or null if agent reached scene natually (not by sending a message) </param>
		/// <param name="sceneProperties"> 
		/// list of properties of the scene where the agent is entering </param>
		public DefaultExitedSceneEvent(long timeStamp, ExitSceneEvent action, List sceneProperties):base(timeStamp, action)
		{
			this.sceneProperties = sceneProperties;
		}
		

		/// <summary>
		/// Method that returns the list of properties of the scene where the agent is entering.
		/// </summary>
		/// <returns>
		/// The list of properties of the scene where the agent is entering </returns>
		public virtual List getSceneProperties(){
			return sceneProperties;
		}
		
		/// <summary>
		/// Method that sets the list of properties of the scene that the agent is entering.
		/// </summary>
		/// <param name="sceneProperties">
		/// the new list of properties of the scene that the agent is entering </param>
		public virtual void setSceneProperties(List sceneProperties){
			this.sceneProperties = sceneProperties;
		}

		public override bool equals(object @object){
			// Scene properties are compared last, so the copying and sorting run only when type
			// and base fields already match.
			return (@object is ExitedSceneEvent && base.equals(@object) && equalsSceneProperties((ExitedSceneEvent)@object));
		}
		
		/// <summary>
		/// Method that returns the current hashcode.
		/// </summary>
		/// <returns>
		/// the current instance's hashcode </returns>
		public override int hashCode(){
			int result = base.hashCode();
			// Multiplies before adding the list hash, so a null list leaves the base hash times
			// 31.
			result *= 31;
			// The list hash is taken over a set of the elements, so element order does not change it;
			// the added 1 keeps an empty list apart from a null one.
			if(sceneProperties != null)
				result += 1 + new HashSet(sceneProperties).hashCode();
			return result;
		}

		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			return new StringBuilder().append("ExitedSceneEvent(action:").append(action).append(", sceneProperties:").append(sceneProperties).append(", timeStamp:").append(timeStamp).append(")").ToString();
		}
	}

}
