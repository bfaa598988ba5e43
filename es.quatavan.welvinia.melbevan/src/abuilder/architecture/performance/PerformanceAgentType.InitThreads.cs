/*
 * Thread classes that run an agent's init call off the caller's thread, so the caller does not
 * wait for initialization to finish. Each class holds the agent and a PerformanceAgentType, though
 * run uses only the agent. Exceptions from init are caught inside run. The two init threads log
 * them under the PerformanceAgentType logger, while AgentStartThread prints a fixed message to
 * standard error without the exception.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.oms.mas.melbevan;
using ikvm.@internal;
using org.apache.log4j;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance
{
	internal sealed class OMSMelbevanAgentInitThread : java.lang.Thread
	{
		internal OMSMelbevanAgent agent;
		internal PerformanceAgentType agentType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal OMSMelbevanAgentInitThread(PerformanceAgentType agentType, OMSMelbevanAgent agent)
		{
			this.agentType = agentType;
			this.agent = agent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			try
			{
				this.agent.init();
			}
			catch (Exception e)
			{
				// The error is written only when the logger accepts the ERROR level. Otherwise the
				// failure is dropped and the thread simply ends.
				Logger logger = Logger.getLogger(ClassLiteral<PerformanceAgentType>.Value);
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error("Could not init the OMSMelbevanAgent '" + this.agent + "'.", e);
				}
			}
		}
	}

	internal sealed class EIAgentInitThread : java.lang.Thread
	{
		internal EIAgent agent;
		internal PerformanceAgentType agentType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EIAgentInitThread(PerformanceAgentType agentType, EIAgent agent)
		{
			this.agentType = agentType;
			this.agent = agent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			try
			{
				this.agent.init();
			}
			catch (Exception e)
			{
				Logger logger = Logger.getLogger(ClassLiteral<PerformanceAgentType>.Value);
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error("Could not initialized the EIAgent '" + this.agent + "'.", e);
				}
			}
		}
	}

	/// <summary>
	/// Also runs init on an OMSMelbevanAgent, like OMSMelbevanAgentInitThread, but reports a
	/// failure differently.
	/// </summary>
	internal sealed class AgentStartThread : java.lang.Thread
	{
		internal OMSMelbevanAgent agent;
		internal PerformanceAgentType agentType;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AgentStartThread(PerformanceAgentType agentType, OMSMelbevanAgent agent)
		{
			this.agentType = agentType;
			this.agent = agent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void run()
		{
			try
			{
				this.agent.init();
			}
			catch (Exception)
			{
				// Neither the agent nor the exception appears in this message, and no logger is
				// used.
				java.lang.System.err.println("Can't start an agent.");
			}
		}
	}
}
