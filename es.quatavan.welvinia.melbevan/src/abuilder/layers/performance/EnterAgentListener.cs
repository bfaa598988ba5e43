/*
 * Enters each agent selected in the launcher window's table when its button fires. A selected row
 * supplies the agent name from column 0 and the class name from column 1, and both go to
 * DefaultEIAgentLauncher.enterAgent. A failing row shows an error dialog and the loop moves on to
 * the next row, so one click can raise several dialogs. With nothing selected, only a prompt to
 * select first is shown.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[global::IKVM.Attributes.InnerClass(null, 0)]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.awt.event.ActionListener" })]
	[global::IKVM.Attributes.EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI", "addEnterListener", "()V")]
	[global::IKVM.Attributes.SourceFile("DefaultEIAgentLauncherGUI.java")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class EnterAgentListener : global::System.Object, java.awt.@event.ActionListener
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(287)]
		internal EnterAgentListener(es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncherGUI gui)
		{
			this.gui = gui;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 179, 113, 103, 106, 122, 122, 116, 100, 242, 59, 235, 73, 144 })]
		public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
		{
			int[] rows = this.gui.agentTable.getSelectedRows();
			if (rows.Length != 0)
			{
				for (int i = 0; i < rows.Length; i++)
				{
					// Cells are cast to string, so a cell holding some other type would throw here
					// and stop the remaining rows.
					string agentName = (string)this.gui.agentData.getValueAt(rows[i], 0);
					string agentClass = (string)this.gui.agentData.getValueAt(rows[i], 1);
					// A null result only means the agent object was built and its init thread
					// started; init failures are logged by that thread instead.
					global::System.Exception ex = this.gui.launcher.enterAgent(agentName, agentClass);
					if (ex != null)
					{
						this.gui.showErrorDialog("CAN_NOT_ENTER", ex);
					}
				}
			}
			else
			{
				this.gui.showErrorDialog("ERROR_SELECT_FIRST");
			}
		}
	}
}
