/*
 * Adapts a performative structure environment to the expression-manager contract. The conversation
 * comes from the environment's initial node instance and the ontology from its model's dialogical
 * framework, while history, states, properties and variables are not supplied and come back as
 * null.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel{
	public class PerformativeStructureExpressionManager : es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressionManager
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment environment;
		
		/// <summary>
		/// The logger category is the class's full name, a dot, then the environment's instance, so
		/// each environment logs under its own name.
		/// </summary>
		public PerformativeStructureExpressionManager(es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment environment) : base(global::org.apache.log4j.Logger.getLogger(typeof(es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureExpressionManager).FullName + '.' + environment.getInstance()), environment.getManager())
		{
			this.environment = environment;
		}
		
		public override es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getConversation()
		{
			return environment.getInitialNodeInstance();
		}
		
		public override es.quatavan.welvinia.melbevan.common.model.Ontology getOntology()
		{
			return environment.getModel().getDialogicalFramework().getOntology();
		}
		
		public override es.quatavan.welvinia.melbevan.ameli.kernel.scene.Historia getHistory()
		{
			return null;
		}
		
		public override java.util.List getStates()
		{
			return null;
		}
		
		public override java.util.List getProperties()
		{
			return null;
		}
		
		public override java.util.List getVariables()
		{
			return null;
		}
	}
}
