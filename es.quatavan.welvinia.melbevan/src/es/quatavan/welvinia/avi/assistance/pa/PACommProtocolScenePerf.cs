/*
 * Drives the PA's Comm scene as a small state machine keyed on the current scene state. At launch
 * in START, it informs the first PA player with a comm function built from a null argument. In W0,
 * on any message while in W0 or END, and on an inform comm, the selector is set to 1, which takes
 * the exit branch. Any other state throws IllegalStateException. exitScene lets the owning task
 * close this scene from outside, which PAPsAssistanceTask does when the Assistance scene is left.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.avi.assistance.performance;

namespace es.quatavan.welvinia.avi.assistance.pa
{
	public class PACommProtocolScenePerf : AbstractPACommProtocolScenePerf
	{

		[LineNumberTable(new byte[]
		{
			35, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PACommProtocolScenePerf()
			: base()
		{
		}

		[LineNumberTable(new byte[]
		{
			51, 140, 130, 99, 97, 173, 179, 130, 33, 198,
			97, 101, 97, 225, 61, 235, 70, 176, 99, 154,
			103, 197, 175, 130, 33, 199, 97, 101, 98, 226,
			61, 230, 70, 194, 180, 130, 33, 199, 97, 101,
			98, 226, 61, 230, 70, 162, 240, 71, 37, 235,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void launched()
		{
			string text = getStatus().getState();

			switch (text) {
				case START:
					var pa = getStatus().getPlayers("PA") [0];
					var comm = Ontology.buildComm(null);
					say("inform", pa, comm);
					break;
				case W0: {
					// The selector is fixed at 1, which picks the exit branch below.
					var action = 1;
					switch (action) {
						case 1:
							this.exit();
							break;
						case 2:
							var agent = getStatus().getPlayers() [0];
							var ag_comm = Ontology.buildComm(null);
							say("inform", agent, ag_comm);
							break;
						case 3:
							var pa2 = getStatus().getPlayers("PA") [0];
							var pa_comm = Ontology.buildComm(null);
							say("inform", pa2, pa_comm);
							break;
						default:
							throw new IllegalStateException("Undefined agent action.");
					}

					break;
				}
				default:
					throw new IllegalStateException("The agent has entered in an unexpected state.");
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 77, 108, 141, 140, 176, 98, 153, 103, 197,
			174, 130, 33, 198, 97, 101, 97, 225, 61, 230,
			70, 194, 179, 130, 33, 198, 97, 101, 97, 225,
			61, 230, 70, 162, 240, 71, 37, 235, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void said(SceneMessage message)
		{
			string text = getStatus().getState();
			// A string constant pattern compares by value, so this matches the END state name
			// rather than a reference.
			if (text is END) {
				this.exit();
				return;
			}
			if (text is W0) {
				var action = 1;
				switch (action) {
					case 1:
						this.exit();
						break;
					case 2:
						var agent = getStatus().getPlayers() [0];
						var ag_comm = Ontology.buildComm(null);
						say("inform", agent, ag_comm);
						break;
					case 3:
						var pa = getStatus().getPlayers("PA") [0];
						var pa_comm = Ontology.buildComm(null);
						say("inform", pa, pa_comm);
						break;
					default:
					throw new IllegalStateException("Undefined agent action.");
				}
				return;
			}
			// States other than END and W0 are rejected here, as they are in launched.
			throw new IllegalStateException("The agent has entered in an unexpected state.");
		}

		[LineNumberTable(new byte[]
		{
			160, 158, 98, 153, 103, 197, 174, 130, 33, 198,
			97, 101, 97, 225, 61, 230, 70, 194, 179, 130,
			33, 198, 97, 101, 97, 225, 61, 230, 70, 162,
			208
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void receivedInformComm(AgentAttribute sender, string argument0)
		{
			// The sender and argument are ignored, and the fixed selector makes the scene exit.
			var action = 1;
			switch (action) {
				case 1:
					this.exit();
					break;
				case 2:
					var agent = getStatus().getPlayers() [0];
					var ag_comm = Ontology.buildComm(null);
					say("inform", agent, ag_comm);
					break;
				case 3:
					var pa = getStatus().getPlayers("PA") [0];
					var pa_comm = Ontology.buildComm(null);
					say("inform", pa, pa_comm);
					break;
				default:
					throw new IllegalStateException("Undefined agent action.");
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 208, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void exitScene()
		{
			// Public so the task can end this scene. PAPsAssistanceTask.exitedAssistance calls it
			// through the agent.
			this.exit();
		}
	}
}
