/*
 * Removes one property value generator from an agent population generator's property-value list as
 * an undoable edit, and puts it back on undo. The constructor records the model and the generator
 * to remove. doEdit finds that generator by reference and deletes it, while undo first runs the
 * base undo and then appends the generator to the same list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.util;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.renvilor.app;


namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[Serializable]
	[Implements(new string[] {"java.io.Serializable"})]
	[SourceFile("RemovePropertyValueGeneratorUndoableEdit.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	[Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/abuilder/AgentPopulationGenerator;>;")]
	public class RemovePropertyValueGeneratorUndoableEdit : AbstractModelUndoableEdit
	{
		

		private const long serialVersionUID = 1L;

		// The generator instance to remove; doEdit matches it by reference (==), not by equality,
		// so an equal but distinct object is never removed.
		[Modifiers(Modifiers.Public)]
		public PropertyValueGenerator generator;

		[LineNumberTable(new byte[]
		{
			63, 105, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemovePropertyValueGeneratorUndoableEdit(AgentPopulationGenerator experiment, PropertyValueGenerator generator) : base(experiment)
		{
			// Stored through the virtual setter rather than assigned directly, so a subclass
			// override of setPropertyValueGenerator also runs during construction.
			this.setPropertyValueGenerator(generator);
		}

		[LineNumberTable(new byte[]
		{
			119, 113, 136, 103, 134, 
			110, 138, 104, 226, 58, 
			230, 75, 143
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			List list = ((AgentPopulationGenerator)model).getPropertyValues();
			// The list itself is the lock, so the scan and the removal act on one consistent view
			// for any other code that also locks this list.
			lock (list)
			{
				int size = list.size();
				int index = 0;
				while (true)
				{
					if (index >= size)
					{
						break;
					}
					PropertyValueGenerator propertyValueGenerator = (PropertyValueGenerator)list.get(index);
					if (propertyValueGenerator == this.generator)
					{
						// Removes by index, not by value, so only the slot matched by reference
						// goes; if the generator is absent the loop ends at size with the list
						// unchanged.
						list.remove(index);
						break;
					}
					index++;
				}
			}
		}

		[Modifiers(Modifiers.Public)]
		public virtual void setPropertyValueGenerator(PropertyValueGenerator generator)
		{
			this.generator = generator;
		}

		[LineNumberTable(new byte[]
		{
			48, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemovePropertyValueGeneratorUndoableEdit() : this(null, null)
		{
		}

		[Modifiers(Modifiers.Public)]
		public virtual PropertyValueGenerator getPropertyValueGenerator()
		{
			return this.generator;
		}

		[LineNumberTable(new byte[]
		{
			103, 102, 136, 113, 99, 
			173
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			if (this.model != null)
			{
				List propertyValues = ((AgentPopulationGenerator)this.model).getPropertyValues();
				if (propertyValues != null)
				{
					// Appends at the end instead of the old index: removing B from [A, B, C] and
					// undoing gives [A, C, B].
					propertyValues.add(this.generator);
				}
			}
		}

		[IKVM.Attributes.HideFromJava]
		protected RemovePropertyValueGeneratorUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
