/*
 * Holds one nullable name and builds identity on it: equality, hashing and ordering look only at
 * the name, with null treated as a value of its own. Every constructor routes through setName, so
 * an override sees each initial value. equals accepts any Named, not only this class, and a null
 * name hashes to 1, so two nameless elements are equal and also hash alike.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
    using global::System;
    using global::java.lang;
    using global::IKVM.Attributes;
    using global::IKVM.Runtime;

    [global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Named" })]
    public class DefaultNamed : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
    {
        // Read and written directly by subclasses as well as through the accessors; may be null.
        protected internal string name;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamed()
            : this((string)null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamed(string name) 
        {
            this.setName(name);
        }
        
        // Copies only the name from the other element; a null argument gives a nameless element,
        // as the no-argument constructor does.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamed(global::es.quatavan.welvinia.melbevan.common.model.Named named) 
        {
            if (named != null)
            {
                this.setName(named.getName());
            }
            else
            {
                this.setName(null);
            }
        }
        
        public virtual void setName(string name)
        {
            this.name = name;
        }
        
        public virtual string getName()
        {
            return this.name;
        }
        
        // The argument is cast to Named, so a non-Named object throws an invalid cast. Example:
        // "a" against "b" gives the negative string comparison result, "a" against a nameless
        // element gives 1, and a nameless element against "a" gives -1.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int compareTo(object @object)
        {
            global::es.quatavan.welvinia.melbevan.common.model.Named named = (global::es.quatavan.welvinia.melbevan.common.model.Named)@object;
            // Both names set gives the usual string order; otherwise named elements sort after
            // nameless ones.
            if (this.name != null)
            {
                if (named != null && named.getName() != null)
                {
                    return global::java.lang.String.instancehelper_compareTo(this.name, named.getName());
                }
                // The other side has no name, so this one sorts after it.
                return 1;
            }
            else
            {
                if (named != null)
                {
                    if (named.getName() == null)
                    {
                        return 0;
                    }
                    // A null name sorts before a named element, mirroring the case in the other
                    // direction.
                    return -1;
                }
                // Reached only when this name and the argument are both null; the smallest int
                // places this element first.
                return int.MinValue;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            if (this == @object)
            {
                return true;
            }
            else
            {
                // Any Named counts, whatever its class, except that a described element, which also
                // compares its description, is equal only to a described one, as its own equals has it.
                if (@object is global::es.quatavan.welvinia.melbevan.common.model.Named && (this is global::es.quatavan.welvinia.melbevan.common.model.Describable || !(@object is global::es.quatavan.welvinia.melbevan.common.model.Describable)))
                {
                    return this.equalsName((global::es.quatavan.welvinia.melbevan.common.model.Named)@object);
                }
                return false;
            }
        }
        
        // Two null names match; otherwise it is an exact, case-sensitive string match, so "Item"
        // and "item" differ. The argument must not be null, since its getName is called whichever
        // branch runs.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsName(global::es.quatavan.welvinia.melbevan.common.model.Named named)
        {
            if (this.name == null)
            {
                return named.getName() == null;
            }
            return global::java.lang.String.instancehelper_equals(this.name, named.getName());
        }
        
        // Agrees with equalsName: equal names give equal string hashes, and every nameless element
        // gets the fixed value 1.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            if (this.name == null)
            {
                return 1;
            }
            return global::java.lang.String.instancehelper_hashCode(this.name);
        }

        // Lets .NET code that sorts through IComparable, such as Array.Sort, use the same order as
        // compareTo.
        [HideFromJava]
        global::System.Int32 global::System.IComparable.CompareTo(global::System.Object obj) { return compareTo(obj); }
    }
}
