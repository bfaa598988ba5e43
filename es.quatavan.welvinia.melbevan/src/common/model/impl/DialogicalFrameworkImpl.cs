/*
 * Holds a dialogical framework as a named, described element that adds a language code, an
 * ontology reference and three synchronized lists of particles, roles and role relations. The
 * lists are created empty by the constructors and handed out live through the getters, so callers
 * add and remove entries directly. getRole and getRoleRelation scan the lists under each list's
 * own lock for the first entry with a matching name. Equality compares name and description
 * through the base classes, then the language, the ontology and each list as an unordered
 * collection. hashCode is built to agree with that equality.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
    using global::System;
    using global::java.lang;
    using global::IKVM.Attributes;
    using global::IKVM.Runtime;

    /// <summary>
    /// Dialogical framework: a language code, an ontology, and synchronized lists of particles,
    /// roles and role relations. All of them count toward equality and the hash.
    /// </summary>
    [global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.DialogicalFramework" })]
    public class DialogicalFrameworkImpl : global::es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamedAndDescribable, global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework, global::es.quatavan.welvinia.melbevan.common.model.EIComponent, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable, global::es.quatavan.welvinia.melbevan.common.model.Describable
    {
        // Plain int code with no range check; the constructors that take no language store 1.
        protected internal int language;
        protected internal global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology;
        // Each list is a Collections.synchronizedList wrapper returned as is by its getter, so
        // changes made by callers land here, and callers that iterate one should hold the
        // wrapper's lock.
        protected internal global::java.util.List particles;
        protected internal global::java.util.List roles;
        protected internal global::java.util.List roleRelations;
        
        // Gives a null name, a null description, language 1, no ontology and three empty lists.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DialogicalFrameworkImpl()
            : this(null, 1, null)
        {
        }
        
        // Same defaults as the no-argument constructor, apart from the name.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DialogicalFrameworkImpl(string name)
            : this(name, 1, null)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DialogicalFrameworkImpl(string name, int language, global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology) : base(name)
        {
            // Both setters are virtual and run before the lists are assigned, so a subclass
            // override that reads particles, roles or roleRelations here sees null.
            this.setLanguage(language);
            // The ontology is stored by reference, so changes to that object show through this
            // framework.
            this.setOntology(ontology);
            // Every list starts empty and synchronized, so the getters never return null after
            // construction.
            this.particles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
            this.roles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
            this.roleRelations = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DialogicalFrameworkImpl(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework) : base(dialogicalFramework)
        {
            // Copies the language and the ontology reference and makes shallow copies of each
            // list; a null source falls back to the constructor defaults.
            if (dialogicalFramework != null)
            {
                this.setLanguage(dialogicalFramework.getLanguage());
                this.setOntology(dialogicalFramework.getOntology());
                // Each list comes from the source getter, so a source that returns null for one of
                // them makes the ArrayList constructor throw.
                this.particles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(dialogicalFramework.getParticles()));
                this.roles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(dialogicalFramework.getRoles()));
                this.roleRelations = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(dialogicalFramework.getRoleRelations()));
            }
            else
            {
                // This branch writes the fields directly instead of calling setLanguage and
                // setOntology, so subclass overrides of those setters do not run for a null
                // source.
                this.language = 1;
                this.ontology = null;
                this.particles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
                this.roles = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
                this.roleRelations = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
            }
        }
        
        // Accepts any int; equals and hashCode both read this value, so changing it while the
        // framework sits in a hash-based collection leaves it in the wrong bucket.
        public virtual void setLanguage(int language)
        {
            this.language = language;
        }
        
        // No copy is made; a null ontology is allowed and is handled by equalsOntology, hashCode
        // and toString.
        public virtual void setOntology(global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
        {
            this.ontology = ontology;
        }
        
        public virtual int getLanguage()
        {
            return this.language;
        }
        
        public virtual global::es.quatavan.welvinia.melbevan.common.model.Ontology getOntology()
        {
            return this.ontology;
        }
        
        // Returns the live synchronized list, not a copy, and the same holds for getRoles and
        // getRoleRelations.
        public virtual global::java.util.List getParticles()
        {
            return this.particles;
        }
        
        public virtual global::java.util.List getRoles()
        {
            return this.roles;
        }
        
        public virtual global::java.util.List getRoleRelations()
        {
            return this.roleRelations;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual global::es.quatavan.welvinia.melbevan.common.model.Role getRole(string name)
        {
            // The constructors always assign roles, so the list is null only when a subclass or
            // same-package code clears the field; the method then returns null.
            if (this.roles != null)
            {
                global::java.util.List list = this.roles;
                // Holds the list's own lock so that other threads cannot change the list during
                // the indexed scan.
                global::System.Threading.Monitor.Enter(list);
                global::es.quatavan.welvinia.melbevan.common.model.Role result;
                try
                {
                    int size = this.roles.size();
                    int i = 0;
                    // The size is read once under the lock, which keeps the indexes valid because
                    // no other thread can change the list until Monitor.Exit runs.
                    while (i < size)
                    {
                        global::es.quatavan.welvinia.melbevan.common.model.Role role = (global::es.quatavan.welvinia.melbevan.common.model.Role)this.roles.@get(i);
                        // Null entries are skipped; a null name matches only a role with a null
                        // name. The first match in list order wins.
                        if (role != null && ((name != null && global::java.lang.String.instancehelper_equals(name, role.getName())) || (name == null && role.getName() == null)))
                        {
                            result = role;
                            return result;
                        }
                        i++;
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(list);
                }
            }
            // Reached when no role matches or roles is null, so callers cannot tell those two
            // cases apart.
            return null;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual global::es.quatavan.welvinia.melbevan.common.model.RoleRelation getRoleRelation(string name)
        {
            if (this.roleRelations != null)
            {
                global::java.util.List list = this.roleRelations;
                // Same lock as in getRole: Monitor.Enter on the wrapper, which the synchronized
                // list also uses for its own methods.
                global::System.Threading.Monitor.Enter(list);
                global::es.quatavan.welvinia.melbevan.common.model.RoleRelation result;
                try
                {
                    int size = this.roleRelations.size();
                    int i = 0;
                    while (i < size)
                    {
                        global::es.quatavan.welvinia.melbevan.common.model.RoleRelation roleRelation = (global::es.quatavan.welvinia.melbevan.common.model.RoleRelation)this.roleRelations.@get(i);
                        // Same matching rules as getRole: null entries are skipped, a null name
                        // matches only a null name, and the first match wins.
                        if (roleRelation != null && ((name != null && global::java.lang.String.instancehelper_equals(name, roleRelation.getName())) || (name == null && roleRelation.getName() == null)))
                        {
                            result = roleRelation;
                            return result;
                        }
                        i++;
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(list);
                }
            }
            // Null here means no relation matched or roleRelations is null.
            return null;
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
                // The name and description must match first, then the language, ontology and lists
                // are compared in turn, stopping at the first difference.
                if (@object is global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework && base.equals(@object))
                {
                    global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework = (global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework)@object;
                    // The language is compared as a plain int; the ontology and each list follow
                    // in this order and the && chain stops at the first that differs.
                    return this.language == dialogicalFramework.getLanguage() && this.equalsOntology(dialogicalFramework) && this.equalsParticles(dialogicalFramework) && this.equalsRoles(dialogicalFramework) && this.equalsRoleRelations(dialogicalFramework);
                }
                return false;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool equalsOntology(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df)
        {
            if (this.ontology == null)
            {
                // Two null ontologies are equal; a null here against a non-null one is not.
                return df.getOntology() == null;
            }
            // Ontologies are compared with their own equals.
            return global::java.lang.Object.instancehelper_equals(this.ontology, df.getOntology());
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool equalsParticles(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df)
        {
            // Compared as unordered collections, ignoring duplicate counts: equal sizes, an empty
            // remainder after removeAll, and every particle of the other list found here.
            if (this.particles.size() != df.getParticles().size())
            {
                return false;
            }
            else
            {
                global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.particles);
                ((global::java.util.List)arrayList).removeAll(df.getParticles());
                // The empty remainder shows that every element here occurs in the other list, and
                // containsAll checks the reverse. For [a, a, b] against [a, b, b] both checks
                // pass, so the lists count as equal even though their counts differ.
                return ((global::java.util.List)arrayList).isEmpty() && this.particles.containsAll(df.getParticles());
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool equalsRoles(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df)
        {
            // Only the sizes must match before the unordered check, so [r1, r1] and [r1, r2] have
            // equal sizes yet fail once the copy keeps r2 after removeAll.
            if (this.roles.size() != df.getRoles().size())
            {
                return false;
            }
            else
            {
                global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.roles);
                ((global::java.util.List)arrayList).removeAll(df.getRoles());
                // removeAll and containsAll match elements through their equals, so two distinct
                // Role objects that are equal by value count as the same role.
                return ((global::java.util.List)arrayList).isEmpty() && this.roles.containsAll(df.getRoles());
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool equalsRoleRelations(global::es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df)
        {
            if (this.roleRelations.size() != df.getRoleRelations().size())
            {
                return false;
            }
            else
            {
                global::java.util.ArrayList arrayList = new global::java.util.ArrayList(this.roleRelations);
                ((global::java.util.List)arrayList).removeAll(df.getRoleRelations());
                // Same rule as roles and particles: duplicates are not counted, so ordering and
                // repeats never change the result.
                return ((global::java.util.List)arrayList).isEmpty() && this.roleRelations.containsAll(df.getRoleRelations());
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Each field is folded in after a multiply by 31. A field that is null adds nothing
            // but still moves the running value by 31.
            int hash = base.hashCode();
            // Example for a default instance: the base gives 31, since a null name hashes to 1 and
            // a null description adds nothing after the multiply, and this step gives 31 * 31 + 1
            // = 962.
            hash *= 31;
            hash += this.language;
            hash *= 31;
            if (this.ontology != null)
            {
                // The ontology's own hashCode, which agrees with the equals used in
                // equalsOntology.
                hash += global::java.lang.Object.instancehelper_hashCode(this.ontology);
            }
            hash *= 31;
            if (this.particles != null)
            {
                global::java.util.ArrayList sortedParticles = new global::java.util.ArrayList(this.particles);
                // Sorted copies keep the hash independent of order, matching the unordered
                // equality. Particles, roles and relations must be Comparable, or sort throws.
                global::java.util.Collections.sort(sortedParticles);
                // A HashSet keeps one of each equal element and its hash is the sum of its element
                // hashes, so [a, a, b] and [a, b, b] hash alike, in line with equalsParticles; an
                // empty list adds 0.
                hash += global::java.lang.Object.instancehelper_hashCode(new global::java.util.HashSet(sortedParticles));
            }
            hash *= 31;
            if (this.roles != null)
            {
                global::java.util.ArrayList sortedRoles = new global::java.util.ArrayList(this.roles);
                global::java.util.Collections.sort(sortedRoles);
                // Same treatment as particles: sort, drop duplicates in a set and add the set
                // hash, so this matches equalsRoles.
                hash += global::java.lang.Object.instancehelper_hashCode(new global::java.util.HashSet(sortedRoles));
            }
            hash *= 31;
            if (this.roleRelations != null)
            {
                global::java.util.ArrayList sortedRelations = new global::java.util.ArrayList(this.roleRelations);
                global::java.util.Collections.sort(sortedRelations);
                // Same treatment for role relations; a relation that is not Comparable makes sort
                // throw here too.
                hash += global::java.lang.Object.instancehelper_hashCode(new global::java.util.HashSet(sortedRelations));
            }
            return hash;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // Lays out one labelled field per line after a header line with the quoted name, for
            // example DialogicalFramework 'x': then description, language, ontology name,
            // particles, roles and role relations.
            global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
            // A null name is appended as the text "null"; a null description or ontology adds
            // nothing after its label.
            stringBuffer.append("DialogicalFramework '");
            stringBuffer.append(this.name);
            stringBuffer.append("':\n\t description:");
            if (this.textDescription != null)
            {
                stringBuffer.append(this.textDescription);
            }
            stringBuffer.append("\n\t language:");
            // append(int) writes the code in decimal, so the default shows as 1.
            stringBuffer.append(this.language);
            stringBuffer.append("\n\t ontology name:");
            if (this.ontology != null)
            {
                // Only the ontology's name is printed, not the whole ontology, and a null name
                // prints as null.
                stringBuffer.append(this.ontology.getName());
            }
            stringBuffer.append("\n\t particles:");
            if (this.particles != null)
            {
                // Appending a list writes its toString text, so each particle is shown by its own
                // toString inside square brackets.
                stringBuffer.append(this.particles);
            }
            stringBuffer.append("\n\t roles:");
            if (this.roles != null)
            {
                stringBuffer.append(this.roles);
            }
            stringBuffer.append("\n\t role relations:");
            if (this.roleRelations != null)
            {
                stringBuffer.append(this.roleRelations);
            }
            return stringBuffer.toString();
        }

        // Lets .NET callers sort through IComparable, using the name-based compareTo.
        [HideFromJava]
        global::System.Int32 global::System.IComparable.CompareTo(global::System.Object obj) { return compareTo(obj); }
    }
}
