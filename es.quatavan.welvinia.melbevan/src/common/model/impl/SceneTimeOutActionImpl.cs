/*
 * Arc action triggered by a time-out. It adds a time-out expression string to the name,
 * constraints and actions from SceneArcActionImpl. equals and hashCode call the base versions and
 * then include the expression, compared and hashed as a string; a null expression matches only
 * another null one. The type check stops message actions with the same name and lists from
 * comparing equal. toString shows the constraints, the expression in brackets, and the actions.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneTimeOutAction"})]
	public class SceneTimeOutActionImpl : SceneArcActionImpl, SceneTimeOutAction, SceneArcAction, SceneTypeComponent, Named, Comparable
	{
		protected internal string timeOutExpression;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 66, 137, 135 })]
		public SceneTimeOutActionImpl(string name, string expression)
			: base(name)
		{
			// Stored as given, without parsing. It is null when the object is built through the
			// shorter constructors.
			timeOutExpression = expression;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 53, 136 })]
		public SceneTimeOutActionImpl(string name)
			: this(name, null)
		{
		}

		public virtual string getTimeOutExpression()
		{
			return timeOutExpression;
		}

		public virtual void setTimeOutExpression(string expression)
		{
			timeOutExpression = expression;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			117, 132, 130, 177, 103, 234, 69
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// The base check covers name, constraints and actions before the expression is
			// compared.
			if (obj is SceneTimeOutAction && base.equals(obj))
			{
				SceneTimeOutAction other = (SceneTimeOutAction)obj;
				return this.equalsTimeOutExpression(other);
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 104, 135, 101, 104, 174
		})]
		public override int hashCode()
		{
			// Base hash times 31, plus the string hash of the expression, or plus 0 when it is
			// null.
			int hash = base.hashCode();
			hash *= 31;
			if (timeOutExpression != null)
			{
				hash += String.instancehelper_hashCode(timeOutExpression);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 120, 102, 108, 109, 108, 109, 108,
			109, 108, 141
		})]
		public override string toString()
		{
			// Output looks like "SceneTimeOutAction[name] <=>constraints && [expression] =>
			// actions"; a null expression appears as null.
			StringBuffer buffer = new StringBuffer();
			buffer.append("\n SceneTimeOutAction[");
			buffer.append(name);
			buffer.append("] <=>");
			buffer.append(this.constraints);
			buffer.append(" && [");
			buffer.append(timeOutExpression);
			buffer.append("] => ");
			buffer.append(this.actions);
			return buffer.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 83, 136, 173
		})]
		protected internal virtual bool equalsTimeOutExpression(SceneTimeOutAction action)
		{
			// The comparison is exact and case-sensitive, so "5s" and "5 s" differ.
			if (timeOutExpression == null)
			{
				return ((action.getTimeOutExpression() == null) ? 1 : 0) != 0;
			}
			return String.instancehelper_equals(timeOutExpression, action.getTimeOutExpression());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 42, 136 })]
		public SceneTimeOutActionImpl()
			: this(null, null)
		{
		}

		// Forwards .NET comparisons to compareTo.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return this.compareTo(obj);
		}
	}
}
