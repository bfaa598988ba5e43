using System;
using java.lang;
using java.util;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// <para>This class implements a way attribute: a movement of an agent, playing a role,
	/// towards a scene. The destination says which instances of the scene are meant:
	/// <code>ONE</code> (the default) or <code>SOME</code> of the given conversation ids (or those
	/// where the given agents are), <code>ALL</code> of them, or a <code>NEW</code> one.</para>
	/// </summary>
	[IKVM.Attributes.ImplementsAttribute(new string[] {
			"java.lang.Cloneable"
	}
	)]
	public class WayAttribute : java.lang.Object, java.lang.Cloneable.__Interface
	{
		/// <summary>the destination of a way that creates a new scene instance.</summary>
		public const string NEW = "NEW";

		//
		// Constructors
		//
		/// <summary>
		/// <para>Constructs a way to one instance of no scene yet, with no role, conversation ids
		/// or agents.</para>
		/// </summary>
		public WayAttribute() : this("ONE", null, null, null, null) {
		}

		/// <summary>
		/// <para>Constructs a way with a destination, a role, a scene, the conversation ids of the
		/// scene instances and the agents to join there; null arrays give empty lists.</para>
		/// </summary>
		public WayAttribute(string destination, string role, string sceneName, long[] conversationIds, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) {
			this.destination = destination;
			this.role = role;
			this.sceneName = sceneName;
			this.conversationIds = new java.util.ArrayList();
			this.agents = new java.util.ArrayList();
			// Filled directly, not through the virtual add methods, which a subclass may refuse.
			if(conversationIds != null) {
				for(int i = 0; i < conversationIds.Length; i++) {
					if(!this.conversationIds.contains(new java.lang.Long(conversationIds[i]))) {
						this.conversationIds.add(new java.lang.Long(conversationIds[i]));
					}
				}
			}
			if(agents != null) {
				for(int i = 0; i < agents.Length; i++) {
					if(!this.agents.contains(agents[i])) {
						this.agents.add(agents[i]);
					}
				}
			}
		}

		/// <summary>
		/// <para>Constructs a copy of a way; the agents are copied too. A null way gives the
		/// default way.</para>
		/// </summary>
		/// <param name="way"> the way attribute to copy </param>
		public WayAttribute(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way) : this() {
			if(way != null) {
				destination = way.getDestination();
				role = way.getRole();
				sceneName = way.getSceneName();
				conversationIds.addAll(way.conversationIds);
				for(java.util.Iterator iterator = way.agents.iterator(); iterator.hasNext(); ) {
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent = (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)iterator.next();
					agents.add(agent == null ? null : new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(agent));
				}
			}
		}

		//
		// Methods
		//
		public virtual string getDestination() {
			return destination;
		}

		public virtual void setDestination(string destination) {
			this.destination = destination;
		}

		public virtual string getRole() {
			return role;
		}

		public virtual void setRole(string role) {
			this.role = role;
		}

		public virtual string getSceneName() {
			return sceneName;
		}

		public virtual void setSceneName(string sceneName) {
			this.sceneName = sceneName;
		}

		/// <summary>
		/// <para>Adds an agent to join in the scene; an agent already in the way is not added
		/// twice.</para>
		/// </summary>
		/// <returns> whether the agent was added </returns>
		public virtual bool addAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) {
			if(agents.contains(agent)) {
				return false;
			}
			return agents.add(agent);
		}

		/// <summary>
		/// <para>Adds the agents of an array (a null array adds nothing).</para>
		/// </summary>
		public virtual void addAgents(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) {
			if(agents != null) {
				for(int i = 0; i < agents.Length; i++) {
					addAgent(agents[i]);
				}
			}
		}

		/// <summary>
		/// <para>Returns the agents of this way (an empty array when there are none).</para>
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getAgents() {
			return (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])agents.toArray(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[agents.size()]);
		}

		public virtual bool hasAgents() {
			return !agents.isEmpty();
		}

		public virtual void clearAllAgents() {
			agents.clear();
		}

		/// <summary>
		/// <para>Adds a conversation id; an id already in the way is not added twice.</para>
		/// </summary>
		/// <returns> whether the id was added </returns>
		public virtual bool addConversationId(long conversationId) {
			if(isConversationId(conversationId)) {
				return false;
			}
			return conversationIds.add(new java.lang.Long(conversationId));
		}

		/// <summary>
		/// <para>Adds the conversation ids of an array (a null array adds nothing).</para>
		/// </summary>
		public virtual void addConversationIds(long[] conversationIds) {
			if(conversationIds != null) {
				for(int i = 0; i < conversationIds.Length; i++) {
					addConversationId(conversationIds[i]);
				}
			}
		}

		/// <returns> whether the id was in the way </returns>
		public virtual bool removeConversationId(long conversationId) {
			return conversationIds.remove(new java.lang.Long(conversationId));
		}

		/// <summary>
		/// <para>Returns the conversation ids of this way (an empty array when there are none).</para>
		/// </summary>
		public virtual long[] getConversationIds() {
			long[] ids = new long[conversationIds.size()];
			for(int i = 0; i < ids.Length; i++) {
				ids[i] = ((java.lang.Long)conversationIds.get(i)).longValue();
			}
			return ids;
		}

		public virtual int getConversationIdsCount() {
			return conversationIds.size();
		}

		public virtual bool hasConversationIds() {
			return !conversationIds.isEmpty();
		}

		public virtual bool isConversationId(long conversationId) {
			return conversationIds.contains(new java.lang.Long(conversationId));
		}

		public virtual void clearAllConversationIds() {
			conversationIds.clear();
		}

		public override object clone() {
			return new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute(this);
		}

		private static bool equalsString(string a, string b) {
			return a == null ? b == null : a.Equals(b);
		}

		/// <summary>
		/// <para>Two ways are equal when destination, role, scene, conversation ids and agents are
		/// equal; ids and agents are compared without regard to order.</para>
		/// </summary>
		public override bool equals(object @object) {
			if(this == @object) {
				return true;
			}
			if(!(@object is es.quatavan.welvinia.melbevan.ameli.content.WayAttribute)) {
				return false;
			}
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute)@object;
			return equalsString(destination, way.getDestination()) && equalsString(role, way.getRole())
				&& equalsString(sceneName, way.getSceneName())
				&& new java.util.HashSet(conversationIds).equals(new java.util.HashSet(way.conversationIds))
				&& new java.util.HashSet(agents).equals(new java.util.HashSet(way.agents));
		}

		public override int hashCode() {
			int hash = 1;
			if(destination != null) {
				hash += java.lang.String.instancehelper_hashCode(destination);
			}
			hash *= 31;
			if(role != null) {
				hash += java.lang.String.instancehelper_hashCode(role);
			}
			hash *= 31;
			if(sceneName != null) {
				hash += java.lang.String.instancehelper_hashCode(sceneName);
			}
			// Set hashes do not depend on order, as equals.
			hash *= 31;
			hash += new java.util.HashSet(conversationIds).hashCode();
			hash *= 31;
			hash += new java.util.HashSet(agents).hashCode();
			return hash;
		}

		public override string toString() {
			// For example "{Buyer->ONE:auction([1, 2],[(bob:Buyer)])}".
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append("{");
			stringBuffer.append(role);
			stringBuffer.append("->");
			stringBuffer.append(destination);
			stringBuffer.append(":");
			stringBuffer.append(sceneName);
			stringBuffer.append("(");
			stringBuffer.append(conversationIds);
			stringBuffer.append(",");
			stringBuffer.append(agents);
			stringBuffer.append(")}");
			return stringBuffer.toString();
		}

		[HideFromJava]
		public static implicit operator java.lang.Cloneable(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute a) {
			java.lang.Cloneable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = a;
			return result;
		}

		//
		// Fields
		//
		/// <summary>the destination: ONE, SOME, ALL or NEW.</summary>
		protected internal string destination;
		/// <summary>the role the agent plays in the scene.</summary>
		protected internal string role;
		/// <summary>the name of the scene.</summary>
		protected internal string sceneName;
		/// <summary>the conversation ids (java.lang.Long) of the scene instances.</summary>
		protected internal java.util.List conversationIds;
		/// <summary>the agents (AgentAttribute) to join in the scene.</summary>
		protected internal java.util.List agents;
	}
}
