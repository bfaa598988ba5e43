/*
 * Represents a typed, directed relation from a source role to a target role, with a name and a
 * description held by its base class. The type is a plain int, stored without any check. equals
 * and hashCode use the type and both roles; equalsSource and equalsTarget handle null roles, and
 * equals also requires the base class's equality. The constructors set fields through the public
 * setters, so a subclass that overrides a setter also sees these calls.
 */
using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.RoleRelation" })]
	public  class RoleRelationImpl : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamedAndDescribable, es.quatavan.welvinia.melbevan.common.model.RoleRelation
	{
		// The kind of relation as an integer; the no-argument constructor sets it to 1.
		protected internal int type;

		protected internal es.quatavan.welvinia.melbevan.common.model.Role source;

		protected internal es.quatavan.welvinia.melbevan.common.model.Role target;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 55, 137 })]
		public RoleRelationImpl()
			: this(null, 1, null)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 82, 104, 103, 103, 135 })]
		public RoleRelationImpl(es.quatavan.welvinia.melbevan.common.model.Role source, int type, es.quatavan.welvinia.melbevan.common.model.Role target)
			: base()
		{
			this.setSource(source);
			this.setRelationType(type);
			this.setTarget(target);
		}
		public virtual void setSource(es.quatavan.welvinia.melbevan.common.model.Role source)
		{
			this.source = source;
		}

		public virtual void setRelationType(int type)
		{
			this.type = type;
		}

		public virtual void setTarget(es.quatavan.welvinia.melbevan.common.model.Role target)
		{
			this.target = target;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 103, 136, 173 })]
		protected internal virtual bool equalsSource(es.quatavan.welvinia.melbevan.common.model.RoleRelation roleRelation)
		{
			if (this.source == null)
			{
				return (roleRelation.getSource() != null ? 0 : 1) != 0;
			}
			return global::java.lang.Object.instancehelper_equals(this.source, roleRelation.getSource());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 122, 136, 173 })]
		protected internal virtual bool equalsTarget(es.quatavan.welvinia.melbevan.common.model.RoleRelation roleRelation)
		{
			if (this.target == null)
			{
				return (roleRelation.getTarget() != null ? 0 : 1) != 0;
			}
			return global::java.lang.Object.instancehelper_equals(this.target, roleRelation.getTarget());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 66, 105, 108, 108, 140 })]
		public RoleRelationImpl(string name)
			: base(name)
		{
			this.setSource(this.source);
			this.setRelationType(this.type);
			this.setTarget(this.target);
		}
		public virtual int getRelationType()
		{
			return this.type;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Role getSource()
		{
			return this.source;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Role getTarget()
		{
			return this.target;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 77, 132, 130, 113, 103, 255, 6, 70 })]
        public override bool equals(object @object)
		{
			if (object.ReferenceEquals(this,@object))
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.RoleRelation && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.RoleRelation roleRelation = (es.quatavan.welvinia.melbevan.common.model.RoleRelation)@object;
				return (this.type == roleRelation.getRelationType() && this.equalsSource(roleRelation) && this.equalsTarget(roleRelation) ? 1 : 0) != 0;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 143, 130, 101, 137, 101, 104, 174, 101, 104, 174 })]
		public override int hashCode()
		{
			int hash = 1;
			hash *= 31;
			hash += this.type;
			hash *= 31;
			if (this.source != null)
			{
				hash += global::java.lang.Object.instancehelper_hashCode(this.source);
			}
			hash *= 31;
			if (this.target != null)
			{
				hash += global::java.lang.Object.instancehelper_hashCode(this.target);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			160, 167, 134, 108, 109, 108, 136, 173, 108, 136,
			178, 108, 141, 108, 136, 178
		})]
		public override string toString()
		{
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			stringBuffer.append("RoleRelation '");
			stringBuffer.append(this.name);
			stringBuffer.append("':\n\t description:");
			if (this.textDescription != null)
			{
				stringBuffer.append(this.textDescription);
			}
			stringBuffer.append("\n\t source:");
			if (this.source != null)
			{
				stringBuffer.append(this.source.getName());
			}
			stringBuffer.append("\n\t type:");
			stringBuffer.append(this.type);
			stringBuffer.append("\n\t target:");
			if (this.target != null)
			{
				stringBuffer.append(this.target.getName());
			}
			return stringBuffer.toString();
		}
		[global::IKVM.Attributes.HideFromJava]
		int global::System.IComparable.CompareTo(object a)
		{
			return this.compareTo(a);
		}
	}
}
