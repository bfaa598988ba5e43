using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// The institution manager of the event layer, with its times counted in OMS steps: the
	/// institution timer and the scene timeout timers come from the MAS interface, which steps
	/// them.
	/// </summary>
	public class OMSEInstitutionManager : es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionManager
	{
		protected internal AmeliMASInterface ameliMASInterface;

		public OMSEInstitutionManager(EInstitutionEventService service, OMSEventEInstitution eInstitution) : base(eInstitution, service)
		{
			this.ameliMASInterface = eInstitution.getAmeliMASInterface();
			this.eInstitutionTimer = this.ameliMASInterface.buildEInstitutionTimer(this);
		}

		/// <summary>
		/// As the kernel manager does, but the scene's timeout timer counts OMS steps.
		/// </summary>
		protected internal override bool createSceneFor(CreateNodeEvent @event, ConversationAttribute scene, PerformativeStructure ps, MultipleProtocolNode node, SceneType type)
		{
			try
			{
				OMSSceneTimeoutTimer timer = ameliMASInterface.buildSceneTimeoutTimer();
				es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneEnvironment environment = new es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneEnvironment(scene, ps, timer, node, type, @event);
				timer.setEnvironment(environment);
				if (@event != null)
				{
					environment.addPlayers(@event.getAgents());
				}
				createSceneManager(@event, environment, timer);
				return true;
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Could not create the scene '" + scene + "'.", e);
				}
				return false;
			}
		}

		/// <summary>
		/// The node time of a scene is over: its scene manager is told, as with the ameli timer.
		/// </summary>
		internal virtual void timeOut(ConversationAttribute conversation)
		{
			publisher.publish(new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultNodeTimeoutEvent(conversation));
		}
	}
}
