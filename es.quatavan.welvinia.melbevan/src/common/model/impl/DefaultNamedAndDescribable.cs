/*
 * Adds a nullable text description to a named element and folds it into identity: two elements are
 * equal only when names and descriptions both match, and the hash mixes both. Every constructor
 * chains to the two-argument one, which sets the name through the base class and then the
 * description. Ordering still comes from the name alone, because compareTo is inherited unchanged.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
    using global::System;
    using global::java.lang;
    using global::IKVM.Attributes;
    using global::IKVM.Runtime;

    [global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Describable" })]
    public class DefaultNamedAndDescribable : global::es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed, global::es.quatavan.welvinia.melbevan.common.model.Describable
    {
        protected internal string textDescription;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedAndDescribable()
            : this(null, null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedAndDescribable(string name)
            : this(name, null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedAndDescribable(string name, string textDescription) : base(name)
        {
            this.setTextDescription(textDescription);
        }

        // Copies the name and, when the source also carries a description, that too; a plain Named
        // or null gives a null description.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultNamedAndDescribable(global::es.quatavan.welvinia.melbevan.common.model.Named named) : base(named)
        {
            if (named is global::es.quatavan.welvinia.melbevan.common.model.Describable)
            {
                this.setTextDescription(((global::es.quatavan.welvinia.melbevan.common.model.Describable)named).getTextDescription());
            }
            else
            {
                this.setTextDescription(null);
            }
        }
        
        public virtual void setTextDescription(string textDescription)
        {
            this.textDescription = textDescription;
        }
        
        public virtual string getTextDescription()
        {
            return this.textDescription;
        }
        
        // The other object must be Describable too, which keeps this symmetric with the base
        // equals, since that one refuses to match a describable element against a plain one. Names
        // are compared first through the base, then descriptions.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            if (this == @object)
            {
                return true;
            }
            else
            {
                if (@object is global::es.quatavan.welvinia.melbevan.common.model.Named && @object is global::es.quatavan.welvinia.melbevan.common.model.Describable && base.equals((global::es.quatavan.welvinia.melbevan.common.model.Named)@object))
                {
                    return this.equalsTextDescription((global::es.quatavan.welvinia.melbevan.common.model.Describable)@object);
                }
                return false;
            }
        }
        
        // Same null handling as equalsName: two null descriptions match, otherwise the strings
        // must match exactly. The argument must not be null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsTextDescription(global::es.quatavan.welvinia.melbevan.common.model.Describable describable)
        {
            if (this.textDescription == null)
            {
                return describable.getTextDescription() == null;
            }
            return global::java.lang.String.instancehelper_equals(this.textDescription, describable.getTextDescription());
        }
        
        // Name hash times 31, plus the description hash. Example: with no name and no description
        // the base gives 1, so the result is 31. A null description adds nothing, so equal
        // elements still hash alike.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            int hash = base.hashCode();
            hash *= 31;
            if (this.textDescription != null)
            {
                hash += global::java.lang.String.instancehelper_hashCode(this.textDescription);
            }
            return hash;
        }
    }
}
