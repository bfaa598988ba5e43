/*
 * Holds a constraint that a role be filled by between a minimum and a maximum number of agents.
 * Constraints are compared by value over the role and both bounds. equals checks the role through
 * equalsRole, which treats two null roles as equal, and hashCode folds the same three values so
 * that equal constraints hash alike. The bounds are stored as given: nothing here checks that
 * minimum is at most maximum, or that either is non-negative.
 */
using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.RoleConstraint" })]
	public  class RoleConstraintImpl : global::java.lang.Object, es.quatavan.welvinia.melbevan.common.model.RoleConstraint, es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent
	{
		// The role being bounded; it may be null, and equalsRole, hashCode and toString each
		// handle that case.
		protected internal es.quatavan.welvinia.melbevan.common.model.Role role;

		// Lower bound on agents; it is -1 when the constraint is built by the no-argument
		// constructor, and the same holds for maximum.
		protected internal int minimum;

		protected internal int maximum;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 71, 136, 103, 103, 135 })]
		public RoleConstraintImpl(es.quatavan.welvinia.melbevan.common.model.Role role, int minimum, int maximum)
			: base()
		{
			this.role = role;
			this.minimum = minimum;
			this.maximum = maximum;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 150, 136, 173 })]
		protected internal virtual bool equalsRole(es.quatavan.welvinia.melbevan.common.model.RoleConstraint roleConstraint)
		{
			if (role == null)
			{
				return (roleConstraint.getRole() != null ? 0 : 1) != 0;
			}
			return global::java.lang.Object.instancehelper_equals(role, roleConstraint.getRole());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 56, 137 })]
		public RoleConstraintImpl()
			: this(null, -1, -1)
		{
		}
		public virtual es.quatavan.welvinia.melbevan.common.model.Role getRole()
		{
			return this.role;
		}

		public virtual void setRole(es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			this.role = role;
		}

		public virtual int getMinimumAgents()
		{
			return this.minimum;
		}

		public virtual void setMinimumAgents(int minimum)
		{
			this.minimum = minimum;
		}

		public virtual int getMaximumAgents()
		{
			return this.maximum;
		}

		public virtual void setMaximumAgents(int maximum)
		{
			this.maximum = maximum;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 121, 132, 130, 136, 103, 255, 11, 70 })]
        public override bool equals(object @object)
		{
			if (object.ReferenceEquals(this,@object))
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.RoleConstraint)
			{
				es.quatavan.welvinia.melbevan.common.model.RoleConstraint roleConstraint = (es.quatavan.welvinia.melbevan.common.model.RoleConstraint)@object;
				return (this.equalsRole(roleConstraint) && this.minimum == roleConstraint.getMinimumAgents() && this.maximum == roleConstraint.getMaximumAgents() ? 1 : 0) != 0;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 171, 99, 104, 174, 101, 152, 101, 152 })]
		public override int hashCode()
		{
			int hash = 31;
			if (this.role != null)
			{
				hash += global::java.lang.Object.instancehelper_hashCode(this.role);
			}
			hash *= 31;
			hash += new global::java.lang.Integer(this.minimum).hashCode();
			hash *= 31;
			hash += new global::java.lang.Integer(this.maximum).hashCode();
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 191, 102, 108, 109, 108, 104, 146, 108, 141 })]
		public override string toString()
		{
			java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			stringBuffer.append("\n RoleConstraint: ");
			stringBuffer.append(this.minimum);
			stringBuffer.append(" <= ");
			if (this.role != null)
			{
				stringBuffer.append(this.role.getName());
			}
			stringBuffer.append(" <= ");
			stringBuffer.append(this.maximum);
			return stringBuffer.toString();
		}



	}
}
