/*
 * Records an agent's arrival in a scene, adding a state string and a players array to what
 * EnteredSceneEvent holds. Construction without a time stamp chains to the timestamped constructor
 * with the current time. That constructor passes the common attributes to the base and stores the
 * two extra values through their setters. equals, hashCode and appendProperties each consult the
 * base first and then fold in state and players.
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
	/// An event fired by an agent when move to a scene.
	/// </summary>
	/// <version>  $Revision: 1.2 $
	/// </version>
	public class MovedToSceneEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent {
		
		/// <summary>
		/// Compared by value in equals. Null is allowed and equals only another null.
		/// </summary>
		protected internal string state;

		/// <summary>
		/// Held by reference. The setter, getter and copy constructor all share one array without
		/// cloning it, so an element change shows in every event holding it.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players;

		/// <summary>
		/// constructor
		/// </summary>
		[LineNumberTable(new byte[] {160, 64, 252, 78})]
		public MovedToSceneEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string role, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) : 
				this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, transition, scene, role, state, players) {
		}
		
		/// <summary>
		/// Return the state
		/// </summary>
		public virtual string getState() {
			{
				return this.state;
			}
		}
		
		/// <summary>
		/// Return the players
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers() {
			{
				return this.players;
			}
		}
		
		/// <summary>
		/// store the state
		/// </summary>
		/// <param name="state">the state 
		/// </param>
		public virtual void  setState(string state) {
			{
				this.state = state;
			}
		}
		
		/// <summary>
		/// store the players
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
		[LineNumberTable(new byte[] {81, 247, 75, 104, 136})]
		public MovedToSceneEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string role, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, transition, scene, role) {
			this.setState(state);
			this.setPlayers(players);
		}
		
		[LineNumberTable(new byte[] {45, 198})]
		public MovedToSceneEvent() : 
				base() {
		}
		
		[LineNumberTable(new byte[] {160, 90, 105, 99, 108, 172})]
		public MovedToSceneEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent @event) : 
				base(@event) {
			// The null check guards only this class's fields. base(@event) has already received
			// the same argument.
			if (@event != null) {
				this.setState(@event.getState());
				this.setPlayers(@event.getPlayers());
			}
		}
		[LineNumberTable(new byte[] {160, 144, 215, 103, 223, 12, 162, 104, 173, 212})]
		public override bool equals(object @object) {
			// The base comparison and the type test must both pass. A null or an object of another
			// class yields false.
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent) {
				es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent other = (es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent) @object;
				// Null-safe comparison of state: two nulls match, and a null against a non-null
				// does not. Otherwise String.equals decides.
				if ((this.state == null && other.getState() != null) || (this.state != null && !java.lang.String.instancehelper_equals(this.state, other.getState()))) {
					return false;
				}
				// A null players array matches only another null, so an empty array and null are
				// unequal.
				if (this.players == null) {
					return other.getPlayers() == null;
				}
				// Compares lengths first, then each element in order with its equals method.
				return java.util.Arrays.equals(this.players, other.getPlayers());
			}
			return false;
		}
		
		[LineNumberTable(new byte[] {160, 174, 106, 104, 174, 104, 179})]
		public override int hashCode() {
			// State and players are both added after a single multiplication by 31. For example, a
			// base hash of 2 with null state and an empty players array gives 2*31 = 62, plus 1
			// for the empty list, so the result is 63.
			int i = base.hashCode() * 31;
			if (this.state != null) {
				i += java.lang.String.instancehelper_hashCode(this.state);
			}
			if (this.players != null) {
				// Hashing the list view of the array agrees with the element-wise Arrays.equals
				// used in equals.
				i += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(this.players));
			}
			return i;
		}
		
		[LineNumberTable(new byte[] {160, 197, 135, 108, 141, 108, 104, 179, 183})]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  state:\t");
			buffer.append(this.state);
			buffer.append("\n  players:\t");
			// A null array prints as the empty list. In this text, null and an empty array
			// therefore look alike, even though equals tells them apart.
			if (this.players == null) {
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
			}
			else {
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.players)));
			}
		}
	}
}
