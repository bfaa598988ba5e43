using System; 
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Root of the model. It owns the ontologies, frameworks, structures, scene types, norms and
    /// illocution schemes, and looks each of them up by name.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named", "es.quatavan.welvinia.melbevan.common.model.Describable", "es.quatavan.welvinia.melbevan.common.model.Propertyable"})]
    public interface ElectronicInstitution : Named, java.lang.Comparable, Describable, Propertyable {
        // Lookup by name, which may return null when nothing matches.
        SceneType getSceneType(String s);

        /**
     * Main performative structure is a performative structure representing
     * the main protocol of an institution.
     * 
     * @return a PerformativeStructure that is the main performative structure
     *         of this electronic institution.
     */
        PerformativeStructure getMainPerformativeStructure();
        /**
     * Returns a read-only list of PerformativeStructures
     * 
     * @return a read-only list of performative structures
     * 
     */
        /* readonly */ java.util.List getPerformativeStructures();
        /**
     * DialogicalFramworks returns a read-only list of dialogical frameworks
     * 
     * @return a read-only list of dialogical frameworks
     */
        /* readonly */ java.util.List getDialogicalFrameworks();
        /**
     * Ontologies returns a read-only list of ontologies.
     * 
     * @return a read-only list of ontologies
     */
        /* readonly */ java.util.List getOntologies();
        /**
     * SceneTypes returns a read-only list of scene types
     * 
     * @return a list os scene types
     */
        /* readonly */ java.util.List getSceneTypes();

        // The single World of this institution.
        World getWorld();

        /**
     * Norms returns a read-only list of norms defined in this electronic institution
     * 
     * @return a read-only list of norms
     * 
     */
        /* readonly */ java.util.List getNorms();
        /**
     * IllocutionSchemes returns a read-only list of illocutions scheme defined in this
     * electronic institution.
     * 
     * @return a read-only list of illocution schemes
     * 
     */
        /* readonly */ java.util.List getIllocutionSchemes();

        // The main structure should be one of the structures in getPerformativeStructures.
        void setMainPerformativeStructure(PerformativeStructure ps);

        void setWorld(World w);

        // The remaining getters are lookups by name, in the same way as getSceneType.
        IllocutionScheme getIllocutionScheme(String s);

        PerformativeStructure getPerformativeStructure(String s);

        Ontology getOntology(String s);

        DialogicalFramework getDialogicalFramework(String s);

        Norm getNorm(String s);
    }

}
