/*
 * Runs one scene through a flowchart of nodes. launched() passes the target of the first usable
 * initial node to nextNode(). nextNode() runs action sequences through the ReactiveScenePerf and
 * follows decision nodes whose status constraints hold. It stops at a final node, an exception
 * node, an event decision node, or a decision node with no edge to follow. While stopped on an
 * event decision node, each event handler scans that node's out edges in list order and takes the
 * first edge whose constraint kind fits the event (and, for message and agent events, whose match
 * checks pass), otherwise the default edge. currentNode is the only field changed after
 * construction, and launched() and the handlers are synchronized on the instance, so they never
 * run at the same time on one controller.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using System;
using System.Threading;
using System.Collections;
using System.Text;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.controller
{
    /// <summary>
    /// Every method is virtual and every field protected internal, so a subclass can replace one
    /// step, such as nextNode() or a single satisfied() overload, and keep the shared
    /// event-handling shape.
    /// </summary>
    public class SceneActionsFCController : java.lang.Object
    {
        /// <summary>
        /// The node the run is stopped on, and what every event handler branches on. It stays null
        /// until nextNode() first runs. While it is null, every handler returns without doing
        /// anything.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node currentNode;
        /// <summary>
        /// Read only by launched() to find the starting node. After that the run moves only by
        /// following edges from node to node.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowchart;
        /// <summary>
        /// Every side effect and every check goes through this object: executing scene actions,
        /// evaluating expressions, reading the scene status and variables, and finding message
        /// patterns.
        /// </summary>
        protected internal ReactiveScenePerf scenePerf;

        /// <summary>
        /// Starts with no current node. Nothing runs until launched() is called.
        /// </summary>
        [LineNumberTable(new byte[] { 103, 104, 103, 103, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SceneActionsFCController(
            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowchart,
            ReactiveScenePerf scenePerf)
        {
            this.currentNode = null;
            // Stored without a null check, so a null flowchart only shows up when launched() calls
            // getNodes().
            this.flowchart = flowchart;
            this.scenePerf = scenePerf;
        }

        /// <summary>
        /// Leaves the flowchart and scene unset. launched() and nextNode() need both set first,
        /// since neither checks for null.
        /// </summary>
        [LineNumberTable(new byte[] { 90, 104, 103, 103, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SceneActionsFCController()
        {
            this.currentNode = null;
            this.flowchart = null;
            this.scenePerf = null;
        }

        /// <summary>
        ///         Function to invoke after the scene has been launched. 
        ///         Starts the flow chart's action execution process.
        ///       </summary>
        [LineNumberTable(new byte[]
        {
          161, 49, 108, 145, 136, 103, 134, 110, 223, 11,
          119, 226, 56, 233, 77, 175
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void launched()
        {
            // If the flowchart has no nodes, or a null list, nothing runs and currentNode stays
            // null, so every later event is ignored.
            java.util.List nodes = this.flowchart.getNodes();
            if (nodes == null || nodes.isEmpty())
                return;
            // The node list is locked while it is scanned. nextNode() is called inside this lock,
            // so the whole first run of action sequences and status decisions happens while the
            // list is still held.
            lock (nodes)
            {
                int count = nodes.size();
                for (int index = 0; index < count; ++index)
                {
                    es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node)nodes.get(index);
                    // Only the first initial node in list order whose out edge and target both
                    // exist is used. Initial nodes missing either are skipped, and the break means
                    // any later initial node is ignored. The initial node itself never becomes
                    // currentNode, because its target is passed straight to nextNode().
                    if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode && ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge() != null && ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge().getTarget() != null)
                    {
                        this.nextNode(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge().getTarget());
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a message received by the scene. This handler and every other event handler in
        /// this class share one shape and differ only in which constraint kind they accept. On an
        /// event decision node, the out edges are scanned in list order, the first fitting edge's
        /// target goes to nextNode(), and the default edge is the fallback. On a plain decision
        /// node, the node is handed back to nextNode() so its status constraints are evaluated
        /// again. Any other current node, null included, ignores the event.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          161, 80, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 185, 98, 109, 226, 55, 232, 78, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void received(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                // A null or empty out-edge list skips the scan and goes straight to the
                // default-edge fallback below.
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            // Every out edge of an event decision node must be an
                            // EventConstraintsEdge, because this cast throws for any other edge
                            // type.
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge eventConstraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint eventConstraint = eventConstraintsEdge.getEventConstraint();
                            // Edges whose constraint is meant for another kind of event are passed
                            // over, so a said or timeout edge can never fire on a received
                            // message.
                            if (eventConstraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReceivedMsgConstraint)
                            {
                                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReceivedMsgConstraint constraint = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReceivedMsgConstraint)eventConstraint;
                                if (this.satisfied(constraint, message))
                                {
                                    // Records that an edge was taken, so that the default edge is
                                    // not followed as well.
                                    taken = 1;
                                    this.nextNode(eventConstraintsEdge.getTarget());
                                    break;
                                }
                            }
                        }
                    }
                }
                // Example: the out edges are a SaidMsg edge and a ReceivedMsg edge whose pattern
                // does not match, and a default edge is set. The scan takes nothing, so the
                // default target runs. With no default edge, currentNode stays on this node and
                // waits for the next event.
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            // The event decision test runs first, so an event decision node never reaches this
            // point. For a plain decision node that had no edge to follow, passing it back to
            // nextNode() evaluates its status constraints again, because the event may have
            // changed the scene's state or properties.
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        ///         Timeout signal. If the current node is an event decision node then the 
        ///         execution continues by evaluating the timeout constraint edges.
        ///       </summary>
        [LineNumberTable(new byte[]
        {
          161, 126, 144, 108, 98, 103, 145, 136, 104, 105,
          111, 105, 178, 98, 109, 226, 56, 232, 77, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void timeout()
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // Either of the two timeout constraint kinds qualifies by type alone,
                            // with no further check. The first such edge in list order is taken,
                            // even if a later edge names the other timeout kind.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneTimeoutConstraint || constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.TimerTimeoutConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                // If no timeout edge exists, the default edge is followed. If there is no default
                // edge either, the node stays current and the timeout has no effect.
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            // A plain decision node is re-evaluated on timeout just as on any other event, so a
            // timeout can move the run forward only if a status constraint now holds.
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles the scene signalling that it is ready for a message. A ReadyToSayConstraint edge
        /// is chosen by its type alone, with no message or agent check, so the first such edge in
        /// list order wins.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          161, 173, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 105, 98, 109, 226, 57, 232, 76, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void readyToSay()
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // No satisfied() call is made here, so the constraint's own content
                            // plays no part in the choice.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ReadyToSayConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        ///         Message has been generated by the scene. If the current node is 
        ///         an event decision node then the execution continues by evaluating 
        ///         the message constraint edges.
        ///       </summary>
        [LineNumberTable(new byte[]
        {
          161, 220, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 185, 98, 109, 226, 55, 232, 78, 143,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void said(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
        {
            // The SaidMsgConstraint is passed to the MessageConstraint overload of satisfied().
            // Its illocution pattern and bindings decide the match against the message the scene
            // produced.
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge eventConstraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint eventConstraint = eventConstraintsEdge.getEventConstraint();
                            if (eventConstraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SaidMsgConstraint)
                            {
                                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SaidMsgConstraint constraint = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SaidMsgConstraint)eventConstraint;
                                // An edge that fails its match does not end the scan. The loop
                                // goes on to the next SaidMsg edge, so a later edge with a looser
                                // pattern can still catch the message.
                                if (this.satisfied(constraint, message))
                                {
                                    taken = 1;
                                    this.nextNode(eventConstraintsEdge.getTarget());
                                    break;
                                }
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        ///         Failed to say signal. If the current node is an event decision node 
        ///         then the execution continues by evaluating the failed message constraint edges.
        ///       </summary>
        [LineNumberTable(new byte[]
        {
          162, 12, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 185, 98, 109, 226, 55, 232, 78, 207,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void sayFailed(
            es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message,
            es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint eventConstraint = constraintsEdge.getEventConstraint();
                            if (eventConstraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SayFailedMsgConstraint)
                            {
                                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SayFailedMsgConstraint constraint = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SayFailedMsgConstraint)eventConstraint;
                                // Matching uses the same message overload as said() and
                                // received(), so the same pattern and binding rules apply. Only
                                // the message is matched against the constraint.
                                if (this.satisfied(constraint, message))
                                {
                                    taken = 1;
                                    this.nextNode(constraintsEdge.getTarget());
                                    break;
                                }
                            }
                        }
                    }
                }
                // A failed message that fits no SayFailed edge falls back to the default edge,
                // like every other handler.
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles a stayed-and-gone signal. The first StayedAndGoneConstraint edge in list order
        /// is taken by its type alone. If there is none, the default edge is used, if one exists.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          162, 58, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 105, 98, 109, 226, 57, 232, 76, 207,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void stayedAndGone()
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // Matched by type only. The constraint's fields are not consulted, so
                            // two StayedAndGone edges on one node can never both be reachable.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StayedAndGoneConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles a failed stay-and-go signal. The first StayAndGoFailedConstraint edge is taken
        /// by its type alone, otherwise the default edge.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          162, 105, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 105, 98, 109, 226, 57, 232, 76, 207,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void stayAndGoFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // Only the constraint's type is tested, so the choice of edge depends
                            // on list order alone when several such edges exist.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StayAndGoFailedConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles an agent entering the scene. The entering agent is checked against each
        /// EnteredAgentConstraint edge's name and role expressions through the AgentConstraint
        /// overload of satisfied().
        /// </summary>
        [LineNumberTable(new byte[]
        {
          162, 152, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 185, 98, 109, 226, 55, 232, 78, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void entered(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // The && evaluates the type test first, so satisfied() runs only for
                            // EnteredAgentConstraint edges. The cast to AgentConstraint relies on
                            // EnteredAgentConstraint being one.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EnteredAgentConstraint && this.satisfied((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)constraint, player))
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles an agent leaving the scene. This mirrors entered(), but matches
        /// ExitedAgentConstraint edges against the leaving agent's name and role.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          162, 200, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 185, 98, 109, 226, 55, 232, 78, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void exited(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // An ExitedAgentConstraint edge whose name or role check fails is
                            // skipped, and the scan goes on to later edges before falling back to
                            // the default edge.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitedAgentConstraint && this.satisfied((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint)constraint, player))
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// The no-argument form handles an exit signal that carries no agent. It matches
        /// ExitedConstraint, a separate kind from the ExitedAgentConstraint used by exited(player),
        /// and the match is by type alone.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          162, 246, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 105, 98, 109, 226, 57, 232, 76, 175,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void exited()
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitedConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Handles a failed exit signal. The first ExitFailedConstraint edge is taken by its type
        /// alone, otherwise the default edge.
        /// </summary>
        [LineNumberTable(new byte[]
        {
          163, 35, 144, 108, 98, 103, 145, 136, 104, 137,
          111, 105, 105, 98, 109, 226, 57, 232, 76, 207,
          171, 177, 143, 172
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void exitFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
        {
            if (this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode currentNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)this.currentNode;
                int taken = 0;
                java.util.List outEdges = currentNode.getOutEdges();
                if (outEdges != null && !outEdges.isEmpty())
                {
                    lock (outEdges)
                    {
                        int count = outEdges.size();
                        for (int index = 0; index < count; ++index)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(index);
                            es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = constraintsEdge.getEventConstraint();
                            // Type alone decides the match, so each ExitFailed edge after the
                            // first in list order is never taken.
                            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExitFailedConstraint)
                            {
                                taken = 1;
                                this.nextNode(constraintsEdge.getTarget());
                                break;
                            }
                        }
                    }
                }
                if (taken == 0 && currentNode.getDefaultEdge() != null)
                    this.nextNode(currentNode.getDefaultEdge().getTarget());
                return;
            }
            if (!(this.currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode))
                return;
            this.nextNode(this.currentNode);
        }

        /// <summary>
        /// Executes the next node in the scene's flow chart.
        ///       </summary>
        ///<param name="node">The node to execute</param>
        [LineNumberTable(new byte[]
        {
          160, 65, 135, 136, 108, 108, 150, 141, 159, 20,
          170, 170, 136, 103, 104, 131, 204, 98, 191, 6
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void nextNode(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node)
        {
            // Assigned before dispatch, so whichever node the recursion stops on is the one left
            // current. Example: target is an action sequence, then a decision node with no
            // satisfied edge and no default edge. The actions run, and the decision node stays
            // current for later events.
            this.currentNode = node;
            if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)
            {
                java.util.List sceneActions = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)node).getSceneActions();
                // Actions run before the run moves forward. If executeActions throws, currentNode
                // is left on this action sequence node.
                this.scenePerf.executeActions(sceneActions);
                // This recursive call means a chain of action sequences and decision nodes runs
                // within one call, nesting one level per node. The out edge and its target must be
                // set, because neither is null-checked here, and a null target reaches the
                // exception at the end.
                this.nextNode(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)node).getOutEdge().getTarget());
            }
            else
            {
                if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)
                {
                    // An exception node only prints its message to standard error and stops.
                    // currentNode stays on the exception node, and no exception is thrown to the
                    // caller.
                    java.lang.System.err.println(new java.lang.StringBuilder().append("Exception node:").append(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)node).getMessage()).toString());
                    return;
                }
                // An event decision node stops here on purpose. Its out edges are evaluated only
                // by the synchronized event handlers.
                if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.FinalNode || node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
                    return;
                if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode)
                {
                    es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode decisionNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode)node;
                    // This returns null only when no status edge is satisfied and the node has no
                    // default edge. The decision node then stays current, and the event handlers
                    // re-evaluate it on each later event.
                    es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ConstraintsEdge statusConstraints = this.evaluateStatusConstraintsEdges(decisionNode);
                    if (statusConstraints == null)
                        return;
                    this.nextNode(statusConstraints.getTarget());
                    return;
                }
                // Any node type not handled above, including a null target, ends here. currentNode
                // has already been set to that node, and the IllegalArgumentException propagates
                // out through the event handler that started the step.
                string message = new java.lang.StringBuilder().append("Unexpected node type:").append(node).toString();
                throw new java.lang.IllegalArgumentException(message);
            }
        }

        /// <summary>
        /// Evalutes a node's constraints edges to determine which is the next node to execute.
        ///       </summary>
        ///<param name="node">The node to be evaluated</param>
        ///<returns>The constraintEdge whose target has to be executed.</returns>
        [LineNumberTable(new byte[]
        {
          160, 108, 103, 103, 102, 109, 105, 226, 61, 230,
          71
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ConstraintsEdge evaluateStatusConstraintsEdges(
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode node)
        {
            // Every out edge of a plain decision node must be a StatusConstraintsEdge, because the
            // cast below throws for any other edge type.
            java.util.List outEdges = node.getOutEdges();
            int count = outEdges.size();
            for (int index = 0; index < count; ++index)
            {
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge constraintsEdge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)outEdges.get(index);
                // The first satisfied edge in list order wins. Example: edges [A with a failing
                // constraint, B with no constraints, C] give B, and C is never checked.
                if (this.satisfied(constraintsEdge))
                    return constraintsEdge;
            }
            // This is the fallback when no edge is satisfied. It may be null, and nextNode()
            // treats null as "wait here".
            return node.getDefaultEdge();
        }

        /// <summary>
        /// Checks if a given constraint edge is satisfied.
        ///       </summary>
        ///<param name="edge">The edge to be checked for satisfaction.</param>
        ///<returns>True if the edge is satisfied, false otherwise.</returns>
        [LineNumberTable(new byte[]
        {
          160, 127, 103, 103, 102, 141, 105, 226, 60, 230,
          71
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool satisfied(
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge)
        {
            // An edge holds only if all of its constraints hold. The loop stops at the first
            // failing one, and an empty list returns true, so an edge with no constraints is
            // always taken when the scan reaches it.
            java.util.List constraints = edge.getConstraints();
            int count = constraints.size();
            for (int index = 0; index < count; ++index)
            {
                // Each entry must be an AgentStatusConstraint, because the cast throws otherwise.
                es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint constraint = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint)constraints.get(index);
                if (!this.satisfied(constraint))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if a given status constraint is satisfied.
        ///       </summary>
        ///<param name="constraint">The constraint to be checked for satisfaction.</param>
        ///<returns>True if the constraint is satisfied, false otherwise.</returns>
        [LineNumberTable(new byte[]
        {
          160, 147, 104, 108, 109, 122, 107, 108, 108, 112,
          145, 183, 183, 141, 162
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool satisfied(
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint constraint)
        {
            if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.PropertyConstraint)
            {
                string expression = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.PropertyConstraint)constraint).getExpression();
                object result = this.scenePerf.evaluateExpression(expression);
                // Only a java.lang.Boolean true counts as satisfied. A null result, a false, or a
                // value of any other type makes the constraint fail.
                return (result is java.lang.Boolean && ((java.lang.Boolean)result).booleanValue());
            }
            // Any status constraint kind other than a property or state constraint fails here, so
            // an edge containing one is never satisfied.
            if (!(constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StateConstraint))
                return false;
            string currentState = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StateConstraint)constraint).getCurrentState();
            string previousState = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StateConstraint)constraint).getPreviousState();
            // A null status is checked before the cast, so a scene with no status data passes only
            // state checks that require no state.
            if (this.scenePerf.getStatus() == null)
                return currentState == null && previousState == null;
            // The status must be a ReactiveSceneData, because the cast throws for any other
            // non-null status object.
            ReactiveSceneData status = (ReactiveSceneData)this.scenePerf.getStatus();
            // Null fields in the constraint act as wildcards. Example: the constraint needs
            // current "open" and previous null, and the scene is in "open" after "closed". Both
            // checks give 1, so the result is true. If the constraint also needs previous "idle",
            // the second check gives 0 and the result is false.
            int stateMatches = currentState == null || (java.lang.String.instancehelper_equals(currentState, status.getState())) ? 1 : 0;
            int previousStateMatches = previousState == null || (java.lang.String.instancehelper_equals(previousState, status.getPreviousState())) ? 1 : 0;
            return stateMatches != 0 && previousStateMatches != 0;
        }

        /// <summary>
        /// Checks if a message constraint is satisfied.
        ///       </summary>
        ///<param name="constraint">The message constraint to check.</param>
        ///<param name="message">The message to use for matching the constraint</param>
        ///<returns>True if the constraint is satisfied, false otherwise.</returns>
        [LineNumberTable(new byte[]
        {
          160, 183, 103, 135, 131, 226, 71, 141, 131, 183,
          105, 107, 186, 98, 104, 122, 111, 99, 105, 108,
          112, byte.MaxValue, 39, 73, 130, 227, 51, 235, 80, 132,
          159, 2, 104, 223, 7, 159, 25, 177, 157, 100,
          247, 27, 235, 106, 194, 129
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool satisfied(
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.MessageConstraint constraint,
          es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
        {
            // A constraint with no illocution pattern accepts any message, and its bindings are
            // never checked.
            es.quatavan.welvinia.melbevan.common.model.IllocutionPattern ip = constraint.getIllocutionPattern();
            java.util.List bindings = constraint.getBindings();
            if (ip == null)
                return true;

            es.quatavan.welvinia.melbevan.ameli.kernel.scene.SceneMessagePattern pattern;

            try
            {
                // If the scene cannot produce a pattern for the illocution, the constraint fails,
                // whether it returns null or throws a MatchingException.
                pattern = this.scenePerf.getMatchingPattern(ip);
                if (pattern == null)
                    return false;
            }
            catch (es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchingException)
            {
                return false;
            }
            java.util.List matchings;

            try
            {
                matchings = pattern.matching(message);
                // The match is computed before the bindings check so that a message that does not
                // fit the pattern still throws and is rejected, even when there are no bindings.
                if (bindings == null || bindings.isEmpty())
                  return true;
            }
            catch (es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchingException)
            {
                return false;
            }
            try
            {
                // Every binding must hold. The first binding that has no match result, or whose
                // test is not Boolean true, rejects the whole constraint.
                int bindingCount = bindings.size();
                for (int i = 0; i < bindingCount; ++i)
                {
                    es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.Binding binding = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.Binding)bindings.get(i);
                    // Reset for each binding, so a match result found for an earlier binding never
                    // carries over to this one.
                    es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchResult matchResult = null;
                    // Looks for a match result that names this binding's variable, either as a
                    // bound name or as a variable. The first hit ends the search. If the loop
                    // finishes without a hit, the result is reset to null so the binding fails.
                    int matchingCount = matchings.size();
                    for (int index = 0; index < matchingCount; ++index)
                    {
                        matchResult = (es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchResult)matchings.get(index);
                        if (matchResult is es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchBound && java.lang.String.instancehelper_equals(((es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchBound)matchResult).getBound(), binding.getVarName()))
                          break;
                        if (matchResult is es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchVariable && java.lang.String.instancehelper_equals(((es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchVariable)matchResult).getVariable(), binding.getVarName()))
                          break;
                        matchResult = null;
                    }
                    // No match result names this variable, for example because the pattern matched
                    // nothing. The binding cannot be tested, so the constraint fails.
                    if (matchResult == null)
                        return false;
                    // Binds the scene variable to the value matched in the message, then evaluates
                    // "?var == expression" against that binding. For example, a binding with var
                    // name "x" and expression "3" is evaluated as "?x == 3". Only a Boolean true
                    // result lets the loop go on.
                    java.util.ArrayList arrayList = new java.util.ArrayList(1);
                    ((java.util.List)arrayList).add(new es.quatavan.welvinia.melbevan.ameli.kernel.scene.Binding(this.scenePerf.getVariable(binding.getVarName()), matchResult.getValue()));
                    string test = new java.lang.StringBuilder().append("?").append(binding.getVarName()).append(" == ").append(binding.getExpression()).toString();
                    // The one-element list carries the scene variable bound to the matched value,
                    // so the "?var" in the test refers to the message's value and not to any
                    // earlier value of that variable.
                    object result = this.scenePerf.evaluateExpression(test, arrayList);
                    if (!(result is java.lang.Boolean) || !((java.lang.Boolean)result).booleanValue())
                        return false;
                }
            }
            catch (es.quatavan.welvinia.melbevan.ameli.kernel.scene.MatchingException)
            {
                // A MatchingException raised while binding or evaluating any binding rejects the
                // message instead of propagating to the event handler.
                return false;
            }
            // Reached only when the pattern matched and every binding's test was Boolean true.
            return true;
        }

        /// <summary>
        /// Checks if an agent constraint is satisfied.
        ///       </summary>
        ///<param name="constraint">The agent constraint to check.</param>
        ///<param name="player">The agent to use for matching the constraint</param>
        ///<returns>True if the constraint is satisfied, false otherwise.</returns>
        [LineNumberTable(new byte[]
        {
          161, 19, 98, 103, 99, 127, 17, 109, 117, 194,
          99, 104, 100, 127, 19, 111, 119, 195
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool satisfied(
          es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint constraint,
          es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
        {
            // Starts as a pass, so a constraint with a null name accepts any agent name. The same
            // holds for the role below.
            int nameMatches = 1;
            string name = constraint.getName();
            if (name != null)
            {
                // The agent's name is wrapped in quotes as a string literal, but the constraint's
                // name is inserted as it stands, as an expression. The constraint must therefore
                // hold a quoted literal or something the evaluator resolves. Example: agent name
                // guide and constraint name "\"guide\"" give "\"guide\" == \"guide\"".
                string expression = new java.lang.StringBuilder().append("\"").append(player.getName()).append("\" == ").append(name).toString();
                object result = this.scenePerf.evaluateExpression(expression);
                // As with the other expression checks, only a java.lang.Boolean true counts as a
                // match. Any other result clears the flag.
                if (!(result is java.lang.Boolean) || !((java.lang.Boolean)result).booleanValue())
                    nameMatches = 0;
            }
            int roleMatches = 1;
            string role = constraint.getRole();
            if (role != null)
            {
                // Built the same way as the name check, with the agent's role quoted and the
                // constraint's role expression inserted as it stands.
                string expression = new java.lang.StringBuilder().append("\"").append(player.getRole()).append("\" == ").append(role).toString();
                object result = this.scenePerf.evaluateExpression(expression);
                if (!(result is java.lang.Boolean) || !((java.lang.Boolean)result).booleanValue())
                    roleMatches = 0;
            }
            // Both the name check and the role check must pass. They are evaluated separately, so
            // both expressions always run when both are set.
            if (nameMatches != 0)
                return roleMatches != 0;
            // Reached when the name check failed, whatever the role result was.
            return false;
        }
    }
}
