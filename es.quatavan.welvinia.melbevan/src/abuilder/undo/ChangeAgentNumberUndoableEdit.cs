/*
 * Swaps the agent-number generator of a population generator between a stored old value and a
 * stored new value. The constructors differ in where these values come from. One takes the old
 * value from the model's current agent number before the change, one takes the new value from the
 * model after a change already made, and the three-argument form takes both values explicitly.
 * doEdit writes the new value. undo runs the base undo and then writes the old value back, but
 * only if there is a model.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/abuilder/AgentPopulationGenerator;>;")]
	public class ChangeAgentNumberUndoableEdit : global::es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(72, 105, 131, 206, 135, 135)]
		public ChangeAgentNumberUndoableEdit(global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator model, global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator newProperties) : base(model)
		{
			// The old value is read from the model here, so this constructor must run before the
			// new agent number is applied, or old and new will be the same. A null model records
			// null as the old value.
			if (model != null)
			{
				this.setOldProperties(model.getAgentNumber());
			}
			else
			{
				this.setOldProperties(null);
			}
			this.setNewProperties(newProperties);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 116, 150)]
		public override void doEdit()
		{
			((global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) this.model).setAgentNumber(this.newProperties);
		}
		
		/// <summary>
		/// Both values are given explicitly and stored as passed, including null. The model is not
		/// read.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(52, 105, 108, 140)]
		public ChangeAgentNumberUndoableEdit(global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator oldValueLower, global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator model, global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator newValueLower) : base(model)
		{
			this.setOldProperties(oldValueLower);
			this.setNewProperties(newValueLower);
		}
		
		public virtual void setOldProperties(global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator oldProperties)
		{
			this.oldProperties = oldProperties;
		}
		
		public virtual void setNewProperties(global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator newProperties)
		{
			this.newProperties = newProperties;
		}
		
		/// <summary>
		/// All three arguments are null, so the edit has no model until one is set through the base
		/// class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(35, 137)]
		public ChangeAgentNumberUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary>
		/// Use this form after the model already holds the new agent number. The current value is
		/// recorded as the new one, and the caller supplies what it replaced.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(97, 105, 103, 131, 206, 167)]
		public ChangeAgentNumberUndoableEdit(global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator oldProperties, global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator model) : base(model)
		{
			this.setOldProperties(oldProperties);
			if (model != null)
			{
				this.setNewProperties(model.getAgentNumber());
			}
			else
			{
				this.setNewProperties(null);
			}
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator getOldProperties()
		{
			return this.oldProperties;
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator getNewProperties()
		{
			return this.newProperties;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 102, 102, 136, 182)]
		public override void undo()
		{
			base.undo();
			// Unlike doEdit, which reaches the model without a null check, undo skips the write
			// when there is no model.
			if (this.model != null)
			{
				((global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) this.model).setAgentNumber(this.oldProperties);
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ChangeAgentNumberUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// This is written by doEdit. It may be null, which sets the model's agent number to null.
		/// </summary>
		private global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator newProperties;
		
		/// <summary>
		/// This is written back by undo. It is null whenever it was read from a null model.
		/// </summary>
		private global::es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator oldProperties;
	}
}
