/*
 * An agent contract with init and two setup overloads. One takes an EInstitutionHelper and an
 * AgentInstanceConfiguration; the other takes two Strings, an EInstitutionHelper and a HashMap.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan {
    public interface OMSMelbevanAgent {
        void init();

        void setup(es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper eih, es.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration aic);
        /// <summary>
        /// The Symbol attribute gives the HashMap two wildcard type arguments, so any key and value
        /// types fit.
        /// </summary>
        [Symbol("(Ljava/lang/String;Ljava/lang/String;Les/quatavan/welvinia/melbevan/ameli/EInstitutionHelper;Ljava/util/HashMap<**>;)V")]
        void setup(String str1, String str2, es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper eih, java.util.HashMap hm);

    }
}
