/*
 * Describes a function type by a name, an ordered list of argument descriptors and an optional
 * return type, and decides whether a function instance fits that description. isValidValue walks
 * the descriptors in order against the instance's argument array. It consumes one value for each
 * required descriptor and at most one for each optional descriptor, and succeeds only if every
 * supplied value was consumed. equals combines the inherited named-type comparison with equality
 * of the argument lists and equalsReturnType. The argument list is shared with callers through
 * getArguments and is locked while a value is validated.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class FunctionTypeImpl : AbstractNamedTypeImpl, es.quatavan.welvinia.melbevan.common.model.FunctionType
	{
		
			/// <summary>Function return type.</summary>
			protected internal es.quatavan.welvinia.melbevan.common.model.Type returnType;

			/// <summary>Function type arguments.</summary>
			protected internal java.util.List arguments;
			
			/// <summary>Text description of this concept.</summary>
			protected internal string textDescription;


			public FunctionTypeImpl(string name):base(name)
			{
				returnType = null;
				// The list is wrapped as a synchronized list so that isValidValue can lock on it
				// while iterating; callers add descriptors to this same list through getArguments.
				arguments = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			}

			/// <summary>
			/// Return types match when both are the same reference, when both are named types
			/// comparing to zero, or when Equals holds; a null functionType counts as having no
			/// return type, so it matches only when this return type is null too.
			/// </summary>
			public virtual bool equalsReturnType(es.quatavan.welvinia.melbevan.common.model.FunctionType functionType)
			{
				if (functionType == null)
					return returnType == null?true:false;
				
				es.quatavan.welvinia.melbevan.common.model.Type type = functionType.getReturnType();
				if (returnType == type)
					return true;
				
				// Named types are compared by CompareTo rather than by reference, so two distinct
				// objects that order equally count as the same return type.
				if ((returnType is es.quatavan.welvinia.melbevan.common.model.NamedType) && (type is es.quatavan.welvinia.melbevan.common.model.NamedType) && ((es.quatavan.welvinia.melbevan.common.model.NamedType) returnType).CompareTo((es.quatavan.welvinia.melbevan.common.model.NamedType) type) == 0)
					return true;
				
				if (returnType != null && returnType.Equals(type))
					return true;
				
				return false;
			}
			
			public FunctionTypeImpl():this(null)
			{
			}
			
			public virtual es.quatavan.welvinia.melbevan.common.model.Type getReturnType()
			{
				return returnType;
			}
			
			public virtual void  setReturnType(es.quatavan.welvinia.melbevan.common.model.Type type)
			{
				returnType = type;
			}
			
			public virtual java.util.List getArguments()
			{
				return arguments;
			}

			public override object valueOf(string @string)
			{
				String message = "This method isn't implemented yet.";
				throw new java.lang.IllegalStateException(message);
			}
			
			public override bool isValidValue(System.Object value)
			{
				//check if they are FunctionInstance first....
				if (value is es.quatavan.welvinia.melbevan.common.model.FunctionInstance)
				{
                    es.quatavan.welvinia.melbevan.common.model.FunctionInstance functionInstance = (es.quatavan.welvinia.melbevan.common.model.FunctionInstance)value;

					//check name equal!...watch out for nulls
					if (((name == null) && (functionInstance.getName() != null)) || ((name != null) && (!name.Equals(functionInstance.getName()))))
						return false;

                    // A null argument array is treated as empty, so a function whose descriptors
                    // are all optional accepts an instance with no arguments.
                    object[] faArgs = functionInstance.getArguments();
					if (faArgs == null)
						faArgs = new object[0];
				

					//now iteratively check if it is a valid scheme instance...
					int position = 0;
					// Holding the list's lock keeps the size read and the indexed gets consistent
					// with each other for the whole scan.
					lock (arguments)
					{
						int n = arguments.size();
						for (int i = 0; i < n; i++)
						{
							es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument argument = (es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument) arguments.get(i);
							// For a required descriptor the next unconsumed value must exist and
							// be valid for it, otherwise the whole instance is rejected.
							if (argument.isRequired())
							{
								if (faArgs.Length > position)
								{
									if (argument.isValidValue(faArgs[position]))
										position++;
									else
										return false;
								}
								else
									return false;
							}
							else
							{
								// For an optional descriptor a null or valid next value is
								// consumed, otherwise the descriptor is skipped and the same value
								// is tried against the next one. Example: descriptors required A,
								// optional B, required C with values [1, 2], where B rejects 2: 1
								// matches A, B is skipped, 2 matches C, and position 2 equals
								// length 2, so the instance is valid.
								if (faArgs.Length > position)
								{
									if (faArgs[position] == null || argument.isValidValue(faArgs[position]))
										position++;
								}
							}
						}
					}

					//every given argument must have been matched
					return faArgs.Length == position;
				}

				return false;
			}
			
			
			public  override bool equals(System.Object @object)
			{
				// Equality needs the inherited named-type equality first, then equal argument
				// lists and matching return types as decided by equalsReturnType.
				if (@object is es.quatavan.welvinia.melbevan.common.model.FunctionType && base.equals(@object))
				{
                    es.quatavan.welvinia.melbevan.common.model.FunctionType functionType = (es.quatavan.welvinia.melbevan.common.model.FunctionType) @object;
					return (arguments.Equals(functionType.getArguments()) && equalsReturnType(functionType))?true:false;
				}
				return false;
			}

			public override string toString()
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append(name);
				// Renders the name followed directly by the list's text form, then " --> " and the
				// return type only when one is set.
				builder.Append(arguments.ToString());
				
				if (returnType != null)
				{
					builder.Append(" --> ");
					builder.Append(returnType);
				}
				
					return builder.ToString();
				}


		public virtual string getTextDescription()
		{
			return textDescription;
		}
		
		public virtual void  setTextDescription(string textDescription)
		{
			this.textDescription = textDescription;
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
