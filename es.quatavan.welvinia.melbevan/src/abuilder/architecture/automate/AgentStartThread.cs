/*
 * Runs a single ReactiveEIAgent's init on a separate thread, so the code that starts the thread
 * does not wait for initialization. An exception from init is printed to standard error and ends
 * the thread; the caller is not told of the failure.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.Internal;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.architecture.automate.AutomateAgentType", "startAgent", "(Les.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration;Les.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveAgentConfig;Les.quatavan.welvinia.melbevan.ameli.EInstitutionHelper;)V")]
	[Modifiers(Modifiers.Super)]
	[SourceFile("AutomateAgentType.java")]
	internal sealed class AgentStartThread : java.lang.Thread
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent agent;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal AutomateAgentType automateAgentType;

		[LineNumberTable(514)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AgentStartThread(AutomateAgentType automateAgentType, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveEIAgent agent)
		{
			this.automateAgentType = automateAgentType;
			this.agent = agent;
		}

		[LineNumberTable(new byte[] { 161, 147, 221, 226, 61, 129, 139 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			try
			{
				// Runs only once start() is called; the constructor only stores the references.
				this.agent.init();
			}
			catch (Exception exception)
			{
				Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
				// Printed rather than rethrown, so a failed init ends only this thread.
				java.lang.System.err.println(ex);
			}
		}
	}
}
