/*
 * Checks property changes and normative position changes coming from norms, then passes them to
 * the e-institution manager. Institution and performative structure properties follow a block,
 * set, unblock handshake on the manager's shared waitBlockEvents monitor. A caller waits until
 * blockProperty returns non-null, then unblockProperty stores the value and notifyAll wakes the
 * other waiters. When a conversation is not a performative structure, or the property is not one
 * of its properties, the request falls back to scene property handling. Bad input is reported as
 * IllegalArgumentException.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	
	
	[Implements(new string[] {
			"es.quatavan.welvinia.melbevan.ameli.norms.NormListener"})]
	public sealed class NormListenerFirewall : es.quatavan.welvinia.melbevan.ameli.norms.AbstractNormListener, es.quatavan.welvinia.melbevan.ameli.norms.NormListener
	{
		// Supplies the environments, the player check, the property blocking calls and the
		// waitBlockEvents monitor that every operation here depends on.
		private readonly EInstitutionManager manager;
		
		// Validates a scene property change and, only if every check passes, asks the manager to
		// send a change event. A failure in any check throws before anything is sent.
		private void  scenePropertyValueChanged(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, System.String propertyName, System.Object value)
		{
			PerformativeStructureEnvironment pse;
			try
			{
				// A lookup failure here is rethrown with a message that names the scene instead of
				// the performative structure.
				pse = manager.getPSEnvironment(scene.getPerformativeStructure());
			}
			catch (java.lang.IllegalArgumentException iae)
			{
				throw new java.lang.IllegalArgumentException("The scene '" + scene + "' is in an udefined performative structure.");
			}
			if (!pse.isActiveInstance(scene))
			{
				throw new java.lang.IllegalArgumentException("The scene '" + scene + "' is not active in the performative structure.");
			}
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructure model = pse.getModel();
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode node = model.getNode(scene.getName());
			
			// Only MultipleProtocolNode nodes carry properties, so any other node kind is
			// rejected.
			if (!(node is es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode))
			{
				throw new java.lang.IllegalArgumentException("The '" + scene + "' does not have properties.");
			}
			es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode scenario = (es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode) node;
			es.quatavan.welvinia.melbevan.common.model.Property property = scenario.getProperty(propertyName);
			if (property == null)
			{
				// When the node itself does not define the property, the scene's node type is
				// searched next, but only if that type is Propertyable.
				es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType nodeType = scenario.getNodeType(scene.getType());
				if (nodeType is es.quatavan.welvinia.melbevan.common.model.Propertyable)
				{
					property = ((es.quatavan.welvinia.melbevan.common.model.Propertyable) nodeType).getProperty(propertyName);
				}
			}
			if (property == null)
			{
				throw new java.lang.IllegalArgumentException("The property '" + propertyName + "' is not defined in '" + scene + "'.");
			}
			// The value is checked against the property here, so an invalid value never reaches
			// the event sent on the next step.
			if (!property.isValidValue(value))
			{
				throw new java.lang.IllegalArgumentException("The value '" + value + "' is not valid for the property '" + propertyName + "'.");
			}
			manager.sendChangeScenePropertyEvent(scene, propertyName, value);
		}
		
		[LineNumberTable(43), MethodImpl(MethodImplOptions.NoInlining)]
		public NormListenerFirewall(EInstitutionManager manager)
		{
			this.manager = manager;
		}
		
		[LineNumberTable(66), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  propertyValueChanged(System.String property, System.Object value)
		{
			// Wait while the manager is dispatching a previous event.
			lock (manager.waitBlockEvents)
			{
				// A null from blockProperty means another dispatch holds the property. wait
				// releases the monitor until a notifyAll arrives, and an interrupt is swallowed so
				// the loop simply retries.
				while (manager.eInstitutionEnvironment.blockProperty(property) == null)
				{
					try
					{
						java.lang.Object.instancehelper_wait(manager.waitBlockEvents);
						// Try to block the property again.
					}
					catch (java.lang.InterruptedException ex)
					{
						{}
					}
				}
			}
			
			// Once the property is blocked, set the new value.
			manager.eInstitutionEnvironment.unblockProperty(property, value);
			// The monitor is taken again only after unblockProperty, so the value is stored
			// outside the lock. notifyAll then lets the threads blocked in the loop above try
			// again.
			lock (manager.waitBlockEvents)
			{
				java.lang.Object.instancehelper_notifyAll(manager.waitBlockEvents);
			}
		}
		
		[LineNumberTable(104), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  propertyValueChanged(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, System.String propertyName, System.Object value)
		{
			PerformativeStructureEnvironment pse;
			try
			{
				pse = manager.getPSEnvironment(conversation);
			}
			catch (java.lang.IllegalArgumentException iae)
			{
				// Not a performative structure: treat it as a scene property
				scenePropertyValueChanged(conversation, propertyName, value);
				return ;
			}
			// Wait while the manager is dispatching a previous event.
			try
			{
				lock (manager.waitBlockEvents)
				{
					// Same wait-and-retry loop as the institution-level overload, but it blocks on
					// the performative structure's own environment.
					while (pse.blockProperty(propertyName) == null)
					{
						try
						{
							java.lang.Object.instancehelper_wait(manager.waitBlockEvents);
							// Try to block the property again.
						}
						catch (java.lang.InterruptedException ex)
						{
							{}
						}
					}
				}
			}
			catch (java.lang.IllegalArgumentException iae)
			{
				// Not a performative structure property: treat it as a scene property
				scenePropertyValueChanged(conversation, propertyName, value);
				return ;
			}
			
			// Once the property is blocked, set the new value.
			try
			{
				pse.unblockProperty(propertyName, value);
				lock (manager.waitBlockEvents)
				{
					java.lang.Object.instancehelper_notifyAll(manager.waitBlockEvents);
				}
			}
			catch (java.lang.IllegalArgumentException iae)
			{
				// Not a performative structure property: treat it as a scene property
				scenePropertyValueChanged(conversation, propertyName, value);
			}
		}
		
		[LineNumberTable(154), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  agentPropertyValueChanged(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, System.String propertyName, System.Object value)
		{
			// A null agent is rejected before getName is called on it.
			if (agent == null || !manager.isPlayer(agent.getName()))
			{
				throw new java.lang.IllegalArgumentException("The agent '" + agent + "' does not play in the eInstitution.");
			}
			// blockAgentProperties takes a collection, so the single name is wrapped in a set. The
			// error message below prints that set, for example "[speed]".
			java.util.TreeSet properties = new java.util.TreeSet();
			properties.add(propertyName);
			java.util.List blockedProperties = manager.blockAgentProperties(agent.getName(), agent.getRole(), properties);
			// A null or empty result means no property with that name exists for the agent in that
			// role.
			if (blockedProperties == null || blockedProperties.isEmpty())
			{
				throw new java.lang.IllegalArgumentException("The agent '" + agent + "' does not have a property named as '" + properties + "'.");
			}
			// Only one name was requested, so only the first blocked property is used.
			es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property) blockedProperties.get(0);
			// The new value is stored as the property's default value, and the same list is then
			// handed back to unblock it.
			property.setDefaultValue(value);
			manager.unblockAgentProperties(agent.getName(), agent.getRole(), blockedProperties);
		}
		
		[LineNumberTable(168), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  normativePositionAdded(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			// The base class checks the position before the manager announces the addition.
			base.checkNormativePosition(ADD_NORMATIVE_POSITION, position);
			manager.sendNormativePositionAdded(position);
		}
		
		[LineNumberTable(174), MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void  normativePositionRemoved(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			base.checkNormativePosition(REMOVE_NORMATIVE_POSITION, position);
			manager.sendNormativePositionRemoved(position);
		}
		
		[LineNumberTable(353), MethodImpl(MethodImplOptions.NoInlining)]
		override protected internal bool isPlayer(System.String agentName)
		{
			return manager.isPlayer(agentName);
		}
	}
}
