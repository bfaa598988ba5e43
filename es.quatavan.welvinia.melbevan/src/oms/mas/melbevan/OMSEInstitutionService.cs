/*
 * Extends the ameli EInstitutionService and Service with one method, setUp, which takes an
 * OMSWorldServiceProfile.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.ameli.EInstitutionService"})]
    public interface OMSEInstitutionService : es.quatavan.welvinia.melbevan.ameli.EInstitutionService, es.quatavan.welvinia.melbevan.ameli.Service {
        void setUp(OMSWorldServiceProfile omswsp);
    }
}
