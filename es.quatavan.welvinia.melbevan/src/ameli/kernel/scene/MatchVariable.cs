/*
 * Holds a named variable together with the value matched to it, as a MatchResult with value
 * equality and a readable form. equals and hashCode use the same two fields, and toString renders
 * the pair in parentheses.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchResult" })]
	public class MatchVariable : java.lang.Object, MatchResult
	{
		public virtual string getVariable()
		{
			return variable;
		}

		public virtual object getValue()
		{
			return value;
		}

		[LineNumberTable(new byte[] { 35, 136, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MatchVariable(string variable, object value)
		{
			this.variable = variable;
			this.value = value;
		}

		public virtual void setVariable(string variable)
		{
			this.variable = variable;
		}

		public virtual void setValue(object value)
		{
			this.value = value;
		}

		[LineNumberTable(new byte[] { 87, 132, 130, 139, 103, byte.MaxValue, 12, 71, 
			130, byte.MaxValue, 12, 70, 194, 226, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// True when the argument is the same reference, or is a MatchVariable whose variable
			// and value are each either null on both sides or equal by equals; any other argument,
			// null included, gives false.
			if (this == @object)
			{
				return true;
			}
			if (@object is MatchVariable)
			{
				MatchVariable matchVariable = (MatchVariable)@object;
				if (variable == null && matchVariable.getVariable() != null || variable != null && !java.lang.String.instancehelper_equals(variable, matchVariable.getVariable()))
				{
					return false;
				}
				if (value == null && matchVariable.getValue() != null || value != null && !java.lang.Object.instancehelper_equals(value, matchVariable.getValue()))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 68, 99, 104, 174, 101, 104, 174 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// The hash is (31 + variable hash) * 31 + value hash, with a null field contributing
			// 0. For example, a variable and value that are both null give 961.
			int hash = 31;
			if (variable != null)
			{
				hash += java.lang.String.instancehelper_hashCode(variable);
			}
			hash *= 31;
			if (value != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(value);
			}
			return hash;
		}

		[LineNumberTable(200), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The Java StringBuilder writes "null" for a null field, so variable x bound to 5
			// prints "(x = 5)" and an empty pair prints "(null = null)".
			return new java.lang.StringBuilder().append("(").append(variable).append(" = ").append(value).append(")").toString();
		}

		protected internal string variable;

		protected internal object value;
	}
}
