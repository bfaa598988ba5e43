/*
 * Blocks and unblocks properties, either for a conversation or for an agent in a role, by
 * publishing a request event and then blocking the calling thread until the matching result event
 * comes back. Results reach the manager through inform, which queues the eight block/unblock
 * outcome event types in a shared list and wakes all waiters; every other event goes to the
 * inherited add. The waiter pulls from the list only the result whose action equals its own
 * request, so several callers can wait at once. Each public operation turns a success result into
 * a return value, a failure result into IllegalArgumentException, and anything else into
 * IllegalStateException.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.kernel{
	public abstract class PropertiesManager:Manager, PropertiesService
	{
		/// <summary>
		/// Mailbox of outcome events not yet claimed, shared between inform, which adds, and
		/// waitResultOf, which removes; the list is also the monitor both sides lock on.
		/// </summary>
		protected internal java.util.List propertiesEvents;
		
		public PropertiesManager(EInstitutionEventPublisher publisher) : base(publisher)
		{
			this.propertiesEvents = new java.util.ArrayList(1);
		}
		
		/// <summary>
		/// Has no timeout and returns only once a result for this exact action appears, so a
		/// request whose result never comes blocks the caller indefinitely.
		/// </summary>
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent waitResultOf(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemActionEvent action)
		{
			{
				java.util.List lockedEvents = (propertiesEvents);
				System.Threading.Monitor.Enter(lockedEvents);
				try
				{
					// The list is scanned before each wait, so a result queued by inform before
					// this thread took the lock is still found rather than missed.
					while (true)
					{
						if (!propertiesEvents.isEmpty())
						{
							{
								int i = 0;
								int size = propertiesEvents.size();
								while (i < size)
								{
									es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event = (es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent) propertiesEvents.get(i);
									// Results for other requests are skipped and left in place for
									// the threads waiting on them.
									if ((@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent) && action.Equals(((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent) @event).getAction()))
									{
										// Removing the claimed result keeps the list from growing
										// and stops another scan from matching the same event
										// again.
										propertiesEvents.remove(i);
										return (es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent) @event;
									}
									
									i++;
								}
							}
						}
						
						try
						{
							// Wait releases the lock until inform pulses; after any wake-up the
							// loop rescans the whole list. An interrupt is swallowed and the
							// thread simply waits again.
							System.Threading.Monitor.Wait(propertiesEvents);
						}
						catch (System.Threading.ThreadInterruptedException)
						{
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(lockedEvents);
				}
			}
		}
		
		/// <summary>
		/// Both send overloads only hand the request to the inherited publisher; they add no
		/// behaviour of their own.
		/// </summary>
		protected internal virtual void  send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent action)
		{
			publisher.publish(action);
		}
		
		protected internal virtual void  send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent action)
		{
			publisher.publish(action);
		}
		
		/// <summary>
		/// Passes a null publisher to the other constructor, so the event list is still created.
		/// </summary>
		public PropertiesManager() : this(null)
		{
		}
		
		/// <summary>
		/// Routes events: outcome events for property blocking go into the mailbox, and everything
		/// else goes to the inherited add.
		/// </summary>
		public override void  inform(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
		{
			if (((@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent)) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent) || (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent))
			{
				{
					java.util.List lockedEvents = (propertiesEvents);
					System.Threading.Monitor.Enter(lockedEvents);
					try
					{
						propertiesEvents.add(@event);
						// PulseAll rather than a single pulse, because the woken thread might be
						// waiting for a different request; every waiter rechecks for its own
						// result.
						System.Threading.Monitor.PulseAll(propertiesEvents);
					}
					finally
					{
						System.Threading.Monitor.Exit(lockedEvents);
					}
				}
			}
			else
			{
				add(@event);
			}
		}
		
		/// <summary>
		/// Returns the properties the result event reports as blocked for the conversation,
		/// possibly an empty list.
		/// </summary>
		public virtual java.util.List blockProperties(java.util.TreeSet propertyNames, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
		{
			// An empty or null set is answered locally with an empty list and no event is
			// published.
			if (propertyNames == null || propertyNames.isEmpty())
			{
				return new java.util.ArrayList(0);
			}
			
			if (conversation == null)
			{
				throw new java.lang.IllegalArgumentException("Can't obtain the conversation of the manager. So the properties '" + propertyNames + "' can't be blocked.");
			}
			
			// The array follows the TreeSet's sorted order, so {"b","a"} is requested as
			// ["a","b"].
			System.String[] n = (System.String[]) propertyNames.toArray(new System.String[propertyNames.size()]);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockPropertiesEvent requestEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockPropertiesEvent(n, conversation);
			
			// Publishing comes before waiting; because inform queues the result, it is not lost
			// even if it arrives before waitResultOf starts.
			publisher.publish(requestEvent);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent resultEvent = waitResultOf(requestEvent);
			if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent)
			{
				es.quatavan.welvinia.melbevan.common.model.Property[] properties = ((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent) resultEvent).getProperties();
				// A success that reports no properties is treated like success with an empty list,
				// with only a warning logged.
				if (properties == null || properties.Length == 0)
				{
					if ((logger.isEnabledFor(org.apache.log4j.Level.WARN)))
					{
						logger.warn("Block ZERO properties.\n" + requestEvent + "=>" + resultEvent);
					}
					return new java.util.ArrayList(0);
				}
				else
				{
					return new java.util.ArrayList(java.util.Arrays.asList(properties));
				}
			}
			else if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent) resultEvent;
				// The failure reason becomes the exception message, so callers see why blocking
				// was refused.
				throw new java.lang.IllegalArgumentException(failed.getReason().ToString());
			}
			// Reached only when the matched result is neither the success nor the failure type for
			// this request.
			System.String message = "Unexpected result for the block properties action.\n" + requestEvent + "=>" + resultEvent;
			if ((logger.isEnabledFor(org.apache.log4j.Level.ERROR)))
			{
				logger.error(message);
			}
			throw new java.lang.IllegalStateException(message);
		}
		
		/// <summary>
		/// Unblocks the given properties for the conversation; it returns nothing on success and
		/// throws on any other result.
		/// </summary>
		public virtual void  unblockProperties(java.util.List properties, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
		{
			// Unlike blockProperties, an empty or null list is an error here rather than a no-op.
			if (properties == null || properties.isEmpty())
			{
				throw new java.lang.IllegalArgumentException("No properties to unblock.");
			}
			
			if (conversation == null)
			{
				throw new java.lang.IllegalArgumentException("Can't obtain the conversation of the manager. So the properties '" + properties + "' can't be unblocked.");
			}
			
			es.quatavan.welvinia.melbevan.common.model.Property[] p = (es.quatavan.welvinia.melbevan.common.model.Property[]) properties.toArray(new es.quatavan.welvinia.melbevan.common.model.Property[properties.size()]);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockPropertiesEvent requestEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockPropertiesEvent(p, conversation);
			
			publisher.publish(requestEvent);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent resultEvent = waitResultOf(requestEvent);
			// Success carries nothing to return, so this branch only ends the method normally.
			if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent)
			{
			}
			else if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent) resultEvent;
				throw new java.lang.IllegalArgumentException(failed.getReason().ToString());
			}
			else
			{
				System.String message = "Unexpected result for the unblock action.\n" + requestEvent + "=>" + resultEvent;
				if ((logger.isEnabledFor(org.apache.log4j.Level.ERROR)))
				{
					logger.error(message);
				}
				throw new java.lang.IllegalStateException(message);
			}
		}
		
		/// <summary>
		/// Same flow as blockProperties, but the request names an agent and role instead of a
		/// conversation and goes out through send.
		/// </summary>
		public virtual java.util.List blockAgentProperties(System.String agentName, System.String roleName, java.util.TreeSet propertyNames)
		{
			// The agent and role are checked before the names, so a null agent throws even when
			// there is nothing to block.
			if (agentName == null || roleName == null)
			{
				throw new java.lang.IllegalArgumentException("The agent '" + agentName + ':' + roleName + "' doesn't exist.");
			}
			else if (propertyNames == null || propertyNames.isEmpty())
			{
				return new java.util.ArrayList(0);
			}
			
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute a = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(agentName, roleName);
			System.String[] pn = (System.String[]) propertyNames.toArray(new System.String[propertyNames.size()]);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockAgentPropertiesEvent requestEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockAgentPropertiesEvent(pn, a);
			
			send(requestEvent);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent resultEvent = waitResultOf(requestEvent);
			if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent)
			{
				es.quatavan.welvinia.melbevan.common.model.Property[] properties = ((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent) resultEvent).getProperties();
				if (properties == null || properties.Length == 0)
				{
					if ((logger.isEnabledFor(org.apache.log4j.Level.WARN)))
					{
						logger.warn("Block ZERO agent properties.\n" + requestEvent + "=>" + resultEvent);
					}
					return new java.util.ArrayList(0);
				}
				else
				{
					return new java.util.ArrayList(java.util.Arrays.asList(properties));
				}
			}
			else if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent) resultEvent;
				// Unlike the conversation variant, the message also lists agent:role and the
				// requested names, for example "reason (a1:buyer) => [p]".
				throw new java.lang.IllegalArgumentException(failed.getReason() + " (" + agentName + ':' + roleName + ") => " + propertyNames);
			}
			System.String message = "Unexpected result for the block agent properties action.\n" + requestEvent + "=>" + resultEvent;
			if ((logger.isEnabledFor(org.apache.log4j.Level.ERROR)))
			{
				logger.error(message);
			}
			throw new java.lang.IllegalStateException(message);
		}
		
		/// <summary>
		/// Unblocks properties for an agent in a role; null agent or role and an empty or null list
		/// are all rejected before anything is published.
		/// </summary>
		public virtual void  unblockAgentProperties(System.String agentName, System.String roleName, java.util.List properties)
		{
			if (agentName == null || roleName == null)
			{
				throw new java.lang.IllegalArgumentException("The agent '" + agentName + ':' + roleName + "' doesn't exist.");
			}
			else if (properties == null || properties.isEmpty())
			{
				throw new java.lang.IllegalArgumentException("No agent properties to unblock.");
			}
			
			es.quatavan.welvinia.melbevan.common.model.Property[] p = (es.quatavan.welvinia.melbevan.common.model.Property[]) properties.toArray(new es.quatavan.welvinia.melbevan.common.model.Property[properties.size()]);
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute a = new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(agentName, roleName);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockAgentPropertiesEvent requestEvent = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockAgentPropertiesEvent(p, a);
			
			send(requestEvent);
			es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent resultEvent = waitResultOf(requestEvent);
			if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent)
			{
			}
			else if (resultEvent is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent) resultEvent;
				throw new java.lang.IllegalArgumentException(failed.getReason().ToString());
			}
			else
			{
				System.String message = "Unexpected result for the unblock action.\n" + requestEvent + "=>" + resultEvent;
				if ((logger.isEnabledFor(org.apache.log4j.Level.ERROR)))
				{
					logger.error(message);
				}
				throw new java.lang.IllegalStateException(message);
			}
		}
	}
}
