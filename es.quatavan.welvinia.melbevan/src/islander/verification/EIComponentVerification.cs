/*
 * Base for verifiers of a single institution component. It keeps the component under check and an
 * optional electronic institution for subclasses such as DialogicalFrameworkV, which read them as
 * myElement and eInstitution. A component can be given at construction or later through
 * setElement.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using cli = System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
    public class EIComponentVerification:Verification
    {
        
        protected internal es.quatavan.welvinia.melbevan.common.model.EIComponent myElement;
        protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution;

        /// <summary>
        /// The base class gets the untyped object first, then a typed copy is kept. A non-null
        /// object that is not an EIComponent makes the cast throw, while null passes through.
        /// </summary>
        public override void setElement(object element)
        {
            base.setElement(element);
            myElement = (es.quatavan.welvinia.melbevan.common.model.EIComponent) element;
        }

        public virtual void setEInstitution(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution)
        {
            this.eInstitution = eInstitution;
        }

        /// <summary>
        /// setElement is virtual, so a subclass override runs here before the subclass constructor
        /// body.
        /// </summary>
        public EIComponentVerification()
        {
            setElement(null);
            setEInstitution(null);
        }
        
        public EIComponentVerification(es.quatavan.welvinia.melbevan.common.model.EIComponent element)
        {
            setElement(element);
            setEInstitution(null);
        }

        /// <summary>
        /// Checks that look up the institution, such as existingOntology, compare against it only
        /// when this constructor or setEInstitution supplied one.
        /// </summary>
        public EIComponentVerification(es.quatavan.welvinia.melbevan.common.model.EIComponent element, es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution)
        {
            setElement(element);
            setEInstitution(eInstitution);
        }

        public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getEInstitution()
        {
            return eInstitution;
        }
    }
}
