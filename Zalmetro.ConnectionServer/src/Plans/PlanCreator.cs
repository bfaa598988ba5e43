/*
 * Finds a route for an agent by breadth-first search over the institution graph. The route starts
 * at a given element and ends at either a target element or a target edge. Each PlanNode holds its
 * parent and a VariableManager chained to the parent's, and edge actions are evaluated into that
 * manager. The first dequeued node matching the target is traced back to the root and turned into
 * a Plan of move and say steps. Any exception during the search is logged and reported as a null
 * plan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalmetro.ConnectionServer.Plans.Items;
using Zalmetro.Ei;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.ConnectionServer.Plans
{
    public class PlanCreator
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Only one of _endNode and _endEdge is set, depending on the constructor. Create matches
        /// only the non-null one.
        /// </summary>
        private readonly IInstitutionElement _start;
        private readonly IInstitutionElement _endNode;
        private readonly IConstrainedEdge _endEdge;
        private Queue<PlanNode> _planTree;
        /// <summary>
        /// Used for every role check and for the root variables.
        /// </summary>
        private EiAgentState _state;

        public PlanCreator(EiAgentState state, IInstitutionElement start, IInstitutionElement end)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start", "Creating plan failed as start node is unknown");
            }

            if (end == null)
            {
                throw new ArgumentNullException("end", "Creating plan failed as end node is unknown");
            }

            _state = state;
            _start = start;
            _endNode = end;
            _planTree = new Queue<PlanNode>();
        }

        public PlanCreator(EiAgentState state, IInstitutionElement start, IConstrainedEdge end)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start", "Creating plan failed as start node is unknown");
            }

            if (end == null)
            {
                throw new ArgumentNullException("end", "Creating plan failed as end node is unknown");
            }

            _state = state;
            _start = start;
            _endEdge = end;
            _planTree = new Queue<PlanNode>();
        }

        public Plan Create()
        {
            try
            {
                // The root has no edge, so it contributes no step to the plan.
                PlanNode node = new PlanNode()
                {
                    Edge = null,
                    Parent = null,
                    Node = _start,
                };

                // The queue is rebuilt here, so Create can be called again on the same instance.
                _planTree = new Queue<PlanNode>();
                _planTree.Enqueue(node);
                // Only the root reads the agent state. Descendants see it through their Parent
                // chain.
                node.Variables.Init(_state);

                while (_planTree.Count > 0)
                {
                    node = _planTree.Dequeue();
                    // The target is tested when a node is dequeued, so the plan found uses the
                    // fewest search hops.
                    if ((node.Node != null && node.Node == _endNode) ||
                        (node.Edge != null && node.Edge == _endEdge))
                    {
                        return CreatePlan(node);
                    }

                    // A false result means the node was expanded into other nodes, or cannot be
                    // entered, so its own output arcs are skipped.
                    if (!Enqueue(node))
                        continue;

                    foreach (IEdge edge in node.Node.OutputArcs)
                    {
                        foreach (IConstrainedEdge child in edge.Edges)
                        {
                            // Only edges on this node's own path count, so cycles along a path are
                            // cut. An element can still be queued through different paths.
                            if (node.IsExplored(child))
                                continue;

                            if (child is PsArc.AgentConjunction)
                            {
                                PsArc.AgentConjunction conjunction = (PsArc.AgentConjunction)child;
                                if (!_state.Role.Is(conjunction.Role))
                                {
                                    continue;
                                }
                            }
                            else if (child is SceneArc.MessageDefinition)
                            {
                                var msg = (SceneArc.MessageDefinition)child;
                                if (!_state.Role.Is(msg.SenderRole))
                                {
                                    continue;
                                }
                            }
                            else if (child is SceneArc.TimeoutDefinition)
                            {
                                // The exception ends the whole search. The catch below turns it
                                // into a null plan.
                                throw new NotImplementedException("Timeouts are currently not implemented!");
                            }

                            if (!CheckConstraints(child, node.Variables))
                            {
                                continue;
                            }

                            Enqueue(node, child, child.To);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers treat the null result as "no plan".
                Log.ErrorException(ex, "Unable to create plan: " + ex.Message);
            }

            return null;
        }

        private bool Enqueue(PlanNode node)
        {
            if (node.Node is Scene)
            {
                return EnqueueScene(node);
            }
            else if (node.Node is SceneNode)
            {
                return EnqueueSceneState(node);
            }

            return true;
        }

        private bool EnqueueSceneState(PlanNode node)
        {
            // When the agent's role may leave at this state, a hop without an edge is queued back
            // to the enclosing scene. That scene is found from the nearest conjunction ancestor,
            // or from the agent's current scene if there is none.
            if (((SceneNode)node.Node).ExitRoles.Any(w => _state.Role.Is(w)))
            {
                Enqueue(node, null, node.ParentScene ?? _state.Scene);
            }

            return true;
        }

        private bool EnqueueScene(PlanNode node)
        {
            // A scene reached without an edge is the start itself, so its output arcs are explored
            // directly.
            if (node.Edge == null)
                return true;

            Scene scene = node.Node as Scene;
            PsArc myArc = node.Edge.Parent as PsArc;

            // A "new" arc enters only the initial state. If there is none, First throws and the
            // search yields null.
            if (myArc.DestinationType.Equals("new", StringComparison.InvariantCultureIgnoreCase))
            {
                if (scene.SceneProtocol == null)
                    return false;

                Enqueue(node, null, scene.SceneProtocol.States.First(w => w.IsInitial));
            }
            else if (myArc.DestinationType.Equals("one", StringComparison.InvariantCultureIgnoreCase))
            {
                if (scene.SceneProtocol == null)
                    return false;
                
                // A "one" arc may enter at any state whose enter roles include the agent's role,
                // so each of them is queued.
                foreach (var sceneNode in scene.SceneProtocol.States.Where(w => w.EnterRoles.Any(z => _state.Role.Is(z)))
)
                {
                    Enqueue(node, null, sceneNode);
                }
            }
            else
                throw new NotImplementedException("Arc type not implemented: " + myArc.DestinationType);
            // The scene's own arcs are not followed from here. They are reached only through the
            // exit hops of its states.
            return false;
        }

        private void Enqueue(PlanNode currentNode, IConstrainedEdge edge, IInstitutionElement node)
        {
            PlanNode newNode = new PlanNode()
            {
                Edge = edge,
                Parent = currentNode,
                Node = node,
            };

            // The child's variables fall back to the parent's, so actions evaluated below stay on
            // this branch and do not affect sibling branches.
            newNode.Variables.Parent = currentNode.Variables;
            _planTree.Enqueue(newNode);

            if (edge != null)
            {
                foreach (string action in edge.Actions)
                {
                    CausalConnectionServer.Evaluate(action, newNode.Variables);
                }
            }
        }

        protected virtual Plan CreatePlan(PlanNode node)
        {
            var steps = new List<PlanItem>();
            // Walks up to the root and inserts at the front, so steps run from start to target.
            // Hops without an edge add nothing. Example: root, then conjunction to scene S, then
            // message m gives [MoveToScene(S), SayMessage(m)].
            while (node != null)
            {
                if (node.Edge != null)
                {
                    if (node.Edge.To is Scene)
                    {
                        steps.Insert(0, new MoveToScenePlanItem(_state, node.Edge));
                    }
                    else if (node.Edge.To is Transition)
                    {
                        steps.Insert(0, new MoveToTransitionPlantItem(_state, node.Edge));
                    }
                    else
                    {
                        // Any other target is treated as a message arc, which is said in the scene
                        // found from the node's conjunction ancestor.
                        steps.Insert(0, new SayMessagePlanItem(_state, node.Edge, node.ParentScene));
                    }
                }

                node = node.Parent;
            }

            return new Plan(steps);
        }

        private bool CheckConstraints(IConstrainedEdge edge, VariableManager variables)
        {
            return true;
        }
    }
}
