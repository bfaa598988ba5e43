using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// Says a message in the scene: its illocution pattern gives particle, receiver and
	/// content, and the bindings give the values of the content's variables, evaluated in the
	/// scene when the message is said.
	/// </summary>
	public class SayMessageAction : ReactiveAction, ReactiveMessagePattern
	{
		protected internal IllocutionPattern pattern;

		protected internal List bindings;

		public SayMessageAction(IllocutionPattern pattern, List bindings)
		{
			this.pattern = pattern;
			this.bindings = bindings;
		}

		public virtual IllocutionPattern getIllocutionPattern()
		{
			return pattern;
		}

		public virtual void setIllocutionPattern(IllocutionPattern pattern)
		{
			this.pattern = pattern;
		}

		public virtual List getBindings()
		{
			return bindings;
		}

		public virtual void setBindings(List bindings)
		{
			this.bindings = bindings;
		}

		/// <summary>
		/// The message to say from the scene: the sender is the scene's agent. Throws
		/// IllegalStateException when there is no pattern.
		/// </summary>
		public virtual SceneMessage getSceneMessage(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveScenePerf scene)
		{
			if (pattern == null)
			{
				throw new java.lang.IllegalStateException("The say message action has no message pattern.");
			}
			AgentAttribute receiver = null;
			AgentPattern receiverPattern = pattern.getReceiver();
			if (receiverPattern != null)
			{
				receiver = new AgentAttribute((string)valueOf(receiverPattern.getAgentName(), scene), (string)valueOf(receiverPattern.getAgentRole(), scene));
			}
			AgentAttribute sender = scene.getStatus() == null ? null : scene.getStatus().getAgent();
			return new SceneMessage(pattern.getIllocutionParticle(), sender, receiver, valueOf(pattern.getContent(), scene));
		}

		/// <summary>
		/// The value of a pattern: an instance is itself, a variable is the value of its binding
		/// expression (or of the variable when it has no binding), anything else is kept as the
		/// pattern.
		/// </summary>
		protected internal virtual object valueOf(TypePattern typePattern, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveScenePerf scene)
		{
			if (typePattern == null)
			{
				return null;
			}
			if (typePattern is InstancePattern)
			{
				return ((InstancePattern)typePattern).getInstance();
			}
			if (typePattern is VariablePattern)
			{
				string name = ((VariablePattern)typePattern).getVariableName();
				if (bindings != null)
				{
					for (int i = 0; i < bindings.size(); i++)
					{
						Binding binding = (Binding)bindings.get(i);
						if (binding != null && name != null && name.Equals(binding.getVarName()))
						{
							return scene.evaluateExpression(binding.getExpression());
						}
					}
				}
				return scene.evaluateExpression(name);
			}
			return typePattern;
		}

		public override string toString()
		{
			return "(SayMessageAction " + pattern + ")";
		}
	}
}
