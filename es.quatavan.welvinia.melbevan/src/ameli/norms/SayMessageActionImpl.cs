/*
 * Models a scene action in which an agent says a message, adding the message and a target state to
 * the scene agent action. The constructors pass the agent or agent name, the scene and the state
 * to the base constructor, then store the two extra fields; the no-argument form sets both to
 * null. equals and hashCode build on the base versions. Two actions therefore match only when the
 * base part, the message and the target state all match, and null matches only null.
 */
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;


	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SayMessageAction" })]
	public class SayMessageActionImpl : SceneAgentActionImpl, SayMessageAction
	{
			public SayMessageActionImpl(AgentAttribute agent, ConversationAttribute scene, string state, SceneMessage message, string targetState) : base(agent, scene, state)
			{
				setMessage(message);
				setTargetState(targetState);
			}

			public SayMessageActionImpl() : base()
			{
				setMessage(null);
				setTargetState(null);
			}

			// Parameterized operations: 
			public virtual void setMessage(SceneMessage message)
			{
				this.message = message;
			}

			public virtual void setTargetState(string state)
			{
				targetState = state;
			}

			// Utility operations: 
			protected internal virtual bool equalsMessage(SayMessageAction action)
			{
				if (message == null)
				{
					return action.getMessage() == null;
				}
				return message.equals(action.getMessage());
			}

			protected internal virtual bool equalsTargetState(SayMessageAction action)
			{
				if (targetState == null)
				{
					return action.getTargetState() == null;
				}
				// Target states are compared as ordinary case-sensitive strings.
				return targetState.Equals(action.getTargetState());
			}

			public SayMessageActionImpl(string agentName, ConversationAttribute scene, string state, SceneMessage message, string targetState) : base(agentName, scene, state)
			{
				setMessage(message);
				setTargetState(targetState);
			}

			// Accessor operations: 
			public virtual SceneMessage getMessage()
			{
				return message;
			}

			public virtual string getTargetState()
			{
				return targetState;
			}

			[LineNumberTable(new byte[] { 160, 98, 132, 130, 177, 103, 247, 69 })]
			public override bool equals(object @object)
			{
				if (this == @object)
				{
					return true;
				}
				// The type test rejects null before the base and field comparisons run.
				if (@object is SayMessageAction && base.equals(@object))
				{
					SayMessageAction value = (SayMessageAction) @object;
					return equalsMessage(value) && equalsTargetState(value);
				}
				return false;
			}

			[LineNumberTable(new byte[] { 160, 172, 135, 101, 136, 174, 101, 136, 174 })]
			public override int hashCode()
			{
				// Adds each field after multiplying by 31, and a null field adds nothing. For
				// example, a base hash of 2 with both fields null gives 2*31*31 = 1922. A message
				// hashing to 4 makes it (62+4)*31 = 2046.
				int identity = base.hashCode();
				identity *= 31;
				if (message != null)
				{
					identity += message.hashCode();
				}
				identity *= 31;
				if (targetState != null)
				{
					// Uses Java's string hash formula, so this part matches what a Java String
					// with the same characters would give.
					identity += java.lang.String.instancehelper_hashCode(targetState);
				}
				return identity;
			}

			[LineNumberTable(new byte[] { 160, 196, 102, 108, 141, 108, 141, 108, 141, 108, 141, 108, 141, 140 })]
			public override string toString()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.append("SayMessageAction:\n\t AgentName:");
				stringBuffer.append(name);
				stringBuffer.append("\n\t scene:");
				stringBuffer.append(scene);
				stringBuffer.append("\n\t state:");
				stringBuffer.append(state);
				stringBuffer.append("\n\t message:");
				stringBuffer.append(message);
				stringBuffer.append("\n\t targetState:");
				stringBuffer.append(targetState);
				stringBuffer.append("\n");
				return stringBuffer.toString();
			}

			// Explicit IComparable implementation, so .NET comparers can order these actions; it
			// forwards to compareTo.
			int System.IComparable.CompareTo(object obj)
			{
				return compareTo(obj);
			}

			protected internal SceneMessage message;
			protected internal string targetState;
	}
}
