/*
 * A flow chart node that takes inputs through its multiple-input base and holds one outgoing
 * SimpleEdge and a list of scene actions. Both start null and are plain fields, set and read
 * through accessors without checks.
 */
using System.Collections.Generic;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	[global::IKVM.Attributes.Implements(new string[] {"es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SingleOutputNode"})]
	public class ActionSequenceNode : global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DefaultMultipleInputNode, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SingleOutputNode
	{
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SimpleEdge outEdge;
		// Stored as the reference passed to setSceneActions, not a copy, so a caller that changes
		// the returned list changes the node's actions.
		protected internal global::java.util.List actions;
		public virtual global::java.util.List getSceneActions()
		{
			return this.actions;
		}
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SimpleEdge getOutEdge()
		{
			return this.outEdge;
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {30, 104, 103, 103})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ActionSequenceNode()
		{
			// Both stay null until their setters are called, so callers of the getters must handle
			// null.
			this.outEdge = null;
			this.actions = null;
		}
		public virtual void setOutEdge(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SimpleEdge outEdge)
		{
			this.outEdge = outEdge;
		}
		public virtual void setSceneActions(global::java.util.List actions)
		{
			this.actions = actions;
		}
	}
}
