/*
 * Appends a property value generator to a population generator's list of property values and
 * removes it again on undo. The population generator is the model held by the base class, and the
 * generator to add sits in the public generator field. doEdit appends to the end of the list. undo
 * calls the base undo and then removes the first entry that is the very same instance.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/abuilder/AgentPopulationGenerator;>;")]
	public class AddPropertyValueGeneratorUndoableEdit : global::es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(63, 105, 135)]
		public AddPropertyValueGeneratorUndoableEdit(global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator experiment, global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator generator) : base(experiment)
		{
			// Because the setter is virtual, an override in a subclass runs here before that
			// subclass's own constructor body has run.
			this.setPropertyValueGenerator(generator);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 68, 113, 131, 173)]
		public override void doEdit()
		{
			global::java.util.List propertyValues = ((global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) this.model).getPropertyValues();
			// When the model has no list, the edit does nothing. Nothing is added, and no error is
			// raised.
			if (propertyValues != null)
			{
				// The generator is appended even if it is already listed. For example, [g, x]
				// becomes [g, x, g], and undo then removes index 0 and leaves [x, g].
				propertyValues.add(this.generator);
			}
		}
		
		public virtual void setPropertyValueGenerator(global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator generator)
		{
			this.generator = generator;
		}
		
		/// <summary>
		/// Both the model and the generator start null, so a setter must be called before doEdit
		/// can reach a list.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(48, 136)]
		public AddPropertyValueGeneratorUndoableEdit() : this(null, null)
		{
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator getPropertyValueGenerator()
		{
			return this.generator;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(103, 102, 139, 113, 136, 103, 134, 110, 138, 104, 226, 58, 230, 75, 175)]
		public override void undo()
		{
			base.undo();
			if (this.model != null)
			{
				global::java.util.List propertyValues = ((global::es.quatavan.welvinia.melbevan.abuilder.AgentPopulationGenerator) this.model).getPropertyValues();
				// The lock only holds off other code that locks this same list object. It does not
				// stop code that changes the list without taking that lock.
				lock (propertyValues)
				{
					// The size is read once. This is safe because the loop stops right after the
					// single removal, so the reduced size is never used with a later index.
					int numPropertyValues = propertyValues.size();
					for (int i = 0; i < numPropertyValues; i++)
					{
						global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator generator = (global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator) propertyValues.get(i);
						// Matching is by reference, so a distinct generator that is merely equal
						// to this one is left in place.
						if (generator == this.generator)
						{
							propertyValues.remove(i);
							break;
						}
					}
				}
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected AddPropertyValueGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// The edit adds and removes exactly this instance, so replacing it between doEdit and undo
		/// makes undo look for the new object.
		/// </summary>
		public global::es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator generator;
	}
}
