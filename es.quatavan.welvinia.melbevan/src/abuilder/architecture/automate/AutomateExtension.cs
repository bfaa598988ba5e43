/*
 * Plugs the automate agent type into the agent builder: it creates new AutomateAgentType instances
 * and supplies the matching wizard step, tree node, XML formatter and menu. The wizard step and
 * tree node methods cast their argument to AutomateAgentType without checking, so an argument of
 * another type throws InvalidCastException. isValidABuilderAgentType is the type test.
 */
using javax.swing;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.formatter;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.node;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.wizard;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.abuilder.node;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate
{
	public class AutomateExtension : AbstractABuilderExtension
	{
		public AutomateExtension()
		{
		}

		public override ABuilderAgentType buildAgentType()
		{
			// The default constructor leaves name and description null; only the name is filled in
			// here.
			AutomateAgentType automateAgentType = new AutomateAgentType();
			automateAgentType.setName("AutomateExtensionAgentType");
			return automateAgentType;
		}

		public override WizardStep getAgentTypeWizardStep(WizardStep previousStep, ABuilderAgentType agent, WizardStep nextStep)
		{
			AutomateAgentType automateAgent = (AutomateAgentType)agent;
			// Links the new step between the given neighbours so that wizard navigation passes
			// through it.
			DefineAutomateAgentTypeWizardStep defineAutomateAgentTypeWizardStep = new DefineAutomateAgentTypeWizardStep(this.agentBuilder, automateAgent);
			defineAutomateAgentTypeWizardStep.setPreviousStep(previousStep);
			defineAutomateAgentTypeWizardStep.setNextStep(nextStep);
			return defineAutomateAgentTypeWizardStep;
		}

		public override ABuilderAgentTypeTreeNode buildABuilderAgentTypeTreeNode(ABuilderAgentType agent)
		{
			return new AutomateAgentTypeTreeNode((AutomateAgentType)agent);
		}

		public override bool isValidABuilderAgentType(ABuilderAgentType agent)
		{
			return agent is AutomateAgentType;
		}

		public override XMLABuilderAgentTypeFormatter getXMLABuilderAgentTypeFormatter(ABuilderProject project)
		{
			return new XMLAutomateAgentTypeFormatter(project);
		}

		public override JMenu buildAgentTypeMenu(AgentBuilder agentBuilder)
		{
			// The menu is titled by the main action, followed by three pairs of add and remove
			// actions, for agent, task and scene generators, split by separators.
			JMenu automateExtensionMenu = new JMenu(new MainAutomateAgentTypeAction(agentBuilder));
			automateExtensionMenu.add(new AddEIAgentAction(agentBuilder));
			automateExtensionMenu.add(new RemoveEIAgentGeneratorAction(agentBuilder));
			automateExtensionMenu.addSeparator();
			automateExtensionMenu.add(new AddTaskGeneratorAction(agentBuilder));
			automateExtensionMenu.add(new RemoveTaskGeneratorAction(agentBuilder));
			automateExtensionMenu.addSeparator();
			automateExtensionMenu.add(new AddSceneGeneratorAction(agentBuilder));
			automateExtensionMenu.add(new RemoveSceneGeneratorAction(agentBuilder));
			return automateExtensionMenu;
		}
	}
}
