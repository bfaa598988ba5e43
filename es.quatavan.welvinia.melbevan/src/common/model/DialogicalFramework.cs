using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent"})]
    public interface DialogicalFramework : EIComponent, Named, java.lang.Comparable, Describable {
        // Content language codes for getLanguage and setLanguage. Any other int is outside this
        // set.
        // Kept in a nested class: an interface of this target cannot hold constants.
        public static class __Fields {
            // No content language set; written as no language attribute.
            public const int NONE = 0;
            public const int PROLOG = 1;
            public const int LISP = 2;
        }

        // Looks a role up by name.
        Role getRole(String s);

        Ontology getOntology();
        /**
     * Returns a read-only list with the roles of this dialogical framework.
     * 
     * @return a read-only list with the roles of this dialogical framework.
     */
        /* readonly */ java.util.List getRoles();

        // Returns PROLOG (1) or LISP (2).
        int getLanguage();

        void setLanguage(int i);

        void setOntology(Ontology o);
        /**
     * Returns a read-only list with the role relations.
     * 
     * @return a read only list with the role relations
     */
        /* readonly */ java.util.List getRoleRelations();

        // Looks a role relation up by name.
        RoleRelation getRoleRelation(String s);
        /**
     * Returns a read-only list with the particles of this dialogical framework.
     * Particles are reserved words that are used to define the content of the
     * dialogue Illocutions. The list of particles must be equal or a subset
     * of the set of illocutions particles in different the components of the
     * owner institution.
     * 
     * @return a read-only list with the particles of this dialogical framework
     */
        /* readonly */ java.util.List getParticles();
    }

}
