/*
 * Models a movement action that adds a target conversation to the synchronized movement action,
 * and gives that extra field value semantics. Each constructor passes the agent or agent name and
 * the source to the base constructor, then stores the target; the no-argument form stores null.
 * equals and hashCode build on the base versions. Two actions therefore match only when their base
 * parts match and their targets match, and a null target matches only another null target.
 */
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;


	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.MoveToTransitionAction" })]
	public class MoveToTransitionActionImpl : SynchronizedMovementActionImpl, MoveToTransitionAction
	{
			public MoveToTransitionActionImpl(AgentAttribute agent, ConversationAttribute source, ConversationAttribute target) : base(agent, source)
			{
				setTarget(target);
			}

			public MoveToTransitionActionImpl() : base()
			{
				setTarget(null);
			}

			// Parameterized operations: 
			public virtual void setTarget(ConversationAttribute target)
			{
				this.target = target;
			}

			// Utility operations: 
			protected internal virtual bool equalsTarget(MoveToTransitionAction action)
			{
				if (target == null)
				{
					return action.getTarget() == null;
				}
				return target.equals(action.getTarget());
			}

			public MoveToTransitionActionImpl(string agentName, ConversationAttribute source, ConversationAttribute target) : base(agentName, source)
			{
				setTarget(target);
			}

			// Accessor operations: 
			public virtual ConversationAttribute getTarget()
			{
				return target;
			}

			[LineNumberTable(new byte[] { 116, 132, 130, 177, 103, 202 })]
			public override bool equals(object @object)
			{
				if (this == @object)
				{
					return true;
				}
				// The type test also rejects null. The base comparison runs first, so the
				// inherited fields must match before the target is looked at.
				if (@object is MoveToTransitionAction && base.equals(@object))
				{
					MoveToTransitionAction value = (MoveToTransitionAction) @object;
					return equalsTarget(value);
				}
				return false;
			}

			[LineNumberTable(new byte[] { 160, 101, 135, 101, 136, 174 })]
			public override int hashCode()
			{
				int identity = base.hashCode();
				// Folds the target into the base hash, and a null target adds nothing. For
				// example, a base hash of 7 with no target gives 7*31 = 217, and a target hashing
				// to 5 gives 222.
				identity *= 31;
				if (target != null)
				{
					identity += target.hashCode();
				}
				return identity;
			}

			[LineNumberTable(new byte[] { 160, 118, 102, 108, 141, 108, 141, 108, 141, 140 })]
			public override string toString()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.append("MoveToTransitionAction:\n\t AgentName:");
				stringBuffer.append(name);
				stringBuffer.append("\n\t source:");
				stringBuffer.append(source);
				stringBuffer.append("\n\t target ");
				stringBuffer.append(target);
				stringBuffer.append("\n");
				return stringBuffer.toString();
			}

			// Explicit IComparable implementation, so .NET comparers can order these actions; it
			// forwards to compareTo.
			int System.IComparable.CompareTo(object obj)
			{
				return compareTo(obj);
			}

			protected internal ConversationAttribute target;
	}
}
