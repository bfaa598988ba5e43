/*
 * Opens the performance project generator wizard for the current agent. Unlike the add and remove
 * actions, it changes nothing itself and records no edit.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Serializable]
	public class PerformanceCodeGenerationAction : AbstractPerformanceAgentTypeAction
	{
		[LineNumberTable(new byte[] { 36, 135 })]
		public PerformanceCodeGenerationAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 52, 242, 69, 141 })]
		protected internal override void doAgentAction()
		{
			// The wizard step is built from the builder and the agent field, then handed to
			// showWizardDialog; the work is left to that dialog.
			DefinePerformanceProjectGeneratorWizardStep definePerformanceProjectGeneratorWizardStep = new DefinePerformanceProjectGeneratorWizardStep(this.agentBuilder, this.agent);
			this.agentBuilder.showWizardDialog(definePerformanceProjectGeneratorWizardStep);
		}

		[HideFromJava]
		protected PerformanceCodeGenerationAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
