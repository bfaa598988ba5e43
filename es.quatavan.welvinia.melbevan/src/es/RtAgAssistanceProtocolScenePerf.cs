/*
 * Scene behaviour for the RtAg role in the assistance protocol, in which it talks only to the
 * first player registered under the PA role. launched and entered call sceneStarted once at least
 * one PA is present, and entered also requires the scene to be in the START state. sayRequest and
 * receivedResponseSubs send messages built by Ontology.buildPar, and exitScene informs the PA with
 * a close message and then leaves. receivedResponseVal hands the reply on to the owning RtAgAgent.
 */
using System;
using System.Collections;
using IKVM;
using System.Runtime.CompilerServices;
namespace es
{
	namespace quatavan
	{
		namespace welvinia
		{
			namespace avi
			{
				namespace assistance
				{
					namespace rtag
					{
						using ArrayList = java.util.ArrayList;
						using LinkedList = java.util.LinkedList;
						using List = java.util.List;
						using Random = java.util.Random;
						using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
						
						/// <summary> This class contains the code of the protocol scene. Here, all the code
						/// about the protocol scene should be included.
						/// 
						/// </summary>
						public class RtAgAssistanceProtocolScenePerf:es.quatavan.welvinia.avi.assistance.performance.AbstractRtAgAssistanceProtocolScenePerf
						{
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 164, 115, 134, 97, 101, 97, 225, 61, 230, 69, 103 })]
							public virtual void  exitScene()
							{
								// Index 0 assumes a PA is registered, so with an empty player
								// array this line throws before anything is said.
								es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute pa = this.getStatus().getPlayers("PA")[0];
								es.quatavan.welvinia.melbevan.common.model.FunctionInstance close = es.quatavan.welvinia.avi.assistance.performance.Ontology.buildClose();
								// The inform is sent before exit(), so it is issued from inside
								// the scene.
								say("inform", pa, close);
								exit();
							}
							
							/// <summary>
							/// Sends a request to the first PA carrying the caller's type and list,
							/// packed by Ontology.buildPar, and the scene stays open afterwards.
							/// </summary>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 148, 179, 97, 1, 230, 69, 97, 101, 97, 225, 61, 230, 69 })]
							[IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
							public virtual void  sayRequest(System.String typeToSay, java.util.List parToSay)
							{
								es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute pa = this.getStatus().getPlayers("PA")[0];
								es.quatavan.welvinia.melbevan.common.model.FunctionInstance close = es.quatavan.welvinia.avi.assistance.performance.Ontology.buildPar(typeToSay, parToSay);
								say("request", pa, close);
							}
							
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 36, 166 })]
							public RtAgAssistanceProtocolScenePerf():base()
							{
							}
							
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(116)]
							protected internal virtual bool hasQuorum()
							{
								// Counts the players registered under the PA role, and one is
								// enough for quorum.
								int nRegistered = this.getStatus().getPlayers("PA").Length;
								if (nRegistered >= 1)
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							
							/// <summary>
							/// The body is empty in this class, and as a protected virtual method
							/// it is the hook that launched and entered invoke.
							/// </summary>
							protected internal virtual void  sceneStarted()
							{
							}
							
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 52, 136, 166 })]
							public override void  launched()
							{
								// Checking at launch lets a scene that already holds a PA start at
								// once.
								if (hasQuorum())
								{
									sceneStarted();
								}
							}
							
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 88, 108, 109, 168, 166 })]
							public override void  entered(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
							{
								// The state may be null, hence the guard before Equals, and only
								// an arrival in START with quorum triggers sceneStarted.
								System.String state = this.getStatus().getState();
								if (state != null && state.Equals(START) && hasQuorum())
								{
									sceneStarted();
								}
							}
							
							/// <summary>
							/// Incoming scene messages are ignored.
							/// </summary>
							public override void  said(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
							{
							}
							
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 65, 98, 244, 72, 179, 98, 130, 97, 1, 230, 69, 97, 101, 97, 225, 61, 230, 70, 194, 179, 98, 130, 97, 1, 230, 69, 97, 101, 97, 225, 61, 230, 70, 162, 208 })]
							[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
							public override void  receivedResponseSubs(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, System.String argument0, java.util.List argument1)
							{
								// With the state fixed at 0, the first case runs on every call,
								// whatever the sender and arguments.
								int state = 0;
								switch (state)
								{
									
									case 0:
									case 1:
										// Cases 0 and 1 share this branch, which sends a request
										// built from a null type and list to the first PA.
										es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute pa = this.getStatus().getPlayers("PA")[0];
										es.quatavan.welvinia.melbevan.common.model.FunctionInstance par = es.quatavan.welvinia.avi.assistance.performance.Ontology.buildPar(null, null);
										say("request", pa, par);
										break;
									
									// Case 2 sends the same null-built parameter function, but as
									// an inform.
									case 2:
										pa = this.getStatus().getPlayers("PA")[0];
										par = es.quatavan.welvinia.avi.assistance.performance.Ontology.buildPar(null, null);
										say("inform", pa, par);
										break;
									
									// Any other state value throws.
									default:
										throw new java.lang.IllegalStateException("Undefined agent action.");
									
								}
							}
							
							/// <summary>
							/// Delegates the reply to the agent, and myAgent must be an RtAgAgent
							/// or the cast fails.
							/// </summary>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 136, 115 })]
							[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
							public override void  receivedResponseVal(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, System.String argument0, java.util.List argument1)
							{
								((RtAgAgent) myAgent).receivedResponseVal(sender, argument0, argument1);
							}
							
							/// <summary>
							/// The start inform is accepted without any action.
							/// </summary>
							public override void  receivedInformStart(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
							{
							}
						}
					}
				}
			}
		}
	}
}
