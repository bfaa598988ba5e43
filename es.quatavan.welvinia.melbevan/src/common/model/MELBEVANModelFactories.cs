using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Single access point to all the model factories. Build components through these factories
    /// instead of building them directly.
    /// </summary>
    public interface MELBEVANModelFactories {
        /**
     * Returns the DFComponentFactory of this MELBEVANModelFactories.
     * 
     * @return the DFComponentFactory
     */
        /* readonly */ DFComponentFactory getDFComponentFactory();
        /**
     * Returns the EIComponentFactory of this MELBEVANModelFactories.
     * 
     *    @return the EIComponentFactory
     */
        /* readonly */ EIComponentFactory getEIComponentFactory();

        /// <summary>
        /// Builds an institution with the given name. The overload without arguments builds one
        /// without a name.
        /// </summary>
        ElectronicInstitution buildElectronicInstitution(String str);

        /**
     * Returns the InstanceFactory of this MELBEVANModelFactories.
     * 
     * @return the IntanceFactory.
     */
        /* readonly */ InstanceFactory getInstanceFactory();

        /**
     * Returns the PSComponentFactory of this MELBEVANModelFactories.
     * 
     * @return the PSComponentFactory
     */
        /* readonly */ PSComponentFactory getPSComponentFactory();

        /// <summary>
        /// Factory for matching patterns such as illocution, agent and variable patterns.
        /// </summary>
        PatternFactory getPatternFactory();
        /**
     * Returns the SceneTypeComponentFactory of this MELBEVANModelFactories.
     * 
     * @return the SceneComponentFactory
     */
        /* readonly */ SceneTypeComponentFactory getSceneTypeComponentFactory();

        /// <summary>
        /// Factory for basic, structured, function and enumeration types and their parts.
        /// </summary>
        TypeFactory getTypeFactory();

        ElectronicInstitution buildElectronicInstitution();
    }
}
