using System;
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
						using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
						
						/// <summary> This class contains the code for the task of the RtAg.
						/// The code here is at serving level
						/// 
						/// </summary>
						public class RtAgPsAssistanceTask:es.quatavan.welvinia.avi.assistance.performance.AbstractRtAgPsAssistanceTask
						{
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(70)]
							public RtAgPsAssistanceTask():base()
							{
							}
							
							/// <summary> This method will be called when the agents really
							/// enter the scene. When called, the agent is "suspended"
							/// within it, which means that once this method returns the
							/// scene will be launched
							/// </summary>
							/// <param name="scene">
							/// 
							/// </param>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 42, 102, 107, 107, 151, 141 })]
							protected internal override void  exitedInitial(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
							{
								// Directions for moving this agent from the initial scene into the
								// assistance scene in the RtAg role.
								es.quatavan.welvinia.melbevan.ameli.content.WayAttribute directions = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
								System.String tmpString;
								tmpString = ASSISTANCE;
								directions.setSceneName(tmpString);
								System.String tmpString2;
								tmpString2 = "RtAg";
								directions.setRole(tmpString2);
								long tmpString3;
								// The conversation id comes from the agent, so every participant
								// joining with the same id lands in the same assistance scene
								// instance.
								tmpString3 = ((RtAgAgent) myAgent).getIdAssistance();
								directions.addConversationId(tmpString3); // Will be the same for all involved
								// Entry goes through the ENTER_RT_AG transition; once this
								// returns, the agent is suspended in the assistance scene until it
								// is launched.
								goAccessScenes(scene, ENTER_RT_AG, directions);
							}
							
							/// <summary> This method will be called when the agents really
							/// enter the scene. When called, the agent is "suspended"
							/// within it, which means that once this method returns the
							/// scene will be launched
							/// </summary>
							/// <param name="scene">
							/// 
							/// </param>
							/// <seealso cref="AbstractRtAgPsAssistanceTask.enteredAssistance">
							/// </seealso>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 68, 102, 106, 145 })]
							protected internal override void  enteredAssistance(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData status)
							{
								// A new protocol performance is created for each entry, so no
								// per-scene state carries over between assistance scenes.
								RtAgAssistanceProtocolScenePerf ResearchAssistant = new RtAgAssistanceProtocolScenePerf();
								// The performance is launched before it is handed to the agent, so
								// the agent only ever holds a performance that has already been
								// launched.
								launch(ResearchAssistant, to, status);
								((RtAgAgent) myAgent).setAssPerform(ResearchAssistant);
							}
							
							/// <summary> This method will be called when the agents leave the
							/// scene. When called, the agent will automatically "recover" from
							/// the scene, that is, the agent will simply continue executing
							/// now the code of the simulacra.
							/// </summary>
							/// <param name="scene">
							/// 
							/// </param>
							/// <seealso cref="AbstractRtAgPsAssistanceTask.exitedAssistance">
							/// </seealso>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 91, 102, 107, 139, 141 })]
							protected internal override void  exitedAssistance(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf performance)
							{
								// Leaving assistance always leads to the FINAL scene in the RtAg
								// role, through the EXIT transition.
								es.quatavan.welvinia.melbevan.ameli.content.WayAttribute directions = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
								System.String tmpString;
								tmpString = FINAL;
								directions.setSceneName(tmpString);
								System.String tmpString2;
								tmpString2 = "RtAg";
								directions.setRole(tmpString2);
								goAccessScenes(scene, EXIT, directions);
							}
							
							/// <summary> This method will be called when the agents really
							/// enter the scene. When called, the agent is "suspended"
							/// within it, which means that once this method returns the
							/// scene will be launched
							/// </summary>
							/// <param name="scene">
							/// 
							/// </param>
							protected internal override void  enteredFinal(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to)
							{
							}
							
							/// <summary> This method will be called when the agents leave the
							/// scene. When called, the agent will automatically "recover" from
							/// the scene, that is, the agent will simply continue executing
							/// now the code of the simulacra.
							/// </summary>
							/// <param name="scene">
							/// 
							/// </param>
							/// <seealso cref="AbstractRtAgPsAssistanceTask.exitedFinal">
							/// 
							/// </seealso>
							[MethodImpl(MethodImplOptions.NoInlining)]
							[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 68, 167 })]
							protected internal override void  exitedFinal(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
							{
								// Leaving the final scene is the end of this agent's life cycle,
								// so it shuts down here.
								shutdown();
							}
						}
					}
				}
			}
		}
	}
}
