/*
 * Two helper classes each hold the SimpleAgentBuilderGUI that creates them and reach it only
 * through its static access methods. The window adapter hands a closing window to the GUI's close
 * routine. The thread runs the GUI's project generator and passes it the GUI's log pane.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SimpleAgentBuilderGUI", "initGUI", "()V")]
	[SourceFile("SimpleAgentBuilderGUI.java")]
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class GuiWindowAdapter : java.awt.@event.WindowAdapter
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal SimpleAgentBuilderGUI gui;

		[LineNumberTable(new byte[]
		{
			160, 234,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void windowClosing(java.awt.@event.WindowEvent e)
		{
			// This does no closing of its own; the window's reaction to closing is whatever the
			// GUI's close routine does.
			SimpleAgentBuilderGUI.accessCloseSimpleAgentBuilder(this.gui);
		}

		[LineNumberTable(345)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GuiWindowAdapter(SimpleAgentBuilderGUI gui)
		{
			this.gui = gui;
		}
	}

	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SimpleAgentBuilderGUI", "generateCode", "()V")]
	[SourceFile("SimpleAgentBuilderGUI.java")]
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class CodeGenerationThread : java.lang.Thread
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal SimpleAgentBuilderGUI gui;

		[LineNumberTable(new byte[]
		{
			163, 19,
			124
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			// Generation runs on this thread rather than the Swing event thread, so the GUI's log
			// pane is handed to the generator from off that thread.
			SimpleAgentBuilderGUI.accessProjectGenerator(this.gui).generate(SimpleAgentBuilderGUI.accessLogPane(this.gui));
		}

		[LineNumberTable(899)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CodeGenerationThread(SimpleAgentBuilderGUI gui)
		{
			this.gui = gui;
		}
	}
}
