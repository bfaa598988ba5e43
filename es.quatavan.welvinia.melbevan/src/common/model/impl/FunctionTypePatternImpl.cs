/*
 * Holds a function name and a synchronized list of argument patterns, and gives the pair value
 * equality. equals and hashCode both use the name and the argument list, so two patterns with the
 * same name and equal argument lists compare equal and hash alike. toString renders them as
 * name(arguments).
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class FunctionTypePatternImpl : java.lang.Object, es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern
	{
		/// <summary> Function name.</summary>
		protected internal System.String name;
		
		/// <summary> Function arguments.</summary>
		protected internal java.util.List arguments;
		
		public FunctionTypePatternImpl(System.String name)
		{
			setFunctionName(name);
			// The list is created empty and is filled by callers through getArgumentPatterns.
			arguments = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		public virtual void setFunctionName(System.String name)
		{
			this.name = name;
		}
		
		public FunctionTypePatternImpl():this(null)
		{
		}
		
		public virtual System.String getFunctionName()
		{
			return name;
		}
		
		public virtual java.util.List getArgumentPatterns()
		{
			return arguments;
		}

	#region Object (java.lang.Object) overrides
		public  override bool equals(System.Object @object)
		{
			if (@object is es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern)
			{
                es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern functionType = (es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern) @object;
				
				// Names match when both are null or when they are equal strings; a null name never
				// matches a non-null one.
				System.String fName = functionType.getFunctionName();
				
					//check name equal!...watch out for nulls
				if (((name == null) && (fName != null)) || ((name != null) && (!name.Equals(fName))))
					return false;
				
				//... and the arguments equal too!!!
				java.util.List fArguments = functionType.getArgumentPatterns();
				return (arguments.Equals(fArguments))?true:false;
			}
			return false;
		}
		
		public override int hashCode()
		{
			// The hash starts at 31, adds the name hash, multiplies by 31 and then adds the list
			// hash; a null field contributes zero, so a null name and a null list give 31 * 31 =
			// 961.
			int hash = 31;
			if (name != null)
				hash += name.GetHashCode();
			
			hash *= 31;
			if (arguments != null)
				hash += arguments.GetHashCode();

			return hash;
		}
		
		public override string toString()
		{
			return (name + "(" + arguments + ")");
		}
	#endregion
	}
}
