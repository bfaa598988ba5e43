/*
 * Extends the named, described element with a list of properties that also counts toward equality
 * and hashing, in any order. Each constructor wraps the list as synchronized, and getProperties
 * hands it out directly, so callers change it in place. Lookup by name locks the list for the
 * whole scan. Equality compares the lists as multisets, and hashing sorts a copy so that it agrees
 * with that order-free equality.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
    using global::System;
    using global::java.lang;
    using global::IKVM.Attributes;
    using global::IKVM.Runtime;

    [global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Propertyable" })]
    public class DefaultNamedDescribableAndPropertyable : global::es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamedAndDescribable, global::es.quatavan.welvinia.melbevan.common.model.Propertyable
    {
        // Shared with callers through getProperties; its elements are expected to be Property
        // instances, since getProperty casts each one to that type.
        protected internal global::java.util.List properties;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedDescribableAndPropertyable()
            : this(null, null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedDescribableAndPropertyable(string name)
            : this(name, null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedDescribableAndPropertyable(string name, string textDescription) : base(name, textDescription)
        {
            this.properties = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
        }
        
        // Copies the source's property references into a new list, so adding to or removing from
        // either list leaves the other alone, while the Property objects themselves stay shared. A
        // source that is not Propertyable, or is null, gives an empty list.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedDescribableAndPropertyable(global::es.quatavan.welvinia.melbevan.common.model.Named named) : base(named)
        {
            if (named is global::es.quatavan.welvinia.melbevan.common.model.Propertyable)
            {
                global::es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable = (global::es.quatavan.welvinia.melbevan.common.model.Propertyable)named;
                this.properties = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(propertyable.getProperties()));
            }
            else
            {
                this.properties = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
            }
        }
        
        public virtual global::java.util.List getProperties()
        {
            return this.properties;
        }
        
        // Returns the first property in list order whose name matches, so with duplicate names the
        // later ones are never returned; a null name finds the first nameless property. Returns
        // null when nothing matches.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual global::es.quatavan.welvinia.melbevan.common.model.Property getProperty(string name)
        {
            global::java.util.List list = this.properties;
            // Holds the list's own monitor, which the synchronized wrapper also locks, so changes
            // made through the list cannot slip in between the size read and the indexed reads.
            global::System.Threading.Monitor.Enter(list);
            global::es.quatavan.welvinia.melbevan.common.model.Property result;
            try
            {
                int size = this.properties.size();
                int i = 0;
                while (i < size)
                {
                    global::es.quatavan.welvinia.melbevan.common.model.Property property = (global::es.quatavan.welvinia.melbevan.common.model.Property)this.properties.@get(i);
                    string name2 = property.getName();
                    // The string operator already matches names that are both null or equal; the
                    // second test checks equality again with Java string equality.
                    if (!(name != name2) || (name2 != null && global::java.lang.String.instancehelper_equals(name2, name)))
                    {
                        result = property;
                        return result;
                    }
                    i++;
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(list);
            }
            result = null;
            return result;
        }
        
        // Checks run cheapest first: the Propertyable type, then name and description through the
        // base, and only then the property lists.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            return @object is global::es.quatavan.welvinia.melbevan.common.model.Propertyable && base.equals(@object) && this.equalsProperties((global::es.quatavan.welvinia.melbevan.common.model.Propertyable)@object);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool equalsProperties(global::es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
        {
            // Equal sizes plus an empty remainder after removing each element there once means
            // both lists hold the same elements with the same counts, so [a, a, b] differs from [a, b, b].
            if (this.properties.size() != propertyable.getProperties().size())
            {
                return false;
            }
            else
            {
                // Works on a copy because removing would otherwise empty this element's own list.
                // Each element of the other list must remove one equal entry, so [a, b] against
                // [b, a] matches, since order is ignored.
                global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.properties);
                global::java.util.Iterator iterator = propertyable.getProperties().iterator();
                while (iterator.hasNext())
                {
                    if (!((global::java.util.Collection)arrayList).remove(iterator.next()))
                    {
                        return false;
                    }
                }
                return ((global::java.util.List)arrayList).isEmpty();
            }
        }
        
        // Sorts a copy before hashing, because a list hash depends on order and equalsProperties
        // does not; without the sort, equal elements holding [a, b] and [b, a] could hash
        // differently. The sort uses the elements' natural order, so each property must be
        // Comparable with the others, or the sort throws.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            int hash = base.hashCode();
            hash *= 31;
            if (this.properties != null)
            {
                global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.properties);
                global::java.util.Collections.sort(arrayList);
                hash += global::java.lang.Object.instancehelper_hashCode(arrayList);
            }
            return hash;
        }
    }
}
