/*
 * Runs an agent's init on its own thread, so DefaultEIAgentLauncher.enterAgent returns as soon as
 * the agent object is built and the thread is started. An exception from init stays inside this
 * thread: it is logged at FATAL through the launcher's logger and never reaches enterAgent's
 * caller. A null return from enterAgent therefore only means that construction succeeded.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	[global::IKVM.Attributes.InnerClass(null, 0)]
	[global::IKVM.Attributes.EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncher", "enterAgent", "(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Throwable;")]
	[global::IKVM.Attributes.SourceFile("DefaultEIAgentLauncher.java")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class AgentInitThread : global::java.lang.Thread
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent agent;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncher launcher;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(219)]
		internal AgentInitThread(es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultEIAgentLauncher launcher, es.quatavan.welvinia.melbevan.abuilder.layers.performance.EIAgent agent)
		{
			this.launcher = launcher;
			this.agent = agent;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 108, 253, 69, 226, 60, 97, 119, 182 })]
		public override void run()
		{
			try
			{
				this.agent.init();
			}
			catch (global::System.Exception exception)
			{
				// The launcher's logger field is read when the failure happens, so this is the
				// logger that start may have put in place, not necessarily the one present when
				// the thread was created.
				if (this.launcher.logger.isEnabledFor(global::org.apache.log4j.Level.FATAL))
				{
					this.launcher.logger.fatal("Can't start an agent.", exception);
				}
			}
		}
	}
}
