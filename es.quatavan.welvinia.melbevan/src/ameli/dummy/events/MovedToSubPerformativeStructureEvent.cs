/*
 * Records an agent's move into a sub performative structure. It is built on EnteredSceneEvent,
 * with the sub structure passed in the base slot that the scene event fills with its scene. It
 * adds an initial node instance and a players array. Constructors without a time stamp chain to
 * the timestamped one using the current time. equals, hashCode and appendProperties start from the
 * base result and then account for the two added fields.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using java.util.concurrent;
using java.util.concurrent.locks;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	/// <summary>
	/// An event fired by an agent when move to a sub performative structure.
	/// </summary>
	/// <version>  $Revision: 1.1 $
	/// </version>
	public class MovedToSubPerformativeStructureEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent {
		
		/// <summary>
		/// Compared with its own equals method in equals and hashed with its own hashCode. Null is
		/// allowed.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance;

		/// <summary>
		/// Shared by reference with callers and with copies. No defensive copy is made on set, get
		/// or copy.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players;

		/// <summary>
		/// constructor
		/// </summary>
		[LineNumberTable(new byte[] {160, 73, 252, 78})]
		public MovedToSubPerformativeStructureEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, string role, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) : 
				this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, transition, subPerformativeStructure, initialNodeInstance, role, players) {
		}
		
		/// <summary>
		/// getter for initialNodeInstance
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNodeInstance() {
			{
				return this.initialNodeInstance;
			}
		}
		
		/// <summary>
		/// Setter for initialNodeInstance
		/// </summary>
		/// <param name="initialNodeInstance">the new conversation attribute
		/// </param>
		public virtual void  setInitialNodeInstance(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance) {
			{
				this.initialNodeInstance = initialNodeInstance;
			}
		}
		
		/// <summary>
		/// setter for players
		/// </summary>
		/// <param name="players">the players
		/// </param>
		public virtual void  setPlayers(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) {
			{
				this.players = players;
			}
		}
		
		/// <summary>
		/// constructor
		/// </summary>
		[LineNumberTable(new byte[] {86, 247, 75, 104, 168})]
		public MovedToSubPerformativeStructureEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, string role, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, transition, subPerformativeStructure, role) {
			this.setInitialNodeInstance(initialNodeInstance);
			this.setPlayers(players);
		}
		
		/// <summary>
		/// Getter for players
		/// </summary>
		/// <returns> the players
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers() {
			{
				return this.players;
			}
		}
		
		/// <summary>
		/// Leaves initialNodeInstance and players null.
		/// </summary>
		[LineNumberTable(new byte[] {48, 198})]
		public MovedToSubPerformativeStructureEvent() : 
				base() {
		}
		
		[LineNumberTable(new byte[] {160, 101, 105, 99, 108, 172})]
		public MovedToSubPerformativeStructureEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent @event) : 
				base(@event) {
			// Only this class's fields are guarded. The base constructor received the same,
			// possibly null, event first.
			if (@event != null) {
				this.setInitialNodeInstance(@event.getInitialNodeInstance());
				this.setPlayers(@event.getPlayers());
			}
		}
		[LineNumberTable(new byte[] {160, 169, 215, 135, 255, 12, 74, 162, 104, 173, 212})]
		public override bool equals(object @object) {
			// Returns false unless the base fields match and the object is of this class. Null
			// never matches because of the type test.
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent) {
				es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent other = (es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent) @object;
				// Null-safe check: two nulls match, and one null does not. Otherwise the stored
				// attribute's equals decides.
				if ((this.initialNodeInstance == null && other.getInitialNodeInstance() != null) || (this.initialNodeInstance != null && !this.initialNodeInstance.equals(other.getInitialNodeInstance()))) {
					return false;
				}
				// Null players equal only null players. An empty array is not treated as null.
				if (this.players == null) {
					return other.getPlayers() == null;
				}
				// Element-wise comparison in order, once the lengths match.
				return java.util.Arrays.equals(this.players, other.getPlayers());
			}
			return false;
		}
		
		[LineNumberTable(new byte[] {160, 206, 106, 104, 174, 101, 104, 179})]
		public override int hashCode() {
			// Each added field gets its own multiplication by 31, so the order of the fields
			// affects the hash. Example: a base hash of 2, no initial node instance and an empty
			// players array give 2*31 = 62, then 62*31 = 1922, plus 1 for the empty list, so 1923.
			int i = base.hashCode() * 31;
			if (this.initialNodeInstance != null) {
				i += this.initialNodeInstance.hashCode();
			}
			// Applied even when initialNodeInstance is null, so the players contribution is always
			// shifted.
			i *= 31;
			if (this.players != null) {
				// Hashing the list view keeps the hash in line with the element-wise equality in
				// equals.
				i += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(this.players));
			}
			return i;
		}
		
		[LineNumberTable(new byte[] {160, 230, 135, 108, 141, 108, 104, 179, 183})]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  initialNodeInstance:\t");
			// Appended as an object, so a null prints as null and otherwise its toString text is
			// used.
			buffer.append(this.initialNodeInstance);
			buffer.append("\n  players:\t");
			// A null array prints as an empty list, the same output as a zero-length array.
			if (this.players == null) {
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
			}
			else {
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.players)));
			}
		}
	}
}
