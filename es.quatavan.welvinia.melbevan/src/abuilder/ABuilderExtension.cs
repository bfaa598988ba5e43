/*
 * Plugs one agent architecture into the builder. It receives the builder, gives the architecture's
 * name and description, creates and validates agent types, and supplies the wizard step, tree
 * node, XML formatter and menu that go with those types.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder
{
	public interface ABuilderExtension
	{
		void setAgentBuilder(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder);
		
		string getAgentTypeArchitectureName();
		
		string getAgentTypeArchitectureDescription();
		
		global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType buildAgentType();
		
		/// <summary>
		/// Takes the agent type being edited along with two other wizard steps, and returns the
		/// step for that type.
		/// </summary>
		global::es.quatavan.welvinia.renvilor.wizard.WizardStep getAgentTypeWizardStep(global::es.quatavan.welvinia.renvilor.wizard.WizardStep firstStep, global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType, global::es.quatavan.welvinia.renvilor.wizard.WizardStep secondStep);
		
		global::es.quatavan.welvinia.melbevan.abuilder.node.ABuilderAgentTypeTreeNode buildABuilderAgentTypeTreeNode(global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType);
		
		bool isValidABuilderAgentType(global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType);
		
		/// <summary>
		/// The formatter is obtained per project, so each project passed in can yield its own
		/// formatter.
		/// </summary>
		global::es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderAgentTypeFormatter getXMLABuilderAgentTypeFormatter(global::es.quatavan.welvinia.melbevan.abuilder.ABuilderProject project);
		
		global::javax.swing.JMenu buildAgentTypeMenu(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder);
	}
}
