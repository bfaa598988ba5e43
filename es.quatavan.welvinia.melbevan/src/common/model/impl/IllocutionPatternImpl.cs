/*
 * Holds the parts of an illocution pattern: a particle string, sender and receiver agent patterns,
 * a content pattern and a time variable, any of which may be null. Each part has its own equals
 * helper that treats two nulls as equal and otherwise calls the part's Equals. equals requires all
 * five helpers to agree, and hashCode folds the same five parts with a multiplier of 31, so the
 * two stay in step. toString renders the parts that are set in a parenthesised form, followed by
 * the time variable's name.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class IllocutionPatternImpl : java.lang.Object, es.quatavan.welvinia.melbevan.common.model.IllocutionPattern
	{
		/// <summary> Illocution particle.</summary>
		protected internal System.String particle;
		
		/// <summary> Illocution sender pattern.</summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.AgentPattern sender;
		
		/// <summary> Illocution receiver pattern.</summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.AgentPattern receiver;
		
		/// <summary> Illocution content pattern.</summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.TypePattern content;
		
		/// <summary> Illocution time variable.</summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.VariablePattern time;
		
		/// <summary> Default constructor. </summary>
		public IllocutionPatternImpl():this(null, null, null, null, null)
		{
		}
		
		/// <summary> Constructor with all the cool params.
		/// 
		/// </summary>
		/// <param name="particle">illocution particle.
		/// </param>
		/// <param name="sender">sender pattern.
		/// </param>
		/// <param name="receiver">receiver pattern.
		/// </param>
		/// <param name="content">content pattern.
		/// </param>
        public IllocutionPatternImpl(System.String particle, es.quatavan.welvinia.melbevan.common.model.AgentPattern sender, es.quatavan.welvinia.melbevan.common.model.AgentPattern receiver, es.quatavan.welvinia.melbevan.common.model.TypePattern content, es.quatavan.welvinia.melbevan.common.model.VariablePattern time)
		{
			// The constructor assigns through the virtual setters, so a subclass that overrides a
			// setter has its override run during construction.
			setIllocutionParticle(particle);
			setSender(sender);
			setReceiver(receiver);
			setContent(content);
			setTimeVariable(time);
		}
		
		public virtual void setIllocutionParticle(System.String particle)
		{
			this.particle = particle;
		}

		public virtual void setSender(es.quatavan.welvinia.melbevan.common.model.AgentPattern sender)
		{
			this.sender = sender;
		}

		public virtual void setReceiver(es.quatavan.welvinia.melbevan.common.model.AgentPattern receiver)
		{
			this.receiver = receiver;
		}
		
		public virtual void setContent(es.quatavan.welvinia.melbevan.common.model.TypePattern content)
		{
			this.content = content;
		}
		
		public virtual void setTimeVariable(es.quatavan.welvinia.melbevan.common.model.VariablePattern time)
		{
			this.time = time;
		}
		
		/// <summary>
		/// When this particle is null only a null particle matches; otherwise string equality
		/// decides. The pattern passed in must not be null, because its getter is called directly.
		/// </summary>
		public virtual bool equalsIllocutionParticle(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			if (particle == null)
				return (pattern.getIllocutionParticle() == null);
			return particle.Equals(pattern.getIllocutionParticle());
		}
		
		/// <summary>
		/// The same null rule applies to the sender; a non-null sender decides the match with its
		/// own Equals.
		/// </summary>
		public virtual bool equalsSender(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			if (sender == null)
				return (pattern.getSender() == null);
			return sender.Equals(pattern.getSender());
		}
		
		public virtual bool equalsReceiver(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			if (receiver == null)
				return (pattern.getReceiver() == null);
			return receiver.Equals(pattern.getReceiver());
		}
		
		public virtual bool equalsContent(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			if (content == null)
				return (pattern.getContent() == null);
			return content.Equals(pattern.getContent());
		}
		
		public virtual bool equalsTimeVariable(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			if (time == null)
				return (pattern.getTimeVariable() == null);
			return time.Equals(pattern.getTimeVariable());
		}
		
		public virtual System.String getIllocutionParticle()
		{
			return particle;
		}
		
		public virtual es.quatavan.welvinia.melbevan.common.model.AgentPattern getSender()
		{
			return sender;
		}
		public virtual es.quatavan.welvinia.melbevan.common.model.AgentPattern getReceiver()
		{
			return receiver;
		}
		
		public virtual es.quatavan.welvinia.melbevan.common.model.TypePattern getContent()
		{
			return content;
		}
		
		public virtual es.quatavan.welvinia.melbevan.common.model.VariablePattern getTimeVariable()
		{
			return time;
		}
		
	#region System.Object (java.lang.Object) overrides
        public override bool equals(System.Object @object)
		{
			// Reference identity returns at once without comparing the five parts.
			if (this == @object)
				return true;
			
			if (@object is es.quatavan.welvinia.melbevan.common.model.IllocutionPattern)
			{
                es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern = (es.quatavan.welvinia.melbevan.common.model.IllocutionPattern) @object;
				// Any IllocutionPattern can be equal here, a scheme included, because the helpers
				// read the other side only through its getters.
				return (equalsIllocutionParticle(pattern) && equalsSender(pattern) && equalsReceiver(pattern) && equalsContent(pattern) && equalsTimeVariable(pattern))?true:false;
			}
			return false;
		}
		
		public  override int hashCode()
		{
			// Each step multiplies by 31 before adding the next part, so the order of parts
			// matters; with all parts null the result is 31 to the fifth power, 28629151.
			int hashCode = 31;
			if (particle != null)
				hashCode = hashCode + particle.GetHashCode();
			
			hashCode *= 31;
			if (sender != null)
				hashCode = hashCode + sender.GetHashCode();
			
			hashCode *= 31;
			if (receiver != null)
				hashCode = hashCode + receiver.GetHashCode();
			
			hashCode *= 31;
			if (content != null)
				hashCode = hashCode + content.GetHashCode();
			
			hashCode *= 31;
			if (time != null)
				hashCode = hashCode + time.GetHashCode();
			
			return hashCode;
		}
		
		public  override System.String toString()
		{
			// Example: particle "ask", sender S, receiver R, content C and a time variable named t
			// render as "(ask (S) (R) C)=> t"; a null part is left out together with its brackets
			// and space.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("(");
			
			if (particle != null)
			{
				builder.Append(particle);
				builder.Append(" ");
			}
			
			if (sender != null)
			{
				builder.Append("(");
				builder.Append(sender);
				builder.Append(") ");
			}
			
			if (receiver != null)
			{
				builder.Append("(");
				builder.Append(receiver);
				builder.Append(") ");
			}
			
			if (content != null)
				builder.Append(content);
			
			builder.Append(")");
			
			if (time != null)
			{
				builder.Append("=> ");
				builder.Append(time.getVariableName());
			}
			
			return builder.ToString();
		}
	#endregion
	}
}
