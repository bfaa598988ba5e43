/*
 * Small Runnable and ActionListener helpers that each hold an Islander and forward work to it.
 * IslanderStartupTask opens the project named by its first argument, or restores a backup when
 * there are no arguments. AboutActionListener shows the about message, and the two focus tasks
 * request focus on either the tree view or the graph pane.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt.@event;
using java.lang;

namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class IslanderStartupTask : java.lang.Object, Runnable
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string[] args;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Islander islander;

		[LineNumberTable(548)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IslanderStartupTask(string[] args, Islander islander)
		{
			// The arguments are only stored here and are not read until run is called.
			this.args = args;
			this.islander = islander;
		}

		[LineNumberTable(new byte[]
	{
		161,
		185,
		146,
		214,
		176
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			// Only args[0] is used and any further arguments are ignored; a null or empty array
			// falls through to backup restoration.
			if (args != null && args.Length > 0)
			{
				islander.openIslanderProject(args[0]);
			}
			else
			{
				islander.backupManager.restoreBackup();
			}
		}
	}

	[Modifiers(Modifiers.Super)]
	internal sealed class AboutActionListener : java.lang.Object, ActionListener
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Islander islander;

		[LineNumberTable(1002)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AboutActionListener(Islander islander)
		{
			this.islander = islander;
		}

		[LineNumberTable(new byte[]
	{
		163,
		128,
		144
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(ActionEvent e)
		{
			// The about handler is looked up through a static accessor on Islander on every click.
			Islander.getAboutHandler(islander).showAboutMessage();
		}
	}

	[Modifiers(Modifiers.Super)]
	internal sealed class TreeFocusTask : java.lang.Object, Runnable
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Islander islander;

		[LineNumberTable(1553)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TreeFocusTask(Islander islander)
		{
			this.islander = islander;
		}

		[LineNumberTable(new byte[]
	{
		165,
		166,
		150
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			// The tree view is fetched when the task runs, not when it is built.
			Islander.requestFocusOn(islander, Islander.getTreeView(islander));
		}
	}

	[Modifiers(Modifiers.Super)]
	internal sealed class GraphFocusTask : java.lang.Object, Runnable
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Islander islander;

		[LineNumberTable(1605)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GraphFocusTask(Islander islander)
		{
			this.islander = islander;
		}

		[LineNumberTable(new byte[]
	{
		165,
		218,
		150
	})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			// graphPane is read when the task runs, so it targets whichever pane the Islander
			// holds at that moment.
			Islander.requestFocusOn(islander, islander.graphPane);
		}
	}
}
