/*
 * Models a named role in a multiple-inheritance graph, where each role keeps a list of parents and
 * a list of children. addParent, addChild and the remove methods update both ends of a link, so
 * that while edits go through them, a link shows up in the parent's children whenever it shows up
 * in the child's parents. Both lists are synchronized wrappers, and getParents and getChildren
 * hand them out live, so editing them directly skips the two-sided update. isRole walks the
 * parents recursively to answer whether a role is a given one or inherits from it. Equality and
 * hashing combine the base class's part with the external flag, the parents in list order and the
 * children in sorted order.
 */
using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Role" })]
	public  class RoleImpl : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamedDescribableAndPropertyable, es.quatavan.welvinia.melbevan.common.model.Role
	{
		// Set by the constructor or setExternal; it takes part in equals and hashCode.
		protected internal bool external;

		// Direct parents in insertion order; that order matters to equalsParents, hashCode and
		// toString.
		protected internal global::java.util.List parents;

		// Direct children; equality and hashing ignore their order because they sort a copy first.
		protected internal global::java.util.List children;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 57, 137 })]
		public RoleImpl()
			: this(null, null, false)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 68, 137 })]
		public RoleImpl(string name)
			: this(name, null, false)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 109, 67, 106, 103, 113, 145 })]
		public RoleImpl(string name, string textDescription, bool isExternal)
			: base(name, textDescription)
		{
			this.external = isExternal;
			this.parents = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
			this.children = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 109, 110, 109, 194 })]
		public virtual bool removeParent(es.quatavan.welvinia.melbevan.common.model.Role parent)
		{
			if (this.parents.remove(parent))
			{
				parent.getChildren().remove(this);
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 127, 141, 114, 168, 198 })]
		public virtual void removeAllParents()
		{
			if (!this.parents.isEmpty())
			{
				es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role)this.parents.get(0);
				this.removeParent(role);
				this.removeAllParents();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 195, 110, 109, 194 })]
		public virtual bool removeChild(es.quatavan.welvinia.melbevan.common.model.Role child)
		{
			if (this.children.remove(child))
			{
				child.getParents().remove(this);
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 213, 141, 114, 168, 198 })]
		public virtual void removeAllChildren()
		{
			if (!this.children.isEmpty())
			{
				es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role)this.children.get(0);
				this.removeChild(role);
				this.removeAllChildren();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 6, 152, 162, 103, 104, 141, 108, 159, 7, 116, 111, 139, 255, 39, 58, 255, 5, 75, 159, 31, 181 })]
		protected internal virtual bool equalsParents(es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			if (this.parents.size() != role.getParents().size())
			{
				return false;
			}
			global::java.util.List parents = new global::java.util.ArrayList(role.getParents());
			// Takes a copy of the other role's list, then locks this role's, so the pair can be
			// walked by index without the lists changing underneath.
			global::System.Threading.Monitor.Enter(parents);
			try
			{
				global::java.util.List list = this.parents;
				global::System.Threading.Monitor.Enter(list);
				try
				{
					int size = this.parents.size();
					for (int i = 0; i < size; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.Role role2 = (es.quatavan.welvinia.melbevan.common.model.Role)this.parents.get(i);
						es.quatavan.welvinia.melbevan.common.model.Role role3 = (es.quatavan.welvinia.melbevan.common.model.Role)parents.get(i);
						if (global::java.lang.Comparable.__Helper.compareTo(role2, role3) != 0)
						{
							return false;
						}
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(list);
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(parents);
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 46, 152, 162, 108, 102, 108, 102, 103, 134, 110, 110, 139, 226, 58, 230, 76 })]
		protected internal virtual bool equalsChildren(es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			if (this.children.size() != role.getChildren().size())
			{
				return false;
			}
			global::java.util.ArrayList sortedChildren = new global::java.util.ArrayList(this.children);
			global::java.util.Collections.sort(sortedChildren);
			global::java.util.ArrayList otherChildren = new global::java.util.ArrayList(role.getChildren());
			global::java.util.Collections.sort(otherChildren);
			int size = sortedChildren.size();
			int i = 0;
			while (i < size)
			{
				es.quatavan.welvinia.melbevan.common.model.Role role2 = (es.quatavan.welvinia.melbevan.common.model.Role)sortedChildren.get(i);
				es.quatavan.welvinia.melbevan.common.model.Role role3 = (es.quatavan.welvinia.melbevan.common.model.Role)otherChildren.get(i);
				if (global::java.lang.Comparable.__Helper.compareTo(role2, role3) != 0)
				{
					return false;
				}
				i++;
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 161, 98, 144, 112, 63, 2, 166 })]
		public virtual bool isRole(string role)
		{
			int found = 0;
			if (global::java.lang.String.instancehelper_equals(this.name, role))
			{
				return true;
			}
			for (int i = 0; i < this.getParents().size(); i++)
			{
                // Once found is 1 the condition short-circuits, so later parents are not asked;
                // the loop still runs to the end of the list.
                found = ((found == 0 && !((es.quatavan.welvinia.melbevan.common.model.Role)this.getParents().get(i)).isRole(role)) ? 0 : 1);
			}
			return found != 0;
		}

		// Returns the live synchronized list, not a copy.
		public virtual global::java.util.List getParents()
		{
			return this.parents;
		}

		public virtual bool isExternal()
		{
			return this.external;
		}

		public virtual void setExternal(bool isExternal)
		{
			this.external = isExternal;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 81, 145, 141, 110, 141, 194 })]
		public virtual bool addParent(es.quatavan.welvinia.melbevan.common.model.Role parent)
		{
			if (parent != null && !this.parents.contains(parent))
			{
				this.parents.add(parent);
				if (!parent.getChildren().contains(this))
				{
					parent.getChildren().add(this);
				}
				return true;
			}
			return false;
		}

		public virtual global::java.util.List getChildren()
		{
			return this.children;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 165, 145, 141, 142, 141, 194 })]
		public virtual bool addChild(es.quatavan.welvinia.melbevan.common.model.Role child)
		{
			if (child != null && !this.children.contains(child))
			{
				this.children.add(child);
				if (!child.getParents().contains(this))
				{
					child.getParents().add(this);
				}
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			160, 236, 132, 130, 113, 103, 255, 6, 70
		})]
        public override bool equals(object @object)
		{
			if (object.ReferenceEquals(this, @object))
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.Role && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role)@object;
				return (this.external == role.isExternal() && this.equalsParents(role) && this.equalsChildren(role) ? 1 : 0) != 0;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			161, 85, 135, 101, 152, 109, 108, 134, 115, 101,
			105, 239, 59, 230, 74, 143, 109, 103, 104, 134,
			111, 101, 105, 239, 59, 230, 74
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			hash += new global::java.lang.Boolean(this.external).hashCode();
			global::java.util.List lockedParents;
			global::System.Threading.Monitor.Enter(lockedParents = this.parents);
			int size;
			int i;
			try
			{
				size = this.parents.size();
				i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.common.model.Named named = (es.quatavan.welvinia.melbevan.common.model.Named)this.parents.get(i);
					hash *= 31;
					if (named.getName() != null)
					{
						hash += global::java.lang.String.instancehelper_hashCode(named.getName());
					}
					i++;
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(lockedParents);
			}
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.children);
			global::java.util.Collections.sort(arrayList);
			size = arrayList.size();
			i = 0;
			while (i < size)
			{
				es.quatavan.welvinia.melbevan.common.model.Named named2 = (es.quatavan.welvinia.melbevan.common.model.Named)arrayList.get(i);
				hash *= 31;
				if (named2.getName() != null)
				{
					hash += global::java.lang.String.instancehelper_hashCode(named2.getName());
				}
				i++;
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 127, 134, 141, 112, 108, 141, 114, 141, 108, 136, 115, 108, 237, 60, 232, 72, 175 })]
		public override string toString()
		{
			java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			stringBuffer.append(this.name);
			if (!this.parents.isEmpty())
			{
				stringBuffer.append(" extends ");
				global::java.util.List parents;
				global::System.Threading.Monitor.Enter(parents = this.parents);
				try
				{
					es.quatavan.welvinia.melbevan.common.model.Role role = (es.quatavan.welvinia.melbevan.common.model.Role)this.parents.get(0);
					stringBuffer.append(role.getName());
					int size = this.parents.size();
					int i = 1;
					while (i < size)
					{
						role = (es.quatavan.welvinia.melbevan.common.model.Role)this.parents.get(i);
						stringBuffer.append(", ");
						stringBuffer.append(role.getName());
						i++;
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(parents);
				}
			}
			return stringBuffer.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(526)]
		public virtual bool isRole(es.quatavan.welvinia.melbevan.common.model.Role role)
		{
			return this.isRole(role.getName());
		}
		[global::IKVM.Attributes.HideFromJava]
		int global::System.IComparable.CompareTo(object a)
		{
			return this.compareTo(a);
		}
	}
}
