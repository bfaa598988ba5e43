/*
 * Removes each selected row from the launcher window's agent table when its button fires. If
 * nothing is selected, it shows a prompt to select first.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[global::IKVM.Attributes.InnerClass(null, 0)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.awt.event.ActionListener" })]
	[global::IKVM.Attributes.EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI", "addRemoveListener", "()V")]
	[global::IKVM.Attributes.SourceFile("DefaultEIAgentLauncherGUI.java")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class RemoveAgentListener : global::System.Object, java.awt.@event.ActionListener
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(336)]
		internal RemoveAgentListener(es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui)
		{
			this.gui = gui;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 228, 113, 132, 103, 53, 200, 176 })]
		public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
		{
			int[] array = this.gui.agentTable.getSelectedRows();
			if (array.Length != 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					// Each removal shifts later rows up by one, so the i-th index is reduced by i;
					// this relies on the indices ascending, as JTable returns them. With rows 1, 3
					// and 4 selected: removeRow(1), then 3-1=2, then 4-2=2, which removes the rows
					// first at 3 and 4.
					this.gui.agentData.removeRow(array[i] - i);
				}
			}
			else
			{
				this.gui.showErrorDialog("ERROR_SELECT_FIRST");
			}
		}
	}
}
