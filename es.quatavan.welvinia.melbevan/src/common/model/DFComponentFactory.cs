/*
 * Builds Role and RoleRelation objects. Each has a no-argument builder and a builder that takes
 * starting values.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface DFComponentFactory {
        Role buildRole(String str);

        RoleRelation buildRoleRelation();

        Role buildRole();

        RoleRelation buildRoleRelation(Role r1, int i, Role r2);
    }
}
