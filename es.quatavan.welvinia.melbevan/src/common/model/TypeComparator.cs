/*
 * Orders model types by name: a Named type uses getName, with null read as empty, and any other
 * type uses its class name after the last dot. Names are compared ordinally, so the order is
 * case-sensitive; "Zeta" sorts before "alpha" because 'Z' is 90 and 'a' is 97.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.model
{

	[Implements(new string[] { "java.util.Comparator" })]
	[Signature("Ljava/lang/Object;Ljava/util/Comparator<Les/quatavan/welvinia/melbevan/common/model/Type;>;")]
	public class TypeComparator : java.lang.Object, Comparator
	{


		[LineNumberTable(new byte[] { 32, 132, 194, 102, 136, 108, 131, 168, 131, 108, 177, 102, 136, 108, 131, 168, 131, 108, 177 })]
		public virtual int compare(Type type1, Type type2)
		{
			int result;
			// The same reference, including two nulls, is equal at once; otherwise a null type
			// counts as the empty name and sorts before any non-empty name.
			if (type1 == type2)
			{
				result = 0;
			}
			else
			{
				string name1 = "";
				if (type1 is Named)
				{
					name1 = ((Named) (object) type1).getName();
					if (name1 == null)
					{
						name1 = "";
					}
				}
				else if (type1 != null)
				{
					name1 = ikvm.runtime.Util.getClassFromObject(type1).getName();
					// With no dot, LastIndexOf gives -1 and the whole name is kept;
					// "a.b.IntegerType" becomes "IntegerType".
					name1 = name1.Substring(name1.LastIndexOf('.') + 1);
				}
				string name2 = "";
				if (type2 is Named)
				{
					name2 = ((Named) (object) type2).getName();
					if (name2 == null)
					{
						name2 = "";
					}
				}
				else if (type2 != null)
				{
					name2 = ikvm.runtime.Util.getClassFromObject(type2).getName();
					name2 = name2.Substring(name2.LastIndexOf('.') + 1);
				}
				result = string.CompareOrdinal(name1, name2);
			}
			return result;
		}

		// Object overload required by Comparator; an argument that is not a type fails the cast
		// with an exception.
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual int compare(object x0, object x1)
		{
			return compare((Type)x0, (Type)x1);
		}
	}
}
