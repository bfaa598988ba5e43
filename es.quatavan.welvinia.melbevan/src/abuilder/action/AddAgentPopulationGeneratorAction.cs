/*
 * Adds agent population generators by asking the builder's wizard factory for the matching wizard
 * and handing it the experiment this action inherits from its base class.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.action {
	/// <summary>
	/// Adds an <CODE>AgentPopulationGenerator</CODE>.
	/// @since 0.0.0.2
	/// @version 0.0.0.3
	/// </summary>
	// @:e-institutions-extension 
	[Serializable]
	public class AddAgentPopulationGeneratorAction: AbstractABuilderExperimentAction {
		public AddAgentPopulationGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

        protected internal override void doExperimentAction()
        {
            ABuilderWizardFactory factory = this.agentBuilder.getWizardFactory();
            // Whatever the wizard does with the experiment is up to the factory; this method only
            // opens it.
            factory.showWizardForAddAgentPopulationGenerators(this.experiment);
        }
    }
}
