/*
 * Holds an input/output action of a scene state: an action type byte, an agent variable, and lists
 * of constraints and actions. It has no name and extends Object directly, so all of its equality
 * is defined here. Two actions are equal when they have the same type byte and equal agent
 * variables (or both null). Their constraint lists and action lists must also be equal element by
 * element, in order. hashCode starts from 31 and folds in the same four values, and toString
 * renders them on one line.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneIOAction"})]
	public class SceneIOActionImpl : Object, SceneIOAction, SceneTypeComponent
	{
		// Raw type code. This class gives its values no meaning; it only stores, compares and
		// prints them.
		protected internal byte actionType;

		protected internal AgentVariable agentVariable;

		protected internal List constraints;

		protected internal List actions;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 108, 164, 136, 103, 103, 113, 145
		})]
		public SceneIOActionImpl(byte actionType, AgentVariable agentVariable)
		{
			this.actionType = actionType;
			this.agentVariable = agentVariable;
			// Both lists start empty and synchronized, and the getters return them live for
			// callers to fill.
			constraints = Collections.synchronizedList(new ArrayList(0));
			actions = Collections.synchronizedList(new ArrayList(0));
		}

		public virtual byte getActionType()
		{
			return actionType;
		}

		public virtual void setActionType(byte actionType)
		{
			this.actionType = actionType;
		}

		public virtual AgentVariable getAgentVariable()
		{
			return agentVariable;
		}

		public virtual void setAgentVariable(AgentVariable agentVariable)
		{
			this.agentVariable = agentVariable;
		}

		public virtual List getConstraints()
		{
			return constraints;
		}

		public virtual List getActions()
		{
			return actions;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 150, 132, 130, 136, 103, 255, 17,
			71
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is SceneIOAction)
			{
				SceneIOAction other = (SceneIOAction)obj;
				// The cheapest test runs first, and the list comparisons run only when type and
				// variable already match.
				return actionType == other.getActionType() && equalsAgentVariable(other) && equalsConstraints(other) && equalsActions(other);
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 246, 99, 153, 101, 104, 174, 101,
			104, 174, 101, 104, 174
		})]
		public override int hashCode()
		{
			// With type t, the result is (((31 + t)*31 + variable)*31 + constraints)*31 + actions,
			// where each null adds 0. The Byte hash of a type is its numeric value.
			int hash = 31;
			hash += new Byte(actionType).hashCode();
			hash *= 31;
			if (agentVariable != null)
			{
				hash += Object.instancehelper_hashCode(agentVariable);
			}
			hash *= 31;
			if (constraints != null)
			{
				// The list hash is order-sensitive, consistent with the ordered list equals used
				// by equalsConstraints.
				hash += Object.instancehelper_hashCode(constraints);
			}
			hash *= 31;
			if (actions != null)
			{
				hash += Object.instancehelper_hashCode(actions);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 180, 136, 173
		})]
		protected internal virtual bool equalsAgentVariable(SceneIOAction sceneIOAction)
		{
			if (agentVariable == null)
			{
				return ((sceneIOAction.getAgentVariable() == null) ? 1 : 0) != 0;
			}
			return Object.instancehelper_equals(agentVariable, sceneIOAction.getAgentVariable());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 202, 152, 194
		})]
		protected internal virtual bool equalsConstraints(SceneIOAction sceneIOAction)
		{
			// The size test is a quick exit. List equals would also reject lists of different
			// size, and after that it compares elements pair by pair, in order.
			if (constraints.size() != sceneIOAction.getConstraints().size())
			{
				return false;
			}
			return Object.instancehelper_equals(constraints, sceneIOAction.getConstraints());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 224, 152, 194
		})]
		protected internal virtual bool equalsActions(SceneIOAction sceneIOAction)
		{
			// Same ordered comparison for actions, so [x, y] and [y, x] are not equal here.
			if (actions.size() != sceneIOAction.getActions().size())
			{
				return false;
			}
			return Object.instancehelper_equals(actions, sceneIOAction.getActions());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 17, 102, 108, 109, 108, 110, 108,
			109, 108, 141
		})]
		public override string toString()
		{
			StringBuffer buffer = new StringBuffer();
			buffer.append("\n SceneIOAction: '");
			buffer.append(this.agentVariable);
			buffer.append("' [");
			// Cast to a signed byte, so a type of 200 prints as -56.
			buffer.append((sbyte)this.actionType);
			buffer.append("] <=> ");
			buffer.append(this.constraints);
			buffer.append(" => ");
			buffer.append(this.actions);
			return buffer.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 78, 136 })]
		public SceneIOActionImpl()
			: this(0, null)
		{
		}
	}
}
