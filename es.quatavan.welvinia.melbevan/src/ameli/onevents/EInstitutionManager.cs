/*
 * Connects the kernel institution manager to an event service, which every method reaches by
 * casting the inherited publisher to EInstitutionEventService. start subscribes the manager to
 * seven kernel event types, and stop removes all of its subscriptions. The factory methods build
 * scene, transition and agent managers on the same service and start their informers. Each
 * performative structure environment adds two EnterAgentsEvent subscriptions. A block or unblock
 * request first subscribes to its own result events and then publishes; inform drops those
 * subscriptions once a result arrives.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.onevents.filters;
namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	
	public class EInstitutionManager:es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionManager
	{
		/// <summary>
		/// Registers this manager for events of clazz that pass filter. A false result from the
		/// service is only logged at FATAL and not thrown, so callers continue without knowing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 10, 159, 8, 223, 32 })]
		protected internal virtual void  subscribeTo(java.lang.Class clazz, EInstitutionEventFilter filter)
		{
			if (!((EInstitutionEventService) publisher).subscribe(clazz, filter, this) && logger.isEnabledFor(org.apache.log4j.Level.FATAL))
			{
				logger.fatal("Can't subscribe to receive the events '" + clazz + "' filtered by '" + filter + "'.");
			}
		}
		
		/// <summary>
		/// Mirror of subscribeTo. A failed removal is only logged, so the caller cannot tell
		/// whether the subscription is still active.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 29, 159, 8, 223, 32 })]
		protected internal virtual void  unsubscribeOf(java.lang.Class clazz, EInstitutionEventFilter filter)
		{
			if (!((EInstitutionEventService) publisher).unsubscribe(clazz, filter, this) && logger.isEnabledFor(org.apache.log4j.Level.FATAL))
			{
				logger.fatal("Can't unsubscribe to not receive more the events '" + clazz + "' filtered by '" + filter + "'.");
			}
		}
		
		/// <summary>
		/// Passes both arguments to the base constructor and adds no state of its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 47, 136 })]
		public EInstitutionManager(es.quatavan.welvinia.melbevan.ameli.EInstitution eventEInstitution, es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventService service):base(eventEInstitution, service)
		{
		}
		
		/// <summary>
		/// The &amp;&amp; chain short-circuits. If base.start fails, nothing is subscribed. If one
		/// subscribe call returns false, the later ones are not attempted and the method returns
		/// false. Subscriptions made before that point are not removed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 64, 255, 160, 90, 74, 194 })]
		public override bool start()
		{
			if (base.start() && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<BlockPropertiesEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<CreateNodeEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<ExitedEInstitutionEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<ExitedPerformativeStructureEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<FinishedConversationEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<SceneInstancesEvent>.Value, this) && ((EInstitutionEventService) publisher).subscribe(ClassLiteral<UnblockPropertiesEvent>.Value, this))
			{
				return true;
			}
			
			return false;
		}
		
		[LineNumberTable(new byte[] { 89, 159, 6, 176 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool stop()
		{
			// unsubscribe(this) is meant to remove every subscription of this manager at once.
			// base.stop still runs after a failure, and only its result is returned.
			if (!((EInstitutionEventService) publisher).unsubscribe(this) && logger.isEnabledFor(org.apache.log4j.Level.WARN))
			{
				logger.warn("Can't unsubscribe to the events.");
			}
			return base.stop();
		}
		
		/// <summary>
		/// startInformer is called before the manager is returned. Any exception from construction
		/// or from startInformer is logged at ERROR with a message taken from properties, and null
		/// is returned, so callers must check for null.
		/// </summary>
		[LineNumberTable(new byte[] { 111, 114, 102, 151, 129, 114, 188 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager createSceneManager(SceneEnvironment environment)
		{
			try
			{
				SceneManager result;
				result = new SceneManager((EInstitutionEventService) publisher, environment);
				result.startInformer();
				return result;
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.ERROR))
				{
					logger.error(properties.getValue("CAN_NOT_CREATE_SCENE_MANAGER"), e);
				}
				return null;
			}
		}
		
		/// <summary>
		/// Same pattern as createSceneManager: build on the shared service, start the informer, and
		/// return null after logging any exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 76, 146, 102, 151, 97, 114, 188 })]
		public override es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager createTransitionManager(TransitionEnvironment environment)
		{
			try
			{
				TransitionManager result;
				result = new TransitionManager((EInstitutionEventService) publisher, environment);
				result.startInformer();
				return result;
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.ERROR))
				{
					logger.error(properties.getValue("CAN_NOT_CREATE_TRANSITION_MANAGER"), e);
				}
				return null;
			}
		}
		
		/// <summary>
		/// Builds an agent manager from the initial and final nodes, the agent, its attributes, the
		/// institution model and normEngine. A construction failure is logged at FATAL without a
		/// level check and yields null. If the new manager has an institution interface, two events
		/// are published so the agent is reported as having entered and then left the initial node.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 107, 162, 223, 17, 248, 71, 226, 59, 97, 156, 194, 171, 108, 180, 107, 223, 4, 185, 249, 69 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager createAgentManager(es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface agent, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute attributes)
		{
			es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager manager;
			try
			{
				manager = new es.quatavan.welvinia.melbevan.ameli.onevents.AgentManager((EInstitutionEventService) publisher, getInitial(), getFinalNode(), agent, attributes, this.eInstitution.getModel(), this.normEngine);
				manager.startInformer();
			}
			catch (System.Exception e)
			{
				logger.fatal(properties.getValue("CAN_NOT_CREATE_AGENT_MANAGER"), e);
				return null;
			}
			
			if (manager.getEInstitutionInterface() != null)
			{
				long timeStamp = eInstitution.getTimeStamp();
				// Builds an enter request for the initial node with an empty table and stores the
				// agent's attributes under key 0. It is then wrapped as the request of a
				// DefaultEnteredAgentsEvent that carries a one-element attributes array.
				DefaultEnterAgentsEvent @event = new DefaultEnterAgentsEvent(timeStamp, null, new java.util.Hashtable(), getInitial());
				@event.putAgent(0L, attributes);
				((EInstitutionEventService) publisher).publish(new DefaultEnteredAgentsEvent(timeStamp, @event, null, new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[]{attributes}));
				// This exit request takes a fresh timestamp from getTimeStamp. The exited event
				// published next reuses timeStamp, which was read earlier.
				es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneEvent exitSceneEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultExitSceneEvent(eInstitution.getTimeStamp(), getInitial(), attributes);
				((EInstitutionEventService) publisher).publish(new es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultExitedSceneEvent(timeStamp, exitSceneEvent, null));
			}
			
			return manager;
		}
		
		/// <summary>
		/// The base runs first. Two EnterAgentsEvent subscriptions follow: one filtered on the
		/// environment's instance and one on its final node instance. The || short-circuits, so if
		/// the first fails the second is not attempted. Either failure is logged at FATAL with the
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 157, 103, 140, 140, 191, 37, 223, 11 })]
		protected internal override void  addPSEnvironment(es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment environment)
		{
			base.addPSEnvironment(environment);
			SceneManagerFilter enterInstancesFilter = new SceneManagerFilter(environment.getInstance());
			SceneManagerFilter enterFinalFilter = new SceneManagerFilter(environment.getFinalNodeInstance());
			if (!((EInstitutionEventService) publisher).subscribe(ClassLiteral<EnterAgentsEvent>.Value, enterInstancesFilter, this) || !((EInstitutionEventService) publisher).subscribe(ClassLiteral<EnterAgentsEvent>.Value, enterFinalFilter, this))
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					logger.fatal(properties.getValue("CAN_NOT_SUBSCRIBE_PS", new object[]{environment.getInstance()}));
				}
			}
		}
		
		/// <summary>
		/// Builds new filters from the same instance values that addPSEnvironment used. Whether
		/// these remove the earlier subscriptions depends on how the service matches filter
		/// objects. The results of both unsubscribe calls are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 183, 103, 140, 140, 120, 152 })]
		protected internal override void  removePSEnvironment(es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment environment)
		{
			base.removePSEnvironment(environment);
			SceneManagerFilter enterInstancesFilter = new SceneManagerFilter(environment.getInstance());
			SceneManagerFilter enterFinalFilter = new SceneManagerFilter(environment.getFinalNodeInstance());
			((EInstitutionEventService) publisher).unsubscribe(ClassLiteral<EnterAgentsEvent>.Value, enterInstancesFilter, this);
			((EInstitutionEventService) publisher).unsubscribe(ClassLiteral<EnterAgentsEvent>.Value, enterFinalFilter, this);
		}
		
		/// <summary>
		/// Subscribes to both the success and the failure event, each filtered on this action,
		/// before publishing. A result published in response therefore already has a listener.
		/// inform later removes both subscriptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 202, 103, 108, 108, 145 })]
		protected internal override void  send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent action)
		{
			ActionResultsFilter filter = new ActionResultsFilter(action);
			subscribeTo(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent>.Value, filter);
			subscribeTo(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent>.Value, filter);
			((EInstitutionEventService) publisher).publish(action);
		}
		
		/// <summary>
		/// Same subscribe-then-publish sequence as the block overload, using the unblock result and
		/// failure events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 219, 103, 108, 108, 145 })]
		protected internal override void  send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent action)
		{
			ActionResultsFilter filter = new ActionResultsFilter(action);
			subscribeTo(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent>.Value, filter);
			subscribeTo(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent>.Value, filter);
			((EInstitutionEventService) publisher).publish(action);
		}
		
		/// <summary>
		/// When a block or unblock result arrives, a filter is rebuilt from the action the result
		/// carries. Both subscriptions for that pair are then dropped, so the pair made in send is
		/// removed after the first answer. Every event, including these, is then passed to
		/// base.inform.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 236, 144, 145, 108, 140, 146, 145, 108, 172, 135 })]
		public override void  inform(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
		{
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent)
			{
				ActionResultsFilter filter = new ActionResultsFilter(((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent) @event).getAction());
				unsubscribeOf(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent>.Value, filter);
			}
			else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent)
			{
				ActionResultsFilter filter = new ActionResultsFilter(((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent) @event).getAction());
				unsubscribeOf(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent>.Value, filter);
			}
			base.inform(@event);
		}
	}
}
