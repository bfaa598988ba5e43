/*
 * Builds the seven top-level institution components: Ontology, DialogicalFramework,
 * PerformativeStructure, SceneType, Norm, IllocutionScheme and World. Each has two builders, one
 * taking a String and one with no argument.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface EIComponentFactory {
        Ontology buildOntology(String str);

        DialogicalFramework buildDialogicalFramework(String str);

        PerformativeStructure buildPerformativeStructure(String str);

        SceneType buildSceneType(String str);

        Norm buildNorm(String str);

        IllocutionScheme buildIllocutionScheme(String str);

        World buildWorld(String str);

        Ontology buildOntology();

        DialogicalFramework buildDialogicalFramework();

        PerformativeStructure buildPerformativeStructure();

        SceneType buildSceneType();

        IllocutionScheme buildIllocutionScheme();

        Norm buildNorm();

        World buildWorld();
    }
}
