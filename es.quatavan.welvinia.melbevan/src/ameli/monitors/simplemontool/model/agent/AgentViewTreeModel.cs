/*
 * Keeps a Swing tree of monitored agents current from monitor events, growing branches on demand
 * under a single AgentsTreeNode root. The public received(MonitorEvent) tests the event's runtime
 * type and hands it to one protected overload. That overload uses the get* helpers to find or
 * create the chain agent, platform, federation, eInstitution, performative structure, protocol and
 * then scene or transition. It then updates the end node and fires DefaultTreeModel change or
 * insert notifications. The getPlaying* helpers walk the same chain without creating anything and
 * return null unless every node on the way reports isPlaying, which lets scene events reach the
 * other agents taking part in that scene. Several methods cast the root to AgentsTreeNode, so any
 * root set on this model must be of that type, as clear and the constructor ensure.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    #region Imports

    using System;
    using System.Runtime.Serialization;
    using IKVM.Attributes;
    using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
    using DefaultTreeModel = javax.swing.tree.DefaultTreeModel;
    using IllegalArgumentException = java.lang.IllegalArgumentException;
    using MonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent;
    using MonitorEventListener = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener;
    using Stack = java.util.Stack;
    using TreeNode = javax.swing.tree.TreeNode;
    using Vector = java.util.Vector;

    #endregion

    /// <summary>
    /// Implementing MonitorEventListener makes received(MonitorEvent) the single entry point
    /// through which events reach this model.
    /// </summary>
    [Serializable]
    [ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener"})]
    public class AgentViewTreeModel : DefaultTreeModel, MonitorEventListener
    {
        // Java serialization compares this value when reading a stored instance, so changing it
        // makes previously serialized forms unreadable.
        private const long serialVersionUID = 1L;


        // Starts from an empty AgentsTreeNode root; agent branches appear only as events name
        // them, through getAgent.
        [LineNumberTable(new byte[]
        {
            52, 139
        })]
        public AgentViewTreeModel()
            : base(new AgentsTreeNode())
        {
        }


        [LineNumberTable(new byte[]
        {
            67, 139
        })]
        public virtual void clear()
        {
            // setRoot makes DefaultTreeModel tell listeners that the whole structure changed, so
            // views drop every agent branch with one notification instead of one removal per node.
            // The new root must stay an AgentsTreeNode because later casts of root depend on it.
            setRoot(new AgentsTreeNode());
        }


        // Tests the event type in a fixed order, and the first match wins. Events of any other
        // type are ignored without error. Each cast selects the matching protected overload at
        // compile time, so supporting a new event type needs both a branch here and a new
        // overload.
        [LineNumberTable(new byte[]
        {
            82, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145,
            136, 145, 136, 142, 136, 142, 136, 142, 136, 142, 136, 204
        })]
        public virtual void received(MonitorEvent @event)
        {
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent) @event);
            } else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent) {
                received((es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent) @event);
            }
        }


        [LineNumberTable(new byte[]
        {
            160, 85, 109, 131, byte.MaxValue, 16, 69, 105, 131, byte.MaxValue,
            16, 69, 103, 103, 199
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent @event)
        {
            // getAgent creates a missing agent node, so this check fails only when the event
            // carries a null agent name.
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // Likewise getPlatform returns null only when the event names no platform; an unknown
            // platform name gets a new node.
            PlatformTreeNode platformNode = getPlatform(agentNode, @event);
            if (platformNode == null) {
                string message = "Unexpected platform name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // The platform node takes the event's data first. Then both the platform row and its
            // agent row are reported changed, so a view redraws the two rows together.
            platformNode.upDate(@event);
            nodeChanged(platformNode);
            nodeChanged(agentNode);
        }

        [LineNumberTable(new byte[]
        {
            160, 120, 109, 131, byte.MaxValue, 16, 69, 105, 131, byte.MaxValue,
            16, 69, 103, 103, 199
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent @event)
        {
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // getFederation decides whether the federation hangs under a platform or directly
            // under the agent, depending on whether the event names a platform.
            FederationTreeNode federationNode = getFederation(agentNode, @event);
            if (federationNode == null) {
                string message = "Unexpected federation name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            federationNode.upDate(@event);
            nodeChanged(federationNode);
            nodeChanged(agentNode);
        }


        [LineNumberTable(new byte[]
        {
            160, 190, 103, 131, 223, 16, 109, 131, byte.MaxValue, 16, 69, 105,
            131, byte.MaxValue, 16, 69, 136, 131, 103, 142, 104, 175, 130, 105,
            132, 104, 241, 69, 104, 232, 71
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent @event)
        {
            // The role is only checked for null here; the role node itself is found from the whole
            // event by getRoleProperties.
            string role = @event.getRole();
            if (role == null) {
                string message = "Unexpected agent role in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // A null result means the event names no eInstitution. Federation and platform levels
            // are created on the way if the event names them.
            EInstitutionTreeNode institutionNode = getEInstitution(agentNode, @event);
            if (institutionNode == null) {
                string message = "Unexpected eInstitution name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            RolePropertiesTreeNode roleNode = institutionNode.getRoleProperties(@event);
            if (roleNode == null) {
                // The role node is inserted before its first property. insertNodeInto reports each
                // insertion with the parent's path from the root, so the property's notification
                // needs the role node already attached to the tree.
                roleNode = new RolePropertiesTreeNode(@event);
                insertNodeInto(roleNode, institutionNode, institutionNode.getChildCount());
                PropertyTreeNode propertyNode = new PropertyTreeNode(@event);
                insertNodeInto(propertyNode, roleNode, roleNode.getChildCount());
            } else {
                // When a role node already exists, a property not yet shown is appended at the
                // end, and a known property is updated in place and reported changed.
                PropertyTreeNode propertyNode = roleNode.getProperty(@event);
                if (propertyNode == null) {
                    propertyNode = new PropertyTreeNode(@event);
                    insertNodeInto(propertyNode, roleNode, roleNode.getChildCount());
                } else {
                    propertyNode.upDate(@event);
                    nodeChanged(propertyNode);
                }
            }
        }

        [LineNumberTable(new byte[]
        {
            160, 155, 109, 131, byte.MaxValue, 16, 69, 105, 131, byte.MaxValue,
            16, 69, 103, 103, 199
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent @event)
        {
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // The same lookup-or-create path as the property event, but the eInstitution node
            // itself receives the update. The agent row is also reported changed.
            EInstitutionTreeNode institutionNode = getEInstitution(agentNode, @event);
            if (institutionNode == null) {
                string message = "Unexpected eInstitution name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            institutionNode.upDate(@event);
            nodeChanged(institutionNode);
            nodeChanged(agentNode);
        }

        [LineNumberTable(new byte[]
        {
            161, 1, 109, 131, byte.MaxValue, 16, 69, 137, 103, 103, 167
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent @event)
        {
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // This call either throws IllegalArgumentException for a missing structure reference
            // or eInstitution, or returns a node it found or created. It never returns null, so no
            // check is needed before upDate.
            PerformativeStructureTreeNode structureNode =
                getPerformativeStructure(agentNode, @event);
            structureNode.upDate(@event);
            nodeChanged(structureNode);
            nodeChanged(agentNode);
        }

        [LineNumberTable(new byte[]
        {
            161, 27, 103, 134, 99, 137, 106, 131, byte.MaxValue, 18, 69, 138,
            103, 232, 51, 233, 83
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.
                FinishedSubPerformativeStructureNodeByTimeoutEvent @event)
        {
            // A null or empty name array leaves the tree untouched. A null name in the array makes
            // getAgent return null and throws, after the earlier agents in the array have already
            // been processed.
            string[] agentNames = @event.getAgentNames();
            if (agentNames != null) {
                int count = agentNames.Length;
                for (int index = 0; index < count; index++) {
                    AgentTreeNode agentNode = getAgent(agentNames[index]);
                    if (agentNode == null)
                    {
                        string message = "Unexpected agent name '" + agentNames[index] + "'.";
                        throw new IllegalArgumentException(message);
                    }
                    // Resolves the event's parent structure, then the sub-structure under it keyed
                    // by the event's own conversation reference, creating both levels if they are
                    // missing.
                    PerformativeStructureTreeNode structureNode =
                        getSubPerformativeStructure(agentNode, @event);
                    structureNode.finishedByTimeout();
                    // nodeStructureChanged tells listeners that the whole subtree below this node
                    // may have changed shape, not just its own row, after finishedByTimeout.
                    nodeStructureChanged(structureNode);
                }

            }
        }

        [LineNumberTable(new byte[]
        {
            161, 106, 103, 104, 131, byte.MaxValue, 16, 69, 111, 103, 167,
            108, 104, 140, 106, 140, 104, 137, 144, 132, 106, 132, 104, 243,
            69, 104, 232, 42, 235, 95
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent @event)
        {
            // The entering agent's own branch is updated first. Then every other agent already
            // playing the same scene gets a player row for the entering agent.
            string agentName = @event.getAgent();
            AgentTreeNode agentNode = getAgent(agentName);
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event +
                                "'.";
                throw new IllegalArgumentException(message);
            }
            // For an entry, the scene is the event's target. getScene creates the protocol and
            // scene nodes if this is the agent's first visit.
            SceneTreeNode sceneNode = getScene(agentNode, @event, @event.getTarget());
            sceneNode.upDate(@event);
            nodeChanged(sceneNode);
            AgentsTreeNode agents = (AgentsTreeNode) root;
            // The count is read once. The loop inserts only under scene nodes and never under the
            // root, and getAgent above has already added any new agent, so the number of root
            // children stays fixed during the loop.
            int count = agents.getChildCount();

            for (int index = 0; index < count; index++) {
                TreeNode child = agents.getChildAt(index);
                if (child is AgentTreeNode) {
                    agentNode = (AgentTreeNode) child;
                    // Skips the agent that raised the event, so it is never listed as a player
                    // inside its own scene node.
                    if (!agentNode.equalsAgent(agentName)) {
                        // Only agents whose whole chain down to this scene reports isPlaying get a
                        // non-null result. Example: agents A, B and C, where A enters scene S, B
                        // is playing S and C is not. B's node for S gets a player row for A, and
                        // C's branch is left untouched.
                        SceneTreeNode playingScene =
                            getPlayingScene(agentNode, @event, @event.getTarget());
                        if (playingScene != null) {
                            ScenePlayerTreeNode
                                playerNode = playingScene.getAgent(agentName);
                            // A player row for the agent is created on the first event about it,
                            // and updated on later ones.
                            if (playerNode == null) {
                                playerNode = new ScenePlayerTreeNode(@event);
                                insertNodeInto(playerNode, playingScene, playingScene.getChildCount());
                            } else {
                                playerNode.upDate(@event);
                                nodeChanged(playerNode);
                            }
                        }
                    }
                }
            }
        }


        [LineNumberTable(new byte[]
        {
            161, 166, 103, 104, 131, byte.MaxValue, 16, 69, 111, 103, 167,
            108, 104, 140, 106, 140, 104, 137, 144, 132, 106, 132, 104, 243,
            69, 104, 232, 42, 235, 95
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent @event)
        {
            // Mirrors the entered-scene handler but resolves the scene from the event's source. An
            // exit seen by another player with no earlier row for the agent still creates a row,
            // then relies on ScenePlayerTreeNode built from this event.
            string agentName = @event.getAgent();
            AgentTreeNode agentNode = getAgent(agentName);
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event +
                                "'.";
                throw new IllegalArgumentException(message);
            }
            // The scene being left is the source, so a scene unknown in this agent's branch is
            // created before it is updated.
            SceneTreeNode sceneNode = getScene(agentNode, @event, @event.getSource());
            sceneNode.upDate(@event);
            nodeChanged(sceneNode);
            AgentsTreeNode agents = (AgentsTreeNode) root;
            int count = agents.getChildCount();

            for (int index = 0; index < count; index++) {
                TreeNode child = agents.getChildAt(index);
                if (child is AgentTreeNode) {
                    agentNode = (AgentTreeNode) child;
                    if (!agentNode.equalsAgent(agentName)) {
                        SceneTreeNode playingScene =
                            getPlayingScene(agentNode, @event, @event.getSource());
                        if (playingScene != null) {
                            ScenePlayerTreeNode
                                playerNode = playingScene.getAgent(agentName);
                            if (playerNode == null) {
                                playerNode = new ScenePlayerTreeNode(@event);
                                insertNodeInto(playerNode, playingScene, playingScene.getChildCount());
                            } else {
                                playerNode.upDate(@event);
                                nodeChanged(playerNode);
                            }
                        }
                    }
                }
            }
        }

        [LineNumberTable(new byte[]
        {
            161, 64, 108, 103, 137, 104, 136, 104, 177, 132, 105, 132, 104,
            205, 104, 232, 44, 233, 91
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent @event)
        {
            // Scene state events name no agent, so no agent check is made. The state is applied to
            // every agent currently playing the conversation, and agents not playing it are
            // skipped.
            AgentsTreeNode agents = (AgentsTreeNode) root;
            int count = agents.getChildCount();

            for (int index = 0; index < count; index++) {
                TreeNode child = agents.getChildAt(index);
                if (child is AgentTreeNode) {
                    AgentTreeNode agentNode = (AgentTreeNode) child;
                    SceneTreeNode playingScene =
                        getPlayingScene(agentNode, @event, @event.getConversation());
                    if (playingScene != null) {
                        SceneStateTreeNode stateNode = playingScene.getState();
                        if (stateNode == null) {
                            // A new state row goes in at index 0, placing it before the player
                            // rows and any other children of that scene.
                            stateNode = new SceneStateTreeNode(@event);
                            insertNodeInto(stateNode, playingScene, 0);
                        } else {
                            stateNode.upDate(@event);
                            nodeChanged(stateNode);
                        }
                    }
                }
            }
        }

        [LineNumberTable(new byte[]
        {
            161, 226, 109, 131, byte.MaxValue, 16, 69, 143, 103, 167
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent @event)
        {
            // The transition being entered is the target. getTransitionInstance creates the
            // transition and instance nodes if needed, so upDate always has a node.
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            TransitionInstanceTreeNode instanceNode =
                getTransitionInstance(agentNode, @event, @event.getTarget());
            instanceNode.upDate(@event);
            nodeChanged(instanceNode);
        }

        [LineNumberTable(new byte[]
        {
            161, 253, 109, 131, byte.MaxValue, 16, 69, 143, 103, 167
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent @event)
        {
            // For an exit, the transition is the event's source instead of its target. Otherwise
            // the handling is identical to the entered-transition case.
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            TransitionInstanceTreeNode instanceNode =
                getTransitionInstance(agentNode, @event, @event.getSource());
            instanceNode.upDate(@event);
            nodeChanged(instanceNode);
        }

        [LineNumberTable(new byte[]
        {
            162, 25, 109, 131, byte.MaxValue, 16, 69, 111, 103, 167
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent @event)
        {
            // Updates only this agent's scene node, resolved from the event's source. Unlike
            // entering or exiting a scene, other agents' branches are not touched.
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            SceneTreeNode sceneNode = getScene(agentNode, @event, @event.getSource());
            sceneNode.upDate(@event);
            nodeChanged(sceneNode);
        }

        [LineNumberTable(new byte[]
        {
            162, 51, 109, 131, byte.MaxValue, 16, 69, 111, 103, 167
        })]
        protected internal virtual void received(
            es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent @event)
        {
            // Same path as the stayed-and-gone event: the scene named as source is found or
            // created in this agent's branch, then updated.
            AgentTreeNode agentNode = getAgent(@event.getAgent());
            if (agentNode == null) {
                string message = "Unexpected agent name in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            SceneTreeNode sceneNode = getScene(agentNode, @event, @event.getSource());
            sceneNode.upDate(@event);
            nodeChanged(sceneNode);
        }


        [LineNumberTable(new byte[]
        {
            162, 78, 131, 194, 108, 104, 131, 103, 174
        })]
        protected internal virtual AgentTreeNode getAgent(string name)
        {
            // A null name is the only case that returns null. Any other name yields an existing
            // node or a new one appended after the current agents, so callers' "unexpected agent"
            // errors mean a missing name.
            if (name == null) {
                return null;
            }
            AgentsTreeNode agents = (AgentsTreeNode) root;
            AgentTreeNode agentNode = agents.getAgent(name);
            if (agentNode == null) {
                agentNode = new AgentTreeNode(name);
                insertNodeInto(agentNode, agents, agents.getChildCount());
            }

            return agentNode;
        }


        // Finds or creates the platform child of the agent. Returns null only when the event names
        // no platform.
        [LineNumberTable(new byte[]
        {
            162, 112, 103, 131, 194, 104, 131, 103, 174
        })]
        protected internal virtual PlatformTreeNode getPlatform(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent @event)
        {
            string platformName = @event.getPlatform();
            if (platformName == null) {
                return null;
            }
            PlatformTreeNode platformNode = agent.getPlatform(platformName);
            if (platformNode == null) {
                platformNode = new PlatformTreeNode(platformName);
                insertNodeInto(platformNode, agent, agent.getChildCount());
            }

            return platformNode;
        }

        // Finds or creates a federation, placed by whether the event also names a platform.
        // Example: platform "P" and federation "F" put F under P under the agent, while F with no
        // platform puts it directly under the agent. The same federation name can therefore show
        // up at both levels of one agent.
        [LineNumberTable(new byte[]
        {
            162, 172, 103, 131, 194, 103, 131, 105, 104, 131, 103, 174,
            162, 105, 132, 104, 175
        })]
        protected internal virtual FederationTreeNode getFederation(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
        {
            string federationName = @event.getFederation();
            if (federationName == null) {
                return null;
            }
            string platformName = @event.getPlatform();
            if (platformName != null) {
                // platformName was checked as non-null above, so getPlatform creates or finds the
                // node and cannot return null here.
                PlatformTreeNode platformNode = getPlatform(agent, @event);
                FederationTreeNode federationNode = platformNode.getFederation(federationName);
                if (federationNode == null) {
                    federationNode = new FederationTreeNode(federationName);
                    insertNodeInto(federationNode, platformNode, platformNode.getChildCount());
                }
                return federationNode;
            }
            FederationTreeNode agentFederation = agent.getFederation(federationName);
            if (agentFederation == null) {
                agentFederation = new FederationTreeNode(federationName);
                insertNodeInto(agentFederation, agent, agent.getChildCount());
            }

            return agentFederation;
        }

        // Finds or creates an eInstitution, placed under the federation when the event names one,
        // or directly under the agent otherwise. Returns null only when no eInstitution is named.
        [LineNumberTable(new byte[]
        {
            163, 1, 103, 131, 194, 103, 131, 105, 104, 131, 103, 206,
            162, 105, 132, 104, 175
        })]
        protected internal virtual EInstitutionTreeNode getEInstitution(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            string institutionName = @event.getEInstitution();
            if (institutionName == null) {
                return null;
            }
            string federationName = @event.getFederation();
            if (federationName != null) {
                // federationName is non-null here, so getFederation returns a node, itself under a
                // platform when the event names one.
                FederationTreeNode federationNode = getFederation(agent, @event);
                EInstitutionTreeNode institutionNode = federationNode.getEInstitution(institutionName);
                if (institutionNode == null) {
                    institutionNode = new EInstitutionTreeNode(institutionName);
                    insertNodeInto(institutionNode, federationNode, federationNode.getChildCount());
                }
                return institutionNode;
            }
            EInstitutionTreeNode agentInstitution = agent.getEInstitution(institutionName);
            if (agentInstitution == null) {
                agentInstitution = new EInstitutionTreeNode(institutionName);
                insertNodeInto(agentInstitution, agent, agent.getChildCount());
            }

            return agentInstitution;
        }

        // Builds the path down to the event's performative structure, alternating structure and
        // protocol levels. It throws when the event lacks a structure reference or an
        // eInstitution, and otherwise never returns null.
        [LineNumberTable(new byte[]
        {
            163, 92, 103, 131, byte.MaxValue, 16, 70, 105, 131, 223,
            16, 166, 104, 135, 131, 108, 135, 131, 103, 206, 139, 108, 105,
            100, 104, 207, 105, 99, 103, 208, 133
        })]
        protected internal virtual PerformativeStructureTreeNode
            getPerformativeStructure(
                AgentTreeNode agent,
                es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
        {
            ConversationAttribute structureRef =
                @event.getPerformativeStructureRef();
            if (structureRef == null) {
                string message = "Unexpected performative structure instance in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            EInstitutionTreeNode institutionNode = getEInstitution(agent, @event);
            if (institutionNode == null) {
                string message = "Unexpected eInstitution in the event '" + @event + "'.";
                throw new IllegalArgumentException(message);
            }
            // Climbs the parent chain of references onto a stack. Example: the event names C,
            // whose parent is B, whose parent is A with no parent. The pushes go C, B, A, and the
            // pops later come back A, B, C, from the outermost structure inward.
            Stack path = new Stack();
            bool reachedTop;
            do {
                path.push(structureRef);
                structureRef = structureRef.getPerformativeStructure();
                reachedTop = structureRef == null;
            } while (!reachedTop);

            // The outermost reference is used only when the main structure node has to be created.
            // An existing main node is reused without being compared to it.
            structureRef = (ConversationAttribute) path.pop();
            PerformativeStructureTreeNode structureNode =
                institutionNode.getMainPerformativeStructure();
            if (structureNode == null) {
                structureNode = new PerformativeStructureTreeNode(structureRef);
                insertNodeInto(structureNode, institutionNode, institutionNode.getChildCount());
            }

            // Each remaining reference adds two levels, a protocol node and then a structure node
            // inside it, both keyed by that reference. For the A, B, C example, this yields main,
            // then protocol B, structure B, then protocol C, structure C.
            while (true) {
                bool hasMore = !path.isEmpty();
                if (!hasMore) {
                    break;
                }
                structureRef = (ConversationAttribute) path.pop();
                ProtocolTreeNode protocolNode = structureNode.getProtocol(structureRef);
                if (protocolNode == null) {
                    protocolNode = new ProtocolTreeNode(structureRef);
                    insertNodeInto(protocolNode, structureNode, structureNode.getChildCount());
                }

                structureNode = protocolNode.getPerformativeStructure(structureRef);
                if (structureNode == null) {
                    structureNode = new PerformativeStructureTreeNode(structureRef);
                    insertNodeInto(structureNode, protocolNode, protocolNode.getChildCount());
                }
            }


            // The node for the event's own structure reference; it is the main node when the
            // reference has no parent.
            return structureNode;
        }

        [LineNumberTable(new byte[]
        {
            163, 240, 169, 103, 104, 131, 103, 110, 135, 142, 194, 136,
            131, 103, 174
        })]
        protected internal virtual PerformativeStructureTreeNode
            getSubPerformativeStructure(
                AgentTreeNode agent,
                es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent
                    @event)
        {
            // The parent comes from the event's structure reference, and one more protocol and
            // structure level is added, keyed by the event's own conversation reference.
            PerformativeStructureTreeNode parentNode =
                getPerformativeStructure(agent, @event);
            ConversationAttribute conversationRef = @event.getMyConversationRef();
            ProtocolTreeNode protocolNode = parentNode.getProtocol(conversationRef);
            // When the protocol node is new, its structure child is created and returned straight
            // away, because there is nothing under a new node to look up.
            if (protocolNode == null) {
                protocolNode = new ProtocolTreeNode(conversationRef);
                insertNodeInto(protocolNode, parentNode, parentNode.getChildCount());
                PerformativeStructureTreeNode newStructure =
                    new PerformativeStructureTreeNode(conversationRef);
                insertNodeInto(newStructure, protocolNode, protocolNode.getChildCount());
                return newStructure;
            }
            PerformativeStructureTreeNode structureNode =
                protocolNode.getPerformativeStructure(conversationRef);
            if (structureNode == null) {
                structureNode = new PerformativeStructureTreeNode(conversationRef);
                insertNodeInto(structureNode, protocolNode, protocolNode.getChildCount());
            }

            return structureNode;
        }

        [LineNumberTable(new byte[]
        {
            164, 83, 137, 131, 162, 104, 131, 194, 104, 139, 194
        })]
        protected internal virtual SceneTreeNode getPlayingScene(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event,
            ConversationAttribute scene)
        {
            // Reads the tree only, never adding nodes. Null at any step, including a structure
            // chain that is present but not playing, means the agent is not taking part in that
            // scene.
            PerformativeStructureTreeNode structureNode = getPlayingPerformativeStructure(agent, @event);
            if (structureNode == null) {
                return null;
            }
            ProtocolTreeNode protocolNode = structureNode.getProtocol(scene);
            if (protocolNode == null) {
                return null;
            }
            SceneTreeNode sceneNode = protocolNode.getScene(scene);
            // A scene node that exists but no longer reports isPlaying is treated the same as a
            // missing one.
            return sceneNode != null && sceneNode.isPlaying() ? sceneNode : null;
        }

        [LineNumberTable(new byte[]
        {
            164, 36, 169, 104, 131, 103, 110, 103, 142, 194, 104,
            131, 103, 174
        })]
        protected internal virtual SceneTreeNode getScene(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event,
            ConversationAttribute scene)
        {
            // The creating counterpart of getPlayingScene: it may add the whole chain down to the
            // structure, then the protocol and scene nodes for this reference.
            PerformativeStructureTreeNode structureNode = getPerformativeStructure(agent, @event);
            ProtocolTreeNode protocolNode = structureNode.getProtocol(scene);
            if (protocolNode == null) {
                protocolNode = new ProtocolTreeNode(scene);
                insertNodeInto(protocolNode, structureNode, structureNode.getChildCount());
                SceneTreeNode newScene = new SceneTreeNode(scene);
                insertNodeInto(newScene, protocolNode, protocolNode.getChildCount());
                return newScene;
            }
            SceneTreeNode sceneNode = protocolNode.getScene(scene);
            if (sceneNode == null) {
                sceneNode = new SceneTreeNode(scene);
                insertNodeInto(sceneNode, protocolNode, protocolNode.getChildCount());
            }

            return sceneNode;
        }

        [LineNumberTable(new byte[]
        {
            164, 134, 169, 104, 131, 103, 110, 135, 174, 194, 173, 99, 103, 206
        })]
        protected internal virtual TransitionInstanceTreeNode
            getTransitionInstance(AgentTreeNode agent,
                es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event,
                ConversationAttribute transition)
        {
            // The transition node is looked up with the reference itself, and the instance under
            // it by the reference's identifier. A new transition node is created together with its
            // first instance.
            PerformativeStructureTreeNode structureNode = getPerformativeStructure(agent, @event);
            TransitionTreeNode transitionNode = structureNode.getTransition(transition);
            if (transitionNode == null) {
                transitionNode = new TransitionTreeNode(transition);
                insertNodeInto(transitionNode, structureNode, structureNode.getChildCount());
                TransitionInstanceTreeNode newInstance = new TransitionInstanceTreeNode(transition);
                insertNodeInto(newInstance, transitionNode, transitionNode.getChildCount());
                return newInstance;
            }
            TransitionInstanceTreeNode instanceNode =
                transitionNode.getInstance(transition.getIdentifier());
            if (instanceNode == null) {
                instanceNode = new TransitionInstanceTreeNode(transition);
                insertNodeInto(instanceNode, transitionNode, transitionNode.getChildCount());
            }

            return instanceNode;
        }

        [LineNumberTable(new byte[]
        {
            162, 145, 109, 139, 194
        })]
        protected internal virtual PlatformTreeNode getPlayingPlatform(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent @event)
        {
            // Does not create nodes; returns the agent's platform only when it exists and reports
            // isPlaying.
            PlatformTreeNode platformNode = agent.getPlatform(@event.getPlatform());
            return platformNode != null && platformNode.isPlaying() ? platformNode : null;
        }

        [LineNumberTable(new byte[]
        {
            162, 220, 109, 139, 194, 105, 131, 109, 139, 194
        })]
        protected internal virtual FederationTreeNode getPlayingFederation(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
        {
            // A federation held directly by the agent is checked first. Only if it is absent or
            // not playing is the federation under a playing platform tried.
            FederationTreeNode federationNode = agent.getFederation(@event.getFederation());
            if (federationNode != null && federationNode.isPlaying()) {
                return federationNode;
            }
            PlatformTreeNode platformNode = getPlayingPlatform(agent, @event);
            if (platformNode != null) {
                federationNode = platformNode.getFederation(@event.getFederation());
                if (federationNode != null && federationNode.isPlaying()) {
                    return federationNode;
                }
            }

            return null;
        }

        [LineNumberTable(new byte[]
        {
            163, 50, 141, 139, 194, 105, 131, 109, 139, 194
        })]
        protected internal virtual EInstitutionTreeNode getPlayingEInstitution(
            AgentTreeNode agent,
            es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
        {
            // The same two-level search as for federations: the agent's own eInstitution first,
            // then one under a playing federation, which may itself sit under a playing platform.
            EInstitutionTreeNode institutionNode =
                agent.getEInstitution(@event.getEInstitution());
            if (institutionNode != null && institutionNode.isPlaying()) {
                return institutionNode;
            }
            FederationTreeNode federationNode = getPlayingFederation(agent, @event);
            if (federationNode != null) {
                institutionNode = federationNode.getEInstitution(@event.getEInstitution());
                if (institutionNode != null && institutionNode.isPlaying()) {
                    return institutionNode;
                }
            }

            return null;
        }

        [LineNumberTable(new byte[]
        {
            163, 166, 137, 131, 194, 103, 131, 130, 166, 104,
            135, 131, 108, 135, 171, 162, 136, 108, 105, 132,
            162, 105, 171, 162, 130
        })]
        protected internal virtual PerformativeStructureTreeNode
            getPlayingPerformativeStructure(
                AgentTreeNode agent,
                es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
        {
            // Read-only twin of getPerformativeStructure. It returns null instead of throwing or
            // creating whenever a node is missing or not playing.
            EInstitutionTreeNode institutionNode =
                getPlayingEInstitution(agent, @event);
            if (institutionNode == null) {
                return null;
            }
            ConversationAttribute structureRef =
                @event.getPerformativeStructureRef();
            if (structureRef == null) {
                return null;
            }
            // The same upward walk as getPerformativeStructure, so the stack is popped from the
            // outermost reference inward.
            Stack path = new Stack();
            bool reachedTop;
            do {
                path.push(structureRef);
                structureRef = structureRef.getPerformativeStructure();
                reachedTop = structureRef == null;
            } while (!reachedTop);

            structureRef = (ConversationAttribute) path.pop();
            PerformativeStructureTreeNode structureNode =
                institutionNode.getMainPerformativeStructure();
            // Here the main structure must both exist and report isPlaying, or the agent is not
            // considered to be in any part of the structure.
            if (structureNode == null || !structureNode.isPlaying()) {
                return null;
            }

            // Every protocol step must exist, and every nested structure must exist and be
            // playing. The first gap ends the search with null.
            while (true) {
                bool hasMore = !path.isEmpty();
                if (!hasMore) {
                    break;
                }
                structureRef = (ConversationAttribute) path.pop();
                ProtocolTreeNode protocolNode = structureNode.getProtocol(structureRef);
                if (protocolNode == null) {
                    return null;
                }

                structureNode = protocolNode.getPerformativeStructure(structureRef);
                if (structureNode == null || !structureNode.isPlaying()) {
                    return null;
                }
            }

            return structureNode;
        }

        // Rebuilds an instance during .NET serialization by passing the stored data to the base
        // class; it adds no state of its own.
        [IKVM.Attributes.HideFromJavaAttribute]
        protected AgentViewTreeModel(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
