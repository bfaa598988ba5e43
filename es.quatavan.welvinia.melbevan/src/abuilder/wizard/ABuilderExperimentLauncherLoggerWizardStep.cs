/*
 * Shows the log of an experiment launch as the last wizard step and runs the launch on a separate
 * thread. When the step editor is requested, the step hides every button except Finish, listens to
 * the wizard panel, and starts a thread. That thread pauses for up to 500 ms and then calls back
 * into launchExperiment. The launcher gets the step itself as its logger, so its messages and the
 * step's own start and result messages all go to one message list. Pressing Finish asks the
 * launcher to stop the experiment with the same logger.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.lang;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.renvilor.gui.log;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;
using javax.swing;


namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary>
	/// Runs the launch off the caller's thread, so getWizardStepEditor returns its component
	/// without waiting for the launcher.
	/// </summary>
	[SourceFile("ABuilderExperimentLauncherLoggerWizardStep.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class LaunchExperimentThread : java.lang.Thread
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ABuilderExperimentLauncherLoggerWizardStep step;

		[LineNumberTable(189)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LaunchExperimentThread(ABuilderExperimentLauncherLoggerWizardStep step)
		{
			this.step = step;
		}

		[LineNumberTable(new byte[]
		{
			160, 82, 102, 200, 158, 
			131, 149, 139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			string monitor = "";
			// Object.wait requires holding the monitor, so the lock is taken first; the timed wait
			// pauses for up to 500 ms before launching.
			lock (monitor)
			{
				try
				{
					java.lang.Object.instancehelper_wait(monitor, 500L);
				}
				catch (InterruptedException)
				{
				}
			}
			// An interrupt only cuts the pause short; the launch still happens, because the
			// exception is swallowed.
			ABuilderExperimentLauncherLoggerWizardStep.accessLaunchExperiment(this.step);
		}
	}

	[Implements(new string[] {"es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger", "es.quatavan.welvinia.renvilor.wizard.WizardPanelListener"})]
	[SourceFile("ABuilderExperimentLauncherLoggerWizardStep.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class ABuilderExperimentLauncherLoggerWizardStep : DefaultABuilderWizardStep, ABuilderExperimentLauncherLogger, WizardPanelListener
	{
		

		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		protected internal MessageListController controller;

		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		protected internal AbstractABuilderExperimentLauncher launcher;

		// Lets the nested thread class reach the private launchExperiment.
		[LineNumberTable(87)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void accessLaunchExperiment(ABuilderExperimentLauncherLoggerWizardStep step)
		{
			step.launchExperiment();
		}

		[LineNumberTable(new byte[]
		{
			94, 103, 177, 142, 211, 255, 
			4, 73, 226, 58, 129, 251, 
			71
		})]
		[Modifiers(Modifiers.Private)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void launchExperiment()
		{
			DoubleResourceBundle localization = this.getLocalization();
			this.info(localization.getValue("START_LAUNCH_EXPERIMENT"));
			try
			{
				// The step passes itself as the launcher's logger, so messages logged by the
				// launcher land in this step's list between the start and result messages.
				if (this.launcher.launchExperiment(this))
				{
					this.info(localization.getValue("LAUNCHED_EXPERIMENT"));
				}
				else
				{
					this.error(localization.getValue("DID_NOT_LAUNCH_EXPERIMENT"));
				}
			}
			catch (System.Exception exception)
			{
				System.Exception ex = ByteCodeHelper.MapException<System.Exception>(exception, ByteCodeHelper.MapFlags.None);
				// Any exception, mapped from its Java form, becomes a localized error message with
				// the exception as its argument instead of propagating out of the thread.
				this.error(localization.getValue("ERROR_WHEN_LAUNCH_EXPERIMENT", new object[]
				{
					ex
				}));
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 113, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void info(string message)
		{
			// Level 0 marks informational messages in the controller; error uses level 2.
			this.controller.addMessage(message, 0);
		}

		[LineNumberTable(new byte[]
		{
			160, 126, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void error(string message)
		{
			this.controller.addMessage(message, 2);
		}

		[LineNumberTable(new byte[]
		{
			74, 137, 107, 145, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ABuilderExperimentLauncherLoggerWizardStep(AgentBuilder agentBuilder, AbstractABuilderExperimentLauncher launcher) : base(agentBuilder)
		{
			// The controller's view becomes the editor component, which getWizardStepEditor later
			// casts to MessageListView.
			this.controller = new MessageListController();
			this.setEditorComponent(this.controller.getView());
			this.launcher = launcher;
		}

		[LineNumberTable(new byte[]
		{
			160, 64, 136, 103, 145, 
			114, 102, 102, 102, 134, 
			231, 87, 134
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			Component wizardStepEditor = base.getWizardStepEditor(wizard);
			MessageListView messageListView = (MessageListView)wizardStepEditor;
			// Copies the view's tooltip onto the inner list so hovering over the list shows the
			// same text.
			messageListView.getMessageList().setToolTipText(messageListView.getToolTipText());

			// Registration and the thread start happen on each call, so calling this twice would
			// register the listener twice and start two launches.
			this.wizard.getWizardPanel().addWizardPanelListener(this);
			this.invisibleCancel();
			this.invisibleNext();
			this.invisiblePrevious();
            this.visibleFinish();
            
			new LaunchExperimentThread(this).start();
			return wizardStepEditor;
		}

		// Nothing happens on next, previous or cancel events; finishPerformed is the only listener
		// method that acts.
		[Modifiers(Modifiers.Public)]
		public virtual void nextPerformed(WizardPanel panel)
		{
		}

		[Modifiers(Modifiers.Public)]
		public virtual void previousPerformed(WizardPanel panel)
		{
		}

		[Modifiers(Modifiers.Public)]
		public virtual void cancelPerformed(WizardPanel panel)
		{
		}

		[LineNumberTable(new byte[]
		{
			160, 173, 141
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void finishPerformed(WizardPanel panel)
		{
			// Stops the experiment through the same launcher, with this step as the logger for its
			// messages.
			this.launcher.stopExperiment(this);
		}
	}
}
