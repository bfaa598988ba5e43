/*
 * Switches a CardLayout on a numeric panel to the card whose name is the combo box's selected
 * index written as a decimal string. The EnclosingMethod attribute ties it to
 * AgentPopulationGeneratorEditor's buildNumericPane, which supplies the layout, the panel and the
 * combo box.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

using java.awt;
using java.awt.@event;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.editor.AgentPopulationGeneratorEditor", "buildNumericPane", "()Ljavax.swing.JPanel;")]
	[Implements(new string[] { "java.awt.event.ActionListener" })]
	[Modifiers(Modifiers.Super)]
	[SourceFile("AgentPopulationGeneratorEditor.java")]
	[InnerClass(null, default(Modifiers))]
	internal sealed class ValueOptionsListener : java.lang.Object, ActionListener, EventListener
	{
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal CardLayout layout;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal JPanel numPane;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal JComboBox valueOptions;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal AgentPopulationGeneratorEditor editor;

		[LineNumberTable(new byte[] { 160, 168, 127, 22 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(ActionEvent actionEvent)
		{
			// For example, selecting the third option (index 2) shows the card named "2", so the
			// cards must be added under the names "0", "1" and so on. With no selection the index
			// is -1, and CardLayout does nothing when no card has that name.
			layout.show(numPane, new java.lang.StringBuilder().append("")
				.append(valueOptions.getSelectedIndex())
				.toString());
		}

		[LineNumberTable(280)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ValueOptionsListener(AgentPopulationGeneratorEditor editor, CardLayout layout, JPanel numPane, JComboBox valueOptions)
		{
			// All four references are fixed at construction and never reassigned.
			this.editor = editor;
			this.layout = layout;
			this.numPane = numPane;
			this.valueOptions = valueOptions;
		}
	}
}
