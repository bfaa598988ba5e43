/*
 * Models an operation as a named, described element that holds two ordered lists, its arguments
 * and its actions, which the constructors create empty and callers fill through the getters.
 * Equality and the hash code extend the base ones with both lists.
 */
using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named, described operation of a type: its arguments and the actions it runs.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Operation"})]
	public class OperationImpl : DefaultNamedAndDescribable, es.quatavan.welvinia.melbevan.common.model.Operation
	{
		/// <summary>The arguments (OperationArgument) in order; live list.</summary>
		protected internal java.util.List arguments;

		/// <summary>The actions (strings) in order; live list.</summary>
		protected internal java.util.List actions;

		public OperationImpl() : this(null)
		{
		}

		public OperationImpl(String name) : base(name)
		{
			// Both lists are synchronized. The getters return these very lists, so any change made
			// through them changes this operation.
			arguments = NamedLists.create();
			actions = NamedLists.create();
		}

		public virtual java.util.List getArguments()
		{
			return arguments;
		}

		public virtual java.util.List getActions()
		{
			return actions;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.Operation && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.Operation operation = (es.quatavan.welvinia.melbevan.common.model.Operation)@object;
				// The base parts must match first, then both lists must be equal element by
				// element, in order. The same arguments given in another order make the operations
				// unequal.
				return java.lang.Object.instancehelper_equals(arguments, operation.getArguments()) && java.lang.Object.instancehelper_equals(actions, operation.getActions());
			}
			return false;
		}

		public override int hashCode()
		{
			// Folds in the base hash, then the arguments, then the actions, each step multiplied
			// by 31, so the order of the lists affects the result.
			return (base.hashCode() * 31 + java.lang.Object.instancehelper_hashCode(arguments)) * 31 + java.lang.Object.instancehelper_hashCode(actions);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
