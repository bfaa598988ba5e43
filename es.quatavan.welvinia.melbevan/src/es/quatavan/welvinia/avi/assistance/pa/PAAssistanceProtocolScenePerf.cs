/*
 * Runs the PA side of the Assistance scene. Once at least one RtAg player is present, it informs
 * the first RtAg that the scene has started. It answers each parameter request by asking the PA
 * agent for the data and sending the result back as a response. launched and entered both check
 * quorum, so the start message goes out whether the RtAg was present at launch or arrives while
 * the scene is in START. An inform close from the sender makes the performance leave the scene.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using Ontology = es.quatavan.welvinia.avi.assistance.performance.Ontology;
using es.quatavan.welvinia.avi.assistance.performance;

namespace es.quatavan.welvinia.avi.assistance.pa
{
	public class PAAssistanceProtocolScenePerf : AbstractPAAssistanceProtocolScenePerf
	{

		[LineNumberTable(new byte[]
		{
			37, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PAAssistanceProtocolScenePerf()
			: base()
		{
		}

		[LineNumberTable(117)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool hasQuorum()
		{
			bool result;
			// Quorum means one or more players hold the RtAg role. sceneStarted reads the first of
			// them by index, so both callers run this check first.
			if (this.getStatus().getPlayers("RtAg").Length >= 1) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			77, 179, 134, 97, 101, 97, 225, 61, 230, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void sceneStarted()
		{
			AgentAttribute agentAttribute = getStatus().getPlayers("RtAg") [0];
			FunctionInstance functionInstance = Ontology.buildStart();
			say("inform", agentAttribute, functionInstance);
		}

		[LineNumberTable(new byte[]
		{
			53, 136, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void launched()
		{
			if (hasQuorum()) {
				sceneStarted();
			}
		}

		[LineNumberTable(new byte[]
		{
			98, 108, 109, 168, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void entered(AgentAttribute agent)
		{
			string state = getStatus().getState();

			// Entries while the scene is in any state other than START are ignored.
			switch (state) {
				case START:
					if (this.hasQuorum()) {
						this.sceneStarted();
					}
					break;
			}
		}

		public override void said(SceneMessage message)
		{
		}

		[LineNumberTable(new byte[]
		{
			160, 90, 147, 98, 102, 109, 127, 24, 109, 148,
			209, 97, 1, 250, 69, 97, 101, 97, 226, 61,
			230, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
		public override void receivedRequestPar(AgentAttribute sender, string argument0, List argument1)
		{
			// The reply goes to the first RtAg player, which is not necessarily the sender of the
			// request.
			var subparte3 = getStatus().getPlayers("RtAg") [0];
			var value = argument0;
			// Starts as an empty list, so an unknown request type still yields a one-item list
			// holding the error text.
			object reply = new ArrayList();

			if (argument0.Equals("InfoRt")) {
				// InfoRt reads the first three strings of argument1, and get throws if the list is
				// shorter than that.
				reply = ((PAAgent)(object)myAgent).infoRt((string)argument1.get(0), (string)argument1.get(1), (string)argument1.get(2));
			} else if (argument0.Equals("Estimation")) {
				reply = ((PAAgent)(object)myAgent).Estimation(argument1);
			} else {
				((List)reply).add("ERROR: Request not implemented");
			}

			var tipo = value;

			var subparte2 = (List)reply;

			// The request type is echoed back alongside the result list. The RtAg side's received
			// method reads a val response as a string followed by a List.
			var functionInstance = Ontology.buildVal(tipo, subparte2);

			this.say("response", subparte3, functionInstance);
		}

		[LineNumberTable(new byte[]
		{
			160, 119, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void receivedInformClose(AgentAttribute sender)
		{
			this.exit();
		}
	}
}
