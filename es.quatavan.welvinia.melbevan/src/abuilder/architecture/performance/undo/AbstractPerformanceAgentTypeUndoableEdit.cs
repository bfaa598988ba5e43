/*
 * Base for undoable edits on a performance agent type. It keeps a typed copy of the edited model
 * next to the untyped one in the base class, and setModel updates both.
 */
using System.Runtime.CompilerServices;

using System.Runtime.Serialization;

using System;

using IKVM.Attributes;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.undo
{

	[System.Serializable]
	public abstract class AbstractPerformanceAgentTypeUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{

		/// <summary>
		/// Typed view of the edited agent type; setModel assigns it.
		/// </summary>
		public PerformanceAgentType model;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			57, 135
		})]
		protected internal AbstractPerformanceAgentTypeUndoableEdit(PerformanceAgentType model) : base(model)
		{
		}

		/// <summary>
		/// Starts the edit with a null model, which can be supplied later through setModel.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			43, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractPerformanceAgentTypeUndoableEdit() : this(null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
			78, 108, 135
		})]
		public override void setModel(object model)
		{
			// The cast comes first, so a model of the wrong type throws before the base model is
			// changed, while a null model is accepted.
			this.model = (PerformanceAgentType)model;
			base.setModel(model);
		}

		[IKVM.Attributes.HideFromJava]
		protected AbstractPerformanceAgentTypeUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
