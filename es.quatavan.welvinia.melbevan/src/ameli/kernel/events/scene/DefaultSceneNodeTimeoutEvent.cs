namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using DefaultConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultConversationEvent;
	using IKVM.Attributes;

	using List = java.util.List;
	using ArrayList = java.util.ArrayList;
	using Collections = java.util.Collections;
	using HashSet = java.util.HashSet;
	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when scene main node has 
	/// been too long.
	/// </summary>
	public class DefaultSceneNodeTimeoutEvent:DefaultConversationEvent, SceneNodeTimeoutEvent{

		/// <summary>
		/// The agent may be null; the default constructor leaves both fields null.
		/// </summary>
		protected internal AgentAttribute agent;
		protected internal List sceneProperties;

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="conversation">
		/// conversation's identificator </param>
		/// <param name="agent">
		/// agent's identificator </param>
		/// <param name="sceneProperties">
		/// list of properties of the scene where the timeout has happend </param>
		public DefaultSceneNodeTimeoutEvent(ConversationAttribute conversation, AgentAttribute agent, List sceneProperties):base(conversation){
			this.agent = agent;
			this.sceneProperties = sceneProperties;
		}

		/// <summary>
		/// Sorts both lists of scene properties and compares their elements.
		/// </summary>
		/// <param name="event">
		/// the event to compare with </param>
		/// <returns>
		/// true if both events hold the same scene properties; false otherwise </returns>
		public virtual bool equalsSceneProperties(SceneNodeTimeoutEvent @event){
			// A null list matches only another null list; an empty list is a different value.
			if(sceneProperties == null){
				return (@event.getSceneProperties() == null);
			}
			else if(@event.getSceneProperties() == null || sceneProperties.size() != @event.getSceneProperties().size()){
				return false;
			}
			else{
				// Sorts copies so the stored lists keep their order; equality ignores element
				// order, and the elements must be mutually comparable.
				ArrayList thisCollection = new ArrayList(sceneProperties);
				ArrayList otherCollection = new ArrayList(@event.getSceneProperties());
				Collections.sort(thisCollection);
				Collections.sort(otherCollection);
				return thisCollection.equals(otherCollection);
			}
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultSceneNodeTimeoutEvent():base(){
			this.agent = null;
			sceneProperties = null;
		}

		/// 
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="conversation">
		/// conversation's identificator </param>
		/// <param name="agent">
		/// agent's identificator </param>
		/// <param name="sceneProperties">
		/// list of properties of the scene where the timeout has happend </param>
		public DefaultSceneNodeTimeoutEvent(long timeStamp, ConversationAttribute conversation, AgentAttribute agent, List sceneProperties):base(timeStamp, conversation){
			this.agent = agent;
			this.sceneProperties = sceneProperties;
		}

		/// <summary>
		/// Method that returns the agent's identificator.
		/// </summary>
		/// <returns>
		/// The agent's identificator </returns>
		public virtual AgentAttribute getAgent(){
			return agent;
		}

		/// <summary>
		/// Method that sets the agent's identificator.
		/// </summary>
		/// <param name="agent">
		/// the new agent's identificator </param>
		public virtual void setAgent(AgentAttribute agent){
			this.agent = agent;
		}

		public virtual List getSceneProperties(){
			return sceneProperties;
		}

		public virtual void setSceneProperties(List sceneProperties){
			this.sceneProperties = sceneProperties;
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
			if(!(@object is SceneNodeTimeoutEvent) || !base.equals(@object))
				return false;

			AgentAttribute agent = ((SceneNodeTimeoutEvent)@object).getAgent();
			// The agent check comes first, so the sorted list comparison runs only when the agents
			// match; two null agents count as equal.
			return ((this.agent == agent || (this.agent != null && this.agent.equals(agent))) && this.equalsSceneProperties((SceneNodeTimeoutEvent)@object));
		}
		
		/// <summary>
		/// Method that returns the current hashcode.
		/// </summary>
		/// <returns>
		/// the current instance's hashcode </returns>
		public override int hashCode(){
			// Each field is folded in with a multiply by 31, so the agent and the properties carry
			// different weights; a null field adds nothing at its step.
			int result = base.hashCode();
			result *= 31;
			if(agent != null)
				result += agent.hashCode();
			result *= 31;
			if(sceneProperties != null)
				result += new HashSet(sceneProperties).hashCode();
			return result;
		}

		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			// Lists are printed in stored order, even though equality ignores that order.
			return new StringBuilder().append("SceneNodeTimeoutEvent(conversation:").append(conversation).append(", agent: ").append(agent).append(", sceneProperties:").append(sceneProperties).append(", timeStamp: ").append(timeStamp).append(")").ToString();
		}
	}

}
