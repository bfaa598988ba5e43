/*
 * Keeps a Swing tree model rooted at a PlatformsTreeNode and reshapes it as monitor events arrive.
 * received forwards each event to update, which picks an upDateNode overload by event kind. The
 * overloads chain from coarse to fine: platform, then federation, then e-institution, then the
 * nested performative structures, and finally scenes, transitions, agents and properties. At each
 * level the parent is resolved first, a missing child is created with insertNodeInto, and an
 * existing one is updated and reported with nodeChanged. Children are looked up by name or
 * conversation, so a repeated event refreshes the same node instead of adding a duplicate. clear
 * swaps in a fresh empty root.
 */
using System;
using System.Collections.Generic;
using java.lang;
using java.util;
using javax.swing.tree;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
   [Serializable]
   public class PlatformViewTreeModel : DefaultTreeModel, MonitorEventListener, EventListener
   {
#pragma warning disable 169, 414
      private const long serialVersionUID = 1L;
#pragma warning restore 169, 414

      /// <summary>
      /// Starts with an empty PlatformsTreeNode root; the lookup methods cast root to
      /// PlatformsTreeNode, so the root must always be of that type.
      /// </summary>
      public PlatformViewTreeModel()
         : base(new PlatformsTreeNode())
      {
      }

      public virtual void clear()
      {
         // setRoot makes the model announce a whole-tree change; a new PlatformsTreeNode keeps the
         // root cast in the lookup methods valid.
         setRoot(new PlatformsTreeNode());
      }

      /// <summary>
      /// Returns the node the event touched, or null. The checks run from the narrower event kinds
      /// to the broader ones, because the handler for a broader kind skips the specific work. For
      /// example, a movement event handled as an e-institution event would only refresh the
      /// institution node.
      /// </summary>
      public virtual PlatformViewTreeNode update(MonitorEvent @event)
      {
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent)
         {
            return upDateNode((ChangedPropertyEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)@event);
         }
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)
         {
            return upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)@event);
         }
         // Any other event kind leaves the tree unchanged.
         return null;
      }

      /// <summary>
      /// Finds the node that owns the changed property, then adds or refreshes a PropertyTreeNode
      /// under its properties container. worldProperty is 1 only for world-property events, which
      /// are stored under the e-institution's separate world-properties container. The method
      /// returns null when no owner node is resolved, and the change is then dropped.
      /// </summary>
      public virtual PropertyTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent @event)
      {
         int worldProperty = 0;
         PropertyableTreeNode node = null;
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent)
         {
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent cevent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent)@event;
            node = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)cevent);
            worldProperty = 1;
         }
         else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedEInstitutionPropertyValueEvent)
         {
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedEInstitutionPropertyValueEvent cevent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedEInstitutionPropertyValueEvent)@event;
            node = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)cevent);
         }
         else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent)
         {
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent cevent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent)@event;
            // This can be null when the conversation's protocol node had to be created first; see
            // getPropertyableNode.
            node = getPropertyableNode(cevent);
         }
         if (node != null)
         {
            PropertiesTreeNode properties;
            if (worldProperty == 0)
            {
               properties = node.getProperties();
            }
            else
            {
               // The cast holds because on the world path the node always comes from the
               // e-institution overload.
               properties = ((EInstitutionTreeNode)node).getWorldProperties();
            }
            PropertyTreeNode childNode;
            if (properties == null)
            {
               if (worldProperty == 0)
               {
                  properties = new PropertiesTreeNode();
                  // World properties are always inserted at index 0. So when that container
                  // already exists, plain properties go at index 1 to stay after it. With no world
                  // container they take index 0.
                  if (node is EInstitutionTreeNode && ((EInstitutionTreeNode)node).getWorldProperties() != null)
                  {
                     insertNodeInto(properties, node, 1);
                  }
                  else
                  {
                     insertNodeInto(properties, node, 0);
                  }
               }
               else
               {
                  properties = new WorldPropertiesTreeNode();
                  insertNodeInto((WorldPropertiesTreeNode)properties, node, 0);
               }
               childNode = new PropertyTreeNode(@event);
               insertNodeInto(childNode, properties, 0);
               // The owner node may render differently once it has properties, so it is refreshed
               // as well.
               nodeChanged(node);
               return childNode;
            }
            childNode = properties.getProperty(@event);
            if (childNode == null)
            {
               childNode = new PropertyTreeNode(@event);
               // New properties are inserted at index 0, so the most recently seen property
               // appears first.
               insertNodeInto(childNode, properties, 0);
            }
            else
            {
               childNode.upDate(@event);
               nodeChanged(childNode);
            }
            return childNode;
         }
         return null;
      }

      /// <summary>
      /// Events without a performative structure reference cannot be placed and return null.
      /// </summary>
      public virtual PlatformViewTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
      {
         if (@event.getPerformativeStructureRef() != null)
         {
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
            {
               // Entering a transition also records the agent in the scene it came from, because
               // upDateSceneAgentNode uses the event's source for every event except
               // EnteredSceneEvent. The transition-agent node is the one returned.
               upDateSceneAgentNode(@event);
               return upDateTransitionAgentNode(@event);
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent)
            {
               return upDateTransitionAgentNode(@event);
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent || @event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent)
            {
               return upDateSceneAgentNode(@event);
            }
         }
         return null;
      }

      /// <summary>
      /// Resolves the performative structure chain first. Scene-state and finished-scene events
      /// then create or refresh a protocol node and a scene node under it, keyed by the
      /// conversation. Every other conversation event only ensures a transition node.
      /// </summary>
      public virtual PlatformViewTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent @event)
      {
         PerformativeStructureTreeNode @base = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = @event.getConversation();
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent || @event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent)
         {
            ProtocolTreeNode protocol = @base.getProtocol(conversation);
            if (protocol == null)
            {
               protocol = new ProtocolTreeNode(conversation);
               insertNodeInto(protocol, @base, @base.getChildCount());
            }
            SceneTreeNode scene = protocol.getScene(conversation);
            if (scene == null)
            {
               scene = new SceneTreeNode(conversation);
               insertNodeInto(scene, protocol, protocol.getChildCount());
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent)
            {
               es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent sevent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent)@event;
               // A scene keeps at most one state child, which is created on the first
               // SceneStateEvent and updated in place afterwards.
               SceneStateTreeNode state = scene.getState();
               if (state == null)
               {
                  state = new SceneStateTreeNode(sevent);
                  insertNodeInto(state, scene, scene.getChildCount());
               }
               else
               {
                  state.upDate(sevent);
                  nodeChanged(state);
               }
            }
            // The scene node itself is refreshed for both scene-state and finished-scene events.
            scene.upDate(@event);
            nodeChanged(scene);
            return scene;
         }
         else
         {
            TransitionTreeNode child = @base.getTransition(conversation);
            if (child == null)
            {
               child = new TransitionTreeNode(conversation);
               insertNodeInto(child, @base, @base.getChildCount());
            }
            return child;
         }
      }

      /// <summary>
      /// Without a performative structure reference, the event describes the e-institution's main
      /// structure, keyed by the event's own conversation. An existing main structure with a
      /// different identity throws. With a reference, the parent chain is resolved first, and the
      /// structure is placed under a protocol node inside that parent.
      /// </summary>
      public virtual PerformativeStructureTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent @event)
      {
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = @event.getPerformativeStructureRef();
         if (conversation == null)
         {
            conversation = @event.getMyConversationRef();
            EInstitutionTreeNode node = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event);
            PerformativeStructureTreeNode ps = node.getMainPerformativeStructure();
            if (ps == null)
            {
               ps = new PerformativeStructureTreeNode(conversation);
               insertNodeInto(ps, node, node.getChildCount());
            }
            else if (!ps.equalsPerformativeStructure(conversation))
            {
               throw new IllegalArgumentException("The event '" + @event + "' success in an undefined performative structure.");
            }
            ps.upDate(@event);
            nodeChanged(ps);
            return ps;
         }
         else
         {
            conversation = @event.getMyConversationRef();
            // The parent overload skips its own upDate for sub-structure events, so the parent is
            // not overwritten with the child's data.
            PerformativeStructureTreeNode @base = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
            ProtocolTreeNode protocol = @base.getProtocol(conversation);
            if (protocol == null)
            {
               protocol = new ProtocolTreeNode(conversation);
               insertNodeInto(protocol, @base, @base.getChildCount());
            }
            PerformativeStructureTreeNode ps = protocol.getPerformativeStructure(conversation);
            if (ps == null)
            {
               ps = new PerformativeStructureTreeNode(conversation);
               insertNodeInto(ps, protocol, protocol.getChildCount());
            }
            ps.upDate(@event);
            nodeChanged(ps);
            return ps;
         }
      }

      /// <summary>
      /// Walks up from the event's referenced structure through getPerformativeStructure, pushing
      /// each onto a stack, so the outermost structure ends up on top. Example: C inside B inside A
      /// pushes C, B, A. A is popped and matched with the main structure, then B and then C are
      /// each placed under a protocol node in their parent. The resulting levels alternate between
      /// PerformativeStructureTreeNode and ProtocolTreeNode. The innermost node is returned.
      /// </summary>
      public virtual PerformativeStructureTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
      {
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = @event.getPerformativeStructureRef();
         if (conversation == null)
         {
            throw new IllegalArgumentException("The event '" + @event + "' does not have information of the performative structure.");
         }
         Stack performativeStructures = new Stack();
         do
         {
            performativeStructures.push(conversation);
            conversation = conversation.getPerformativeStructure();
         }
         while (conversation != null);
         conversation = (ConversationAttribute)performativeStructures.pop();
         EInstitutionTreeNode einstitution = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event);
         PerformativeStructureTreeNode ps = einstitution.getMainPerformativeStructure();
         if (ps == null)
         {
            ps = new PerformativeStructureTreeNode(conversation);
            insertNodeInto(ps, einstitution, einstitution.getChildCount());
         }
         else if (!ps.equalsPerformativeStructure(conversation))
         {
            throw new IllegalArgumentException("The event '" + @event + "' success in an undefined performative structure.");
         }
         PerformativeStructureTreeNode node = ps;
         while (!performativeStructures.isEmpty())
         {
            conversation = (ConversationAttribute)performativeStructures.pop();
            ProtocolTreeNode protocol = node.getProtocol(conversation);
            if (protocol == null)
            {
               protocol = new ProtocolTreeNode(conversation);
               insertNodeInto(protocol, node, node.getChildCount());
            }
            node = protocol.getPerformativeStructure(conversation);
            if (node == null)
            {
               node = new PerformativeStructureTreeNode(conversation);
               insertNodeInto(node, protocol, protocol.getChildCount());
            }
         }
         // Sub-structure events are applied by their own overload to the child node they create,
         // not to this parent.
         if (!(@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent))
         {
            node.upDate(@event);
            nodeChanged(node);
         }
         return node;
      }

      /// <summary>
      /// Places the e-institution under its federation when the event resolves one. Otherwise it
      /// goes directly under the root, keyed by the e-institution name, and a missing name throws.
      /// An existing node is updated and reported; a new one is appended at the end of its parent's
      /// children.
      /// </summary>
      protected internal virtual EInstitutionTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
      {
         FederationTreeNode federation = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)@event);
         if (federation == null)
         {
            string einstitution = @event.getEInstitution();
            if (einstitution == null)
            {
               throw new IllegalArgumentException("The event '" + @event + "' does not have information of the eInstitution where it success.");
            }
            PlatformsTreeNode platforms = (PlatformsTreeNode)root;
            EInstitutionTreeNode node = platforms.getEInstitution(einstitution);
            if (node != null)
            {
               node.upDate(@event);
               nodeChanged(node);
               return node;
            }
            EInstitutionTreeNode newNode = new EInstitutionTreeNode(@event);
            insertNodeInto(newNode, platforms, platforms.getChildCount());
            return newNode;
         }
         else
         {
            EInstitutionTreeNode node = federation.getChildOf(@event);
            if (node == null)
            {
               node = new EInstitutionTreeNode(@event);
               insertNodeInto(node, federation, federation.getChildCount());
               return node;
            }
            else
            {
               node.upDate(@event);
               nodeChanged(node);
               return node;
            }
         }
      }

      /// <summary>
      /// Returns null when the event names no federation and no platform was resolved. The
      /// e-institution overload then attaches the institution to the root. When a platform was
      /// resolved, the federation is looked up and created under it.
      /// </summary>
      protected internal virtual FederationTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
      {
         PlatformTreeNode platform = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)@event);
         if (platform == null)
         {
            string federation = @event.getFederation();
            if (federation == null)
            {
               return null;
            }
            PlatformsTreeNode platforms = (PlatformsTreeNode)root;
            FederationTreeNode node = platforms.getFederation(federation);
            if (node != null)
            {
               node.upDate(@event);
               nodeChanged(node);
               return node;
            }
            FederationTreeNode newNode = new FederationTreeNode(@event);
            insertNodeInto(newNode, platforms, platforms.getChildCount());
            return newNode;
         }
         else
         {
            FederationTreeNode node = platform.getChildOf(@event);
            if (node == null)
            {
               node = new FederationTreeNode(@event);
               insertNodeInto(node, platform, platform.getChildCount());
               return node;
            }
            else
            {
               node.upDate(@event);
               nodeChanged(node);
               return node;
            }
         }
      }

      /// <summary>
      /// Returns null when the event names no platform; callers treat that as no platform level.
      /// </summary>
      protected internal virtual PlatformTreeNode upDateNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent @event)
      {
         string platform = @event.getPlatform();
         if (platform == null)
         {
            return null;
         }
         PlatformsTreeNode platforms = (PlatformsTreeNode)root;
         PlatformTreeNode node = platforms.getPlatform(platform);
         if (node != null)
         {
            node.upDate(@event);
            nodeChanged(node);
            return node;
         }
         PlatformTreeNode newNode = new PlatformTreeNode(@event);
         insertNodeInto(newNode, platforms, platforms.getChildCount());
         return newNode;
      }

      /// <summary>
      /// Picks the node that should hold a conversation property. A conversation with no parent
      /// structure is the main structure itself, which is created if missing but not updated.
      /// Otherwise the method returns the scene for that conversation if one exists, or else the
      /// nested structure, which may be null. A protocol node created here makes the method return
      /// null, so that first property change is not stored.
      /// </summary>
      protected internal virtual PropertyableTreeNode getPropertyableNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent @event)
      {
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation = @event.getConversation();
         if (conversation.getPerformativeStructure() == null)
         {
            EInstitutionTreeNode node = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event);
            PerformativeStructureTreeNode ps = node.getMainPerformativeStructure();
            if (ps == null)
            {
               ps = new PerformativeStructureTreeNode(conversation);
               insertNodeInto(ps, node, node.getChildCount());
            }
            return ps;
         }
         {
            PerformativeStructureTreeNode @base = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
            ProtocolTreeNode protocol = @base.getProtocol(conversation);
            if (protocol == null)
            {
               protocol = new ProtocolTreeNode(conversation);
               insertNodeInto(protocol, @base, @base.getChildCount());
               return null;
            }
            else
            {
               SceneTreeNode scene = protocol.getScene(conversation);
               if (scene != null)
               {
                  return scene;
               }
               return protocol.getPerformativeStructure(conversation);
            }
         }
      }

      /// <summary>
      /// The scene is keyed by the target for EnteredSceneEvent and by the source for every other
      /// movement event. If the protocol already holds a nested performative structure for that
      /// conversation, no scene is created and null is returned. The agent node is keyed by agent
      /// name within its scene.
      /// </summary>
      protected internal virtual SceneAgentTreeNode upDateSceneAgentNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
      {
         PerformativeStructureTreeNode ps = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute through;
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)
         {
            through = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)@event).getTarget();
         }
         else
         {
            through = @event.getSource();
         }
         ProtocolTreeNode protocol = ps.getProtocol(through);
         if (protocol == null)
         {
            protocol = new ProtocolTreeNode(through);
            insertNodeInto(protocol, ps, ps.getChildCount());
         }
         SceneTreeNode scene = protocol.getScene(through);
         if (scene == null)
         {
            if (protocol.getPerformativeStructure(through) != null)
            {
               return null;
            }
            else
            {
               scene = new SceneTreeNode(through);
               insertNodeInto(scene, protocol, protocol.getChildCount());
            }
         }
         SceneAgentTreeNode node = scene.getAgent(@event.getAgent());
         if (node == null)
         {
            node = new SceneAgentTreeNode(@event);
            insertNodeInto(node, scene, scene.getChildCount());
         }
         else
         {
            node.upDate(@event);
            nodeChanged(node);
         }
         return node;
      }

      /// <summary>
      /// Uses the target for EnteredTransitionEvent and the source otherwise. Agent nodes are keyed
      /// by both agent name and the arc's identifier, so the same agent passing through two
      /// different arcs of one transition gets two separate nodes.
      /// </summary>
      protected internal virtual TransitionAgentTreeNode upDateTransitionAgentNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
      {
         PerformativeStructureTreeNode ps = upDateNode((es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
         es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute through;
         if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
         {
            through = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)@event).getTarget();
         }
         else
         {
            through = @event.getSource();
         }
         TransitionTreeNode transition = ps.getTransition(through);
         if (transition == null)
         {
            transition = new TransitionTreeNode(through);
            insertNodeInto(transition, ps, ps.getChildCount());
         }
         string agent = @event.getAgent();
         long arc = through.getIdentifier();
         TransitionAgentTreeNode node = transition.getAgent(agent, arc);
         if (node == null)
         {
            node = new TransitionAgentTreeNode(@event);
            insertNodeInto(node, transition, transition.getChildCount());
         }
         else
         {
            node.upDate(@event);
            nodeChanged(node);
         }
         return node;
      }

      /// <summary>
      /// Listener entry point; the node returned by update is not used here.
      /// </summary>
      public virtual void received(MonitorEvent @event)
      {
         update(@event);
      }
   }
}
