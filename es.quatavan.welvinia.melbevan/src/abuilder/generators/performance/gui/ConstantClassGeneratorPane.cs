/*
 * Edit pane for a ConstantClassGenerator, built on ClassGeneratorPane. It keeps its own typed
 * reference to the generator alongside whatever the base pane holds, and links the pane's property
 * bundle to one made from the ClassGeneratorPane class.
 */
using System;
using System.Runtime.Serialization;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable()]
	public class ConstantClassGeneratorPane : es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane
	{
		protected internal ConstantClassGenerator generator;
		
		public ConstantClassGeneratorPane(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences) : base(userPreferences)
		{
			// Both public constructors attach the same grandparent bundle, built from the
			// ClassGeneratorPane class, to paneProperties.
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle value = this.paneProperties;
			value.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane>.Value));
			// Stays null until setEditElement supplies a generator.
			this.generator = null;
		}
		
		public ConstantClassGeneratorPane(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator generator, es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences) : base(generator, userPreferences)
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle value = this.paneProperties;
			value.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane>.Value));
			this.generator = generator;
		}
		
		protected internal override void setEditElement(object @object)
		{
			// The base pane handles the element first. The cast then throws InvalidCastException
			// for anything that is not a ConstantClassGenerator, while null passes through and
			// clears the field.
			base.setEditElement(@object);
			this.generator = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator)@object;
		}
		
		protected ConstantClassGeneratorPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
