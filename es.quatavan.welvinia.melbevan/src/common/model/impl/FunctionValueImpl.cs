/*
 * Represents a concrete function value as a name plus an argument list that the caller supplies;
 * the list reference is stored as given, so it may be null and later changes made through that
 * reference show here.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class FunctionValueImpl : DefaultNamed, es.quatavan.welvinia.melbevan.common.model.FunctionValue
	{
		/// <summary>Function value arguments.</summary>
		protected internal java.util.List arguments;

		public FunctionValueImpl(System.String name):this(name, null)
		{
		}
		public FunctionValueImpl(System.String name, java.util.List arguments):base(name)
		{
			setArguments(arguments);
		}

		public virtual void setArguments(java.util.List arguments)
		{
			this.arguments = arguments;
		}
		
		public FunctionValueImpl():this(null, null)
		{
		}
		
		public virtual java.util.List getArguments()
		{
			return arguments;
		}
	
		#region System.IComparable Members
		/// <summary>
		/// Explicit interface implementation that forwards IComparable.CompareTo to the inherited
		/// compareTo.
		/// </summary>
		int System.IComparable.CompareTo(object a)
		{
			return compareTo(a);
		}
		#endregion
	}
}
