/*
 * Pairs a string bound with an arbitrary value as one MatchResult that can be changed through
 * setters. Equality is by value: equals compares both fields null-safely, and hashCode mixes the
 * same two fields, so equal objects give equal hashes.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchResult" })]
	public class MatchBound : java.lang.Object, MatchResult
	{
		public virtual string getBound()
		{
			return bound;
		}

		public virtual object getValue()
		{
			return value;
		}

		[LineNumberTable(new byte[] { 37, 136, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchBound(string bound, object value)
		{
			this.bound = bound;
			this.value = value;
		}

		public virtual void setBound(string bound)
		{
			this.bound = bound;
		}

		public virtual void setValue(object value)
		{
			this.value = value;
		}

		[LineNumberTable(new byte[] { 89, 132, 130, 139, 103, byte.MaxValue, 12, 71, 
			130, byte.MaxValue, 12, 70, 194, 226, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// A same-reference check returns true at once. Otherwise the argument must be a
			// MatchBound or a subclass, and each field must be null on both sides or equal by its
			// own equals.
			if (this == @object)
			{
				return true;
			}
			if (@object is MatchBound)
			{
				MatchBound matchBound = (MatchBound)@object;
				// The other side is read through getBound and getValue, so a subclass override of
				// those getters takes part in the comparison.
				if (bound == null && matchBound.getBound() != null || bound != null && !java.lang.String.instancehelper_equals(bound, matchBound.getBound()))
				{
					return false;
				}
				if (value == null && matchBound.getValue() != null || value != null && !java.lang.Object.instancehelper_equals(value, matchBound.getValue()))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 70, 99, 104, 174, 101, 104, 174 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Starts at 31, adds the bound's hash, multiplies by 31, then adds the value's hash; a
			// null field adds nothing, so with both fields null the result is 31 * 31 = 961.
			int hash = 31;
			if (bound != null)
			{
				hash += java.lang.String.instancehelper_hashCode(bound);
			}
			hash *= 31;
			if (value != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(value);
			}
			return hash;
		}

		protected internal string bound;

		protected internal object value;
	}
}
