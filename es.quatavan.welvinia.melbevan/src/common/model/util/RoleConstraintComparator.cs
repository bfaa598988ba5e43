/*
 * Orders RoleConstraint objects: null comes first, then constraints are ordered by role, then by
 * minimum agent count, then by maximum agent count. The role step lives in compareRolesOf, which
 * applies the same null-first rule to the roles and otherwise defers to Role.compareTo. The
 * untyped compare casts its arguments and calls the typed one, so any other element type throws
 * InvalidCastException.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.util
{
	[Implements(new String[]
	{
		"java.util.Comparator"
	})]
	public class RoleConstraintComparator : java.lang.Object, java.util.Comparator
	{
		
		[LineNumberTable(new byte[] { 99, 208, 130, 131, 134, 131, 198, 105, 131, 194, 142, 131, 194 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int compare(RoleConstraint constraint1, RoleConstraint constraint2)
		{
			int result;
			// The same reference, including two nulls, or constraints that are equal compare as 0
			// before any field is read.
			if (constraint1 == constraint2 || (constraint1 != null && java.lang.Object.instancehelper_equals(constraint1, constraint2)))
			{
				result = 0;
			}
			else if (constraint1 == null)
			{
				// A null constraint sorts before every non-null one.
				result = -2147483648;
			}
			else if (constraint2 == null)
			{
				result = 2147483647;
			}
			else
			{
				int roleOrder = this.compareRolesOf(constraint1, constraint2);
				if (roleOrder != 0)
				{
					result = roleOrder;
				}
				else
				{
					// The next key, used only when the roles tie; with equal roles and minimums of
					// 2 and 3 the result is -1, so the first constraint sorts earlier.
					roleOrder = constraint1.getMinimumAgents() - constraint2.getMinimumAgents();
					if (roleOrder != 0)
					{
						result = roleOrder;
					}
					else
					{
						// The last key, used when both roles and minimums tie.
						result = constraint1.getMaximumAgents() - constraint2.getMaximumAgents();
					}
				}
			}
			return result;
		}
		
		[LineNumberTable(new byte[] { 160, 91, 103, 103, 208, 130, 131, 134, 131, 198 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual int compareRolesOf(RoleConstraint constraint1, RoleConstraint constraint2)
		{
			Role role = constraint1.getRole();
			Role role2 = constraint2.getRole();
			int result;
			// Roles are compared with the same rules as constraints: equal or identical roles give
			// 0, and a null role sorts first.
			if (role == role2 || (role != null && java.lang.Object.instancehelper_equals(role, role2)))
			{
				result = 0;
			}
			else if (role == null)
			{
				result = -2147483648;
			}
			else if (role2 == null)
			{
				result = 2147483647;
			}
			else
			{
				result = role.compareTo(role2);
			}
			return result;
		}
		
		[LineNumberTable(new byte[] { 36, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		public RoleConstraintComparator()
		{
		}
		
		[LineNumberTable(new byte[] { 106 })]
		public override bool equals(Object @object)
		{
			// Any two instances count as equal, since every one applies the same ordering.
			return @object is RoleConstraintComparator;
		}
		
		[LineNumberTable(new byte[] { 127 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int compare(Object object1, Object object2)
		{
			return this.compare((RoleConstraint)object1, (RoleConstraint)object2);
		}
	}
}
