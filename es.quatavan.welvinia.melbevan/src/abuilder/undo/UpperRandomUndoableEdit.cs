/*
 * Records a change to a random numeric value generator's upper bound as an undoable edit. Each
 * edit holds an old and a new upper value: doEdit writes the new one to the model, and undo writes
 * the old one back after the base undo. The three-argument constructor takes both values
 * explicitly. The two-argument constructors read one of them from the model at construction time.
 * A null model makes whichever value would have been read from it default to 0.0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.net;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.renvilor.app;


namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[Serializable]
	[Implements(new string[] {"java.io.Serializable"})]
	[SourceFile("UpperRandomUndoableEdit.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	[Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/abuilder/RandomNumericValueGenerator;>;")]
	public class UpperRandomUndoableEdit : AbstractModelUndoableEdit
	{
		

		private const long serialVersionUID = 1L;

		// Value restored by undo; with the model at 10 and the (model, 20) constructor, this holds
		// 10.
		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		protected internal double oldValueUpper;

		// Value applied by doEdit; in the same example this holds 20, so doEdit sets 20 and undo
		// sets back 10.
		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		protected internal double newValueUpper;

		[LineNumberTable(new byte[]
		{
			86, 105, 131, 206, 139, 
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpperRandomUndoableEdit(RandomNumericValueGenerator model, double newValueUpper) : base(model)
		{
			if (model != null)
			{
				// The old value is captured here, so the edit must be built before the model's
				// upper value is changed, or old and new would match.
				this.setOldValueUpper(model.getUpperValue());
			}
			else
			{
				this.setOldValueUpper(0.0);
			}
			this.setNewValueUpper(newValueUpper);
		}

		[LineNumberTable(new byte[]
		{
			160, 128, 150
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			((RandomNumericValueGenerator)this.model).setUpperValue(this.newValueUpper);
		}

		[LineNumberTable(new byte[]
		{
			66, 105, 104, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpperRandomUndoableEdit(double oldValueUpper, RandomNumericValueGenerator model, double newValueUpper) : base(model)
		{
			// No value is read from the model, which suits callers that already know both bounds.
			this.setOldValueUpper(oldValueUpper);
			this.setNewValueUpper(newValueUpper);
		}

		[Modifiers(Modifiers.Public)]
		public virtual void setOldValueUpper(double oldValueUpper)
		{
			this.oldValueUpper = oldValueUpper;
		}

		[Modifiers(Modifiers.Public)]
		public virtual void setNewValueUpper(double newValueUpper)
		{
			this.newValueUpper = newValueUpper;
		}

		[LineNumberTable(new byte[]
		{
			49, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpperRandomUndoableEdit() : this(0.0, null, 0.0)
		{
		}

		[LineNumberTable(new byte[]
		{
			111, 105, 104, 131, 206, 
			171
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UpperRandomUndoableEdit(double oldValueUpper, RandomNumericValueGenerator model) : base(model)
		{
			// The new value is read from the model, so this form fits an edit recorded after the
			// model already holds the new upper bound.
			this.setOldValueUpper(oldValueUpper);
			if (model != null)
			{
				this.setNewValueUpper(model.getUpperValue());
			}
			else
			{
				this.setNewValueUpper(0.0);
			}
		}

		[Modifiers(Modifiers.Public)]
		public virtual double getoldValueUpper()
		{
			return this.oldValueUpper;
		}

		[Modifiers(Modifiers.Public)]
		public virtual double getNewValueUpper()
		{
			return this.newValueUpper;
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			160, 115, 102, 136, 182
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			// The model is null-checked here but not in doEdit, which casts and calls it directly.
			base.undo();
			if (this.model != null)
			{
				((RandomNumericValueGenerator)this.model).setUpperValue(this.oldValueUpper);
			}
		}

		[IKVM.Attributes.HideFromJava]
		protected UpperRandomUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
