/*
 * Appends a blank row to the launcher window's agent table model when its button fires, giving the
 * user an empty name and class pair to fill in. EnterAgentListener later reads column 0 of that
 * row as the agent name and column 1 as the class name.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[global::IKVM.Attributes.InnerClass(null, 0)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.awt.event.ActionListener" })]
	[global::IKVM.Attributes.EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI", "addAddListener", "()V")]
	[global::IKVM.Attributes.SourceFile("DefaultEIAgentLauncherGUI.java")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class AddAgentListener : global::System.Object, java.awt.@event.ActionListener
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(318)]
		internal AddAgentListener(es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui)
		{
			this.gui = gui;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 209, 127, 7 })]
		public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
		{
			// Two cells, matching the name and class columns. If the row is left unedited,
			// enterAgent receives an empty class name; the class lookup fails, and the failure is
			// shown as an error dialog.
			this.gui.agentData.addRow(new object[] { "", "" });
		}
	}
}
