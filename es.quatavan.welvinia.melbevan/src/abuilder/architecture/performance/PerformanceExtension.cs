/*
 * Extension for the performance architecture. It creates the agent type and the wizard step that
 * defines code generation, builds the agent type's tree node, XML formatter and menu, and
 * recognises its own agent types. The wizard-step and tree-node methods cast the given agent type
 * to PerformanceAgentType, so they expect agent types that isValidABuilderAgentType accepts.
 */
using javax.swing;
using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action;
using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node;
using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.wizard;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.abuilder.node;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance
{
	/// <summary>
	/// The performance architecture: agent types whose agents are generated code (EI agents,
	/// tasks, scenes, transitions). Registered by adding its class name to the preference
	/// aBuilder.extension.classes.
	/// </summary>
	public class PerformanceExtension : AbstractABuilderExtension
	{
		public PerformanceExtension()
		{
		}

		public override ABuilderAgentType buildAgentType()
		{
			PerformanceAgentType performanceAgentType = new PerformanceAgentType();
			// Every agent type created here starts with this fixed name.
			performanceAgentType.setName("PerformanceExtensionAgentType");
			return performanceAgentType;
		}

		/// <summary>
		/// The code generation step of the agent type, placed between the two given steps.
		/// </summary>
		public override WizardStep getAgentTypeWizardStep(WizardStep previousStep, ABuilderAgentType agent, WizardStep nextStep)
		{
			// The cast fails for agent types of other extensions. The step runs against this
			// extension's builder.
			DefinePerformanceProjectGeneratorWizardStep step = new DefinePerformanceProjectGeneratorWizardStep(this.agentBuilder, (PerformanceAgentType)agent);
			step.setPreviousStep(previousStep);
			// The step is linked both ways, so the wizard can move back and forward through it.
			step.setNextStep(nextStep);
			return step;
		}

		public override ABuilderAgentTypeTreeNode buildABuilderAgentTypeTreeNode(ABuilderAgentType agent)
		{
			return new PerformanceAgentTypeTreeNode((PerformanceAgentType)agent);
		}

		public override bool isValidABuilderAgentType(ABuilderAgentType agent)
		{
			// Only instances of PerformanceAgentType belong to this extension; the other methods
			// rely on this test.
			return agent is PerformanceAgentType;
		}

		public override XMLABuilderAgentTypeFormatter getXMLABuilderAgentTypeFormatter(ABuilderProject project)
		{
			// A new formatter is made for each call, bound to the given project.
			return new es.quatavan.welvinia.melbevan.abuilder.architecture.performance.formatter.XMLPerformanceAgentTypeFormatter(project);
		}

		public override JMenu buildAgentTypeMenu(AgentBuilder agentBuilder)
		{
			// The main action supplies the menu's header. Add and remove pairs for EI agents,
			// tasks and scenes are separated, and code generation comes last.
			JMenu menu = new JMenu(new MainPerformanceAgentTypeAction(agentBuilder));
			menu.add(new AddEIAgentAction(agentBuilder));
			menu.add(new RemoveEIAgentGeneratorAction(agentBuilder));
			menu.addSeparator();
			menu.add(new AddTaskGeneratorAction(agentBuilder));
			menu.add(new RemoveTaskGeneratorAction(agentBuilder));
			menu.addSeparator();
			menu.add(new AddSceneGeneratorAction(agentBuilder));
			menu.add(new RemoveSceneGeneratorAction(agentBuilder));
			menu.addSeparator();
			menu.add(new PerformanceCodeGenerationAction(agentBuilder));
			return menu;
		}
	}
}
