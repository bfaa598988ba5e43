/*
 * Steers a PA agent through the psAssistance sequence of scenes. Leaving Initial sends the agent
 * through the enterPA transition into both Assistance and Comm. Entering each one launches the
 * matching protocol performance and records either the scene id or the performance on the PAAgent.
 * Leaving Assistance or Comm moves the agent to Final through exit, and leaving Assistance also
 * closes the Comm performance that enteredComm stored. Leaving Final waits about one second and
 * then shuts the agent down.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.avi.assistance.performance;

namespace es.quatavan.welvinia.avi.assistance.pa
{
	public class PAPsAssistanceTask : AbstractPAPsAssistanceTask
	{

		[LineNumberTable(71)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PAPsAssistanceTask()
		{
		}

		[LineNumberTable(new byte[]
		{
			43, 103, 104, 109, 173, 104, 109, 173, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void exitedInitial(ConversationAttribute scene)
		{
			// The Assistance target uses CreateNodeWay while Comm uses a plain WayAttribute. Both
			// are entered in the PA role within one transition.
			var scenes = new WayAttribute[]{
				new CreateNodeWay(),
				new WayAttribute() 
			};

			scenes[0].setSceneName(ASSISTANCE);
			scenes[0].setRole("PA");

			scenes[1].setSceneName (COMM);
			scenes[1].setRole("PA");

			base.goAccessScenes(scene, ENTER_PA, scenes);

		}

		[LineNumberTable(new byte[]
		{
			75, 102, 106, 118, 127, 26
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void enteredAssistance(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
			var assistance = new PAAssistanceProtocolScenePerf();
			base.launch(assistance, to, status);
			((PAAgent)(base.myAgent)).setIdAssistance(to.getIdentifier());
			java.lang.System.@out.println(base.myAgent.getName() + " have created Assistance scene with Id " + to.getIdentifier());
		}

		[LineNumberTable(new byte[]
		{
			99, 102, 107, 139, 141, 117
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void exitedAssistance(ConversationAttribute scene, ScenePerf performance)
		{
			var location = new WayAttribute();
			location.setSceneName(FINAL);
			location.setRole("PA");
			// After requesting the move to Final, this ends the Comm scene through the performance
			// that enteredComm saved on the agent.
			goAccessScenes(scene, EXIT, location);
			((PAAgent)(base.myAgent)).getCommunicationPerformance().exitScene();
		}

		protected internal override void enteredFinal(ConversationAttribute from, ConversationAttribute to)
		{
		}

		[LineNumberTable(new byte[]
		{
			160, 76, 100, 40, 157, 129, 198, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void exitedFinal(ConversationAttribute scene)
		{
			try {
				// Ten sleeps of 100 ms give roughly one second before shutdown. If interrupted,
				// the stack trace is printed and shutdown still runs.
				for (int i = 0; i < 10; i++) {
					Thread.sleep(100L);
				}
			} catch (InterruptedException ie) {
				ie.printStackTrace();
			}
			shutdown();
		}

		[LineNumberTable(new byte[]
		{
			160, 106, 102, 106, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void enteredComm(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
			var perf = new PACommProtocolScenePerf();
			// The performance is kept on the agent so that exitedAssistance can later call its
			// exitScene.
			base.launch(perf, to, status);
			((PAAgent)(base.myAgent)).setCommunicationPerformance(perf);
		}

		[LineNumberTable(new byte[]
		{
			160, 129, 102, 107, 139, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void exitedComm(ConversationAttribute scene, ScenePerf performance)
		{
			WayAttribute wayAttribute = new WayAttribute();
			wayAttribute.setSceneName(FINAL);
			wayAttribute.setRole("PA");
			goAccessScenes(scene, EXIT, wayAttribute);
		}
	}
}
