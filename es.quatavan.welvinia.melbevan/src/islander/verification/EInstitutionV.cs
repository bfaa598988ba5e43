/*
 * Verifies an electronic institution and appends its findings to a caller's message list. verify
 * runs the base checks and then, only while an institution is bound, hands each ontology,
 * dialogical framework, scene type and performative structure to a per-kind verifier. After those,
 * it checks the institution's main performative structure and that structure's dialogical
 * framework, adding codes 102 to 105. The institution lives in myElement, and each sub-verifier is
 * given that same object so it can resolve references against it.
 */
using System.Collections.Generic;
using IKVM.Attributes;
using IKVM.Runtime;
using cli = System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
    public class EInstitutionV:Verification
    {
        
        /// <summary>
        /// Typed view of the element under verification; verify skips every institution-specific
        /// check while this is null.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution myElement;

        public EInstitutionV(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution element)
            : base(element)
        {
        }
        
        /// <summary>
        /// Overrides the base setter so the ElectronicInstitution-typed field follows every element
        /// change; it is also reached from the base constructor.
        /// </summary>
        public override void setElement(object element)
        {
            base.setElement(element);
            // The cast runs after the base setter, so an element that is not an
            // ElectronicInstitution is already stored in the base when this throws
            // InvalidCastException.
            myElement = (es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution) element;
        }
        
        protected internal virtual void  verifyOntologies(java.util.List messages)
        {
            // A null or empty ontology list adds no messages and builds no verifier.
            java.util.List lo = myElement.getOntologies();
            if (lo != null && !lo.isEmpty())
            {
                es.quatavan.welvinia.melbevan.common.model.Ontology lependingOntology = (es.quatavan.welvinia.melbevan.common.model.Ontology) lo.get(0);
                // One verifier is built for the first ontology and rebound for the rest, so all
                // share the same institution reference.
                es.quatavan.welvinia.melbevan.islander.verification.OntologyV lov = new es.quatavan.welvinia.melbevan.islander.verification.OntologyV(lependingOntology, myElement);
                // OntologyV appends its findings directly to the shared list, so ontology messages
                // keep the order of the institution's list.
                lov.verify(messages);
                int lJ = lo.size();
                // The loop starts at 1 because index 0 was verified just above.
                for (int li = 1; li < lJ; li++)
                {
                    lependingOntology = (es.quatavan.welvinia.melbevan.common.model.Ontology) lo.get(li);
                    // setOntology swaps only the ontology being checked, so every later verify
                    // runs against the institution passed at construction.
                    lov.setOntology(lependingOntology);
                    lov.verify(messages);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as verifyOntologies. The DialogicalFrameworkV is built with the
        /// institution, which its existingOntology needs to look up ontologies by name. Three
        /// frameworks, for example, give one verifier and three verify calls, with messages
        /// appended in list order.
        /// </summary>
        protected internal virtual void verifyDialogicalFrameworks(java.util.List messages)
        {
            java.util.List ldf = myElement.getDialogicalFrameworks();
            if (ldf != null && !ldf.isEmpty())
            {
                es.quatavan.welvinia.melbevan.common.model.DialogicalFramework df = (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework) ldf.get(0);
                es.quatavan.welvinia.melbevan.islander.verification.DialogicalFrameworkV dv = new es.quatavan.welvinia.melbevan.islander.verification.DialogicalFrameworkV(df, myElement);
                dv.verify(messages);
                int lJ = ldf.size();
                for (int li = 1; li < lJ; li++)
                {
                    df = (es.quatavan.welvinia.melbevan.common.model.DialogicalFramework) ldf.get(li);
                    // setDialogicalFramework rebinds the element and leaves the institution as it
                    // was, so the ontology lookups still resolve against myElement.
                    dv.setDialogicalFramework(df);
                    dv.verify(messages);
                }
            }
        }
		
        /// <summary>
        /// Same construct-once, rebind-per-item pattern, applied to the scene types through SceneV
        /// and setSceneType.
        /// </summary>
        protected internal virtual void verifySceneTypes(java.util.List messages)
        {
            java.util.List lst = myElement.getSceneTypes();
            if (lst != null && !lst.isEmpty())
            {
                es.quatavan.welvinia.melbevan.common.model.SceneType st = (es.quatavan.welvinia.melbevan.common.model.SceneType) lst.get(0);
                es.quatavan.welvinia.melbevan.islander.verification.SceneV sv = new es.quatavan.welvinia.melbevan.islander.verification.SceneV(st, myElement);
                sv.verify(messages);
                int lJ = lst.size();
                for (int li = 1; li < lJ; li++)
                {
                    st = (es.quatavan.welvinia.melbevan.common.model.SceneType) lst.get(li);
                    sv.setSceneType(st);
                    sv.verify(messages);
                }
            }
        }
		
        /// <summary>
        /// Same pattern again, applied to the performative structures through
        /// PerformativeStructureV and setPerformativeStructure.
        /// </summary>
        protected internal virtual void verifyPerformativeStructures(java.util.List messages)
        {
            java.util.List lo = myElement.getPerformativeStructures();
            if (lo != null && !lo.isEmpty())
            {
                es.quatavan.welvinia.melbevan.common.model.PerformativeStructure lependingPs = (es.quatavan.welvinia.melbevan.common.model.PerformativeStructure) lo.get(0);
                es.quatavan.welvinia.melbevan.islander.verification.PerformativeStructureV pv = new es.quatavan.welvinia.melbevan.islander.verification.PerformativeStructureV(lependingPs, myElement);
                pv.verify(messages);
                int lJ = lo.size();
                for (int li = 1; li < lJ; li++)
                {
                    lependingPs = (es.quatavan.welvinia.melbevan.common.model.PerformativeStructure) lo.get(li);
                    pv.setPerformativeStructure(lependingPs);
                    pv.verify(messages);
                }
            }
        }
		
        /// <summary>
        /// definedDF reports only when the main structure has no dialogical framework, and
        /// existingDF only when it has one. This call therefore adds at most one of 102 and 103.
        /// </summary>
        public virtual void  checkDF(java.util.List messages)
        {
            es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution ei = myElement;
            es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM t0 = definedDF(ei);
            if (t0 != null)
                messages.add(t0);
            t0 = existingDF(ei);
            if (t0 != null)
                messages.add(t0);
        }

        /// <summary>
        /// definedPS reports only when there is no main structure, and existingPS only when there
        /// is one. At most one of 104 and 105 is added.
        /// </summary>
        public virtual void  checkPS(java.util.List messages)
        {
            es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution ei = myElement;
            es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM t0 = definedPS(ei);
            if (t0 != null)
                messages.add(t0);
            t0 = existingPS(ei);
            if (t0 != null)
                messages.add(t0);
        }
        
        /// <summary>
        /// Returns a level 2 message with code 102, named after the institution, when the main
        /// performative structure has no dialogical framework. A null institution yields null.
        /// </summary>
        public virtual es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM definedDF(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution)
        {
            // Without a main performative structure no 102 is reported here; that case is reported
            // as 104 by definedPS.
            if (institution != null && institution.getMainPerformativeStructure() != null)
            {
                es.quatavan.welvinia.melbevan.common.model.PerformativeStructure lePs = institution.getMainPerformativeStructure();
                if ((lePs.getDialogicalFramework() == null))
                {
                    string leName = institution.getName();
                    es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM msg = new es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM(leName, 2, 102);
                    return msg;
                }
            }
            return null;
        }
		
        public virtual es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM existingDF(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution)
        {
            if (institution != null && institution.getMainPerformativeStructure() != null)
            {
                es.quatavan.welvinia.melbevan.common.model.PerformativeStructure lePs = institution.getMainPerformativeStructure();
                if (lePs.getDialogicalFramework() != null)
                {
                    // The name is read from the framework the main structure references, not from
                    // the institution's copy.
                    string leDfName = lePs.getDialogicalFramework().getName();
                    // Looks up the framework by name; a null result or a different instance means
                    // the main structure points at a framework the institution does not hold.
                    es.quatavan.welvinia.melbevan.common.model.DialogicalFramework leDf = institution.getDialogicalFramework(leDfName);
                    // Reference comparison, as in existingOntology: an equal but distinct
                    // framework object is still reported as 103.
                    if (lePs.getDialogicalFramework() != leDf)
                    {
                        string leName = institution.getName();
                        es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM msg = new es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM(leName, 2, 103);
                        // Both branches amount to storing leDfName, so the message carries the
                        // referenced framework's own name. existingPS, by contrast, stores the
                        // name of what the lookup found.
                        if (leDfName != null)
                            msg.setDF(leDfName);
                        else
                            msg.setDF(null);
                        return msg;
                    }
                }
            }
            return null;
        }
		
        /// <summary>
        /// Returns code 104 at level 2 only for a non-null institution that has no main
        /// performative structure. Its condition is the exact complement of the one in existingPS.
        /// </summary>
        public virtual es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM definedPS(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution)
        {
            if (institution != null && institution.getMainPerformativeStructure() == null)
            {
                string leName = institution.getName();
                es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM msg = new es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM(leName, 2, 104);
                return msg;
            }
            return null;
        }
		
        public virtual es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM existingPS(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution)
        {
            if (institution != null && institution.getMainPerformativeStructure() != null)
            {
                // The main structure must be the same object the institution returns under its
                // name; otherwise 105 is reported with the found name, or null when none matches.
                es.quatavan.welvinia.melbevan.common.model.PerformativeStructure lePs = institution.getPerformativeStructure(institution.getMainPerformativeStructure().getName());
                // Reference comparison, so a main structure that is equal to the held one but a
                // distinct object is still reported.
                if (institution.getMainPerformativeStructure() != lePs)
                {
                    string leName = institution.getName();
                    es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM msg = new es.quatavan.welvinia.melbevan.islander.verification.EInstitutionVM(leName, 2, 105);
                    if (lePs != null)
                        msg.setPS(lePs.getName());
                    else
                        msg.setPS(null);
                    return msg;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Leaves myElement null, so verify performs only the base checks until setEInstitution
        /// binds an institution.
        /// </summary>
        public EInstitutionV()
        {
            myElement = null;
        }
        
        /// <summary>
        /// Returns the typed field kept in step by setElement. It is null after the parameterless
        /// constructor.
        /// </summary>
        public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getEInstitution()
        {
            return myElement;
        }
        
        /// <summary>
        /// Delegates to setElement so myElement and the base element stay consistent.
        /// </summary>
        public virtual void setEInstitution(es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution)
        {
            setElement(eInstitution);
        }
        
        /// <summary>
        /// The base checks always run, even when no institution is bound. Only the steps that
        /// follow depend on myElement.
        /// </summary>
        public override void verify(java.util.List messages)
        {
            base.verify(messages);
            // Sub-verifiers run first, then the main-structure checks, so their messages precede
            // 102 to 105 in the list.
            if (myElement != null)
            {
                // Ontologies are verified before dialogical frameworks, so any ontology message
                // comes ahead of framework messages that refer to the same ontology.
                verifyOntologies(messages);
                verifyDialogicalFrameworks(messages);
                verifySceneTypes(messages);
                verifyPerformativeStructures(messages);
                // checkDF precedes checkPS, so 102 or 103 can appear together with 105 and always
                // come first. For example, a main structure the institution does not hold, and
                // which has no framework, yields 102 followed by 105.
                checkDF(messages);
                checkPS(messages);
            }
        }
    }
}
