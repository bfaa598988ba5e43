/*
 * Arc action triggered by a message. It adds an illocution pattern to the name, constraints and
 * actions kept in SceneArcActionImpl. equals and hashCode call the base versions first and then
 * add the pattern, so two message actions match only if their names, constraint and action sets,
 * and patterns all match. The type check also stops a time-out action with the same name and lists
 * from comparing equal. toString prints constraints, pattern and actions in a rule-like form.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneMessageAction"})]
	public class SceneMessageActionImpl : SceneArcActionImpl, SceneMessageAction, SceneArcAction, SceneTypeComponent, Named, Comparable
	{
		protected internal IllocutionPattern messagePattern;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 70, 137, 135 })]
		public SceneMessageActionImpl(string name, IllocutionPattern pattern)
			: base(name)
		{
			// Null is allowed, and the two shorter constructors pass null here.
			messagePattern = pattern;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 46, 136 })]
		public SceneMessageActionImpl()
			: this(null, null)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 57, 136 })]
		public SceneMessageActionImpl(string name)
			: this(name, null)
		{
		}

		public virtual IllocutionPattern getMessagePattern()
		{
			return messagePattern;
		}

		public virtual void setMessagePattern(IllocutionPattern pattern)
		{
			messagePattern = pattern;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			120, 132, 130, 209, 103, 234, 69
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// base.equals performs the name, constraint and action checks, and the pattern is
			// compared only after these pass.
			if (obj is SceneMessageAction && base.equals(obj))
			{
				SceneMessageAction other = (SceneMessageAction)obj;
				return this.equalsMessagePattern(other);
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 108, 135, 101, 136, 174
		})]
		public override int hashCode()
		{
			// Base hash of the name and list sizes, times 31, plus the pattern hash, or plus 0
			// when no pattern is set.
			int hash = base.hashCode();
			hash *= 31;
			if (messagePattern != null)
			{
				hash += Object.instancehelper_hashCode(messagePattern);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 86, 136, 205
		})]
		protected internal virtual bool equalsMessagePattern(SceneMessageAction action)
		{
			// Null patterns on both sides are equal; otherwise the pattern's own equals decides.
			if (messagePattern == null)
			{
				return ((action.getMessagePattern() == null) ? 1 : 0) != 0;
			}
			return Object.instancehelper_equals(messagePattern, action.getMessagePattern());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 125, 102, 108, 109, 108, 109, 108,
			109, 108, 141
		})]
		public override string toString()
		{
			// Output looks like "SceneMessageAction[name] <=>constraints && pattern => actions",
			// after a leading newline.
			StringBuffer buffer = new StringBuffer();
			buffer.append("\n SceneMessageAction[");
			buffer.append(name);
			buffer.append("] <=>");
			buffer.append(this.constraints);
			buffer.append(" && ");
			buffer.append(this.messagePattern);
			buffer.append(" => ");
			buffer.append(this.actions);
			return buffer.toString();
		}

		// Keeps .NET ordering consistent with compareTo.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return this.compareTo(obj);
		}
	}
}
