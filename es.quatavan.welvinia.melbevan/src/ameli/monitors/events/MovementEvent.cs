/*
 * Adds the moving agent's name and the conversation it moves from (source) to the
 * performative-structure event fields. The copy constructor reads through the virtual getters, so
 * a subclass that overrides a getter changes what is copied. Equality, hashing and the text form
 * each call the base version first, then fold in agent and source, keeping equal events at equal
 * hash codes.
 */
using System;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class MovementEvent:PerformativeStructureMonitorEvent {
		
		
		protected internal string agent;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source;
		
		public virtual System.String getAgent() {
			return agent;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSource() {
			return source;
		}
		
		public MovementEvent() {
			source = null;
		}
		
		public MovementEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source):base(timeStamp, platform, federation, eInstitution, performativeStructureRef) {
			this.agent = agent;
			this.source = source;
		}
		
		/// <summary>
		/// Takes no time stamp and leaves it to the base constructor that has none.
		/// </summary>
		public MovementEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source) : base(platform, federation, eInstitution, performativeStructureRef) {
			this.agent = agent;
			this.source = source;
		}
		
		public MovementEvent(MovementEvent @event) : base(@event) {
			if (@event != null) {
				this.agent = @event.getAgent();
				this.source = @event.getSource();
			}
		}
		
		public virtual void  setAgent(System.String agent) {
			this.agent = agent;
		}
		
		public virtual void  setSource(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source) {
			this.source = source;
		}
		
		public  override bool equals(System.Object @object) {
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent) {
				MovementEvent @event = (MovementEvent) @object;
				
				// Agent names compare by string value; two null names match, and a null against a
				// set name fails at once.
				if (this.agent == null) {
					if (@event.getAgent() != null) {
						return false;
					}
				}
				else {
					if (!agent.Equals(@event.getAgent())) {
						return false;
					}
				}
				
				// Source is checked only after the agents match, and two null sources count as a
				// match.
				if (this.source == null) {
					if (@event.getSource() != null) {
						return false;
					}
				}
				else {
					if (!this.source.equals(@event.getSource())) {
						return false;
					}
				}
				
				return true;
			}
			return false;
		}

		public override int hashCode() {
			// With base hash 1, agent hash 2 and source hash 3 this gives (1*31+2)*31+3 = 1026. A
			// null field adds 0, but the multiply still runs, so each field keeps its own position
			// in the result.
			int result = base.hashCode();
			result *= 31;
			if (this.agent != null) {
				// Uses the Java string hash, which depends only on the characters, so it agrees
				// with comparing the name by content.
				result += java.lang.String.instancehelper_hashCode(this.agent);
			}
			result *= 31;
			if (this.source != null) {
				result += this.source.hashCode();
			}
			return result;
		}

		
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  agent:\t");
			buffer.append(agent);
			buffer.append("\n  source:\t");
			buffer.append(source);
		}
	}
}
