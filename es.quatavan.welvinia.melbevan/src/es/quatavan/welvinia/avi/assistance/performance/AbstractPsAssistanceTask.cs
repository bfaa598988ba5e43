/*
 * Holds the scene and transition names shared by the psAssistance tasks, and shuts the agent down
 * when a scene times out.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractPsAssistanceTask : DefaultTask
	{

		public const string PS_NAME = "psAssistance";

		public const string ASSISTANCE = "Assistance";

		public const string COMM = "Comm";

		public const string FINAL = "Final";

		public const string INITIAL = "Initial";

		public const string ENTER_PA = "enterPA";

		public const string ENTER_RT_AG = "enterRtAg";

		public const string EXIT = "exit";

		[LineNumberTable(new byte[]
		{
			70, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractPsAssistanceTask()
		{
		}

		[LineNumberTable(new byte[]
		{
			92, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void finishedByTimeout(ConversationAttribute from, string role)
		{
			// Any timeout shuts the agent down, whatever the scene or role.
			shutdown();
		}
	}
}
