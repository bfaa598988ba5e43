/*
 * Walks an actions flowchart node by node, handing each action sequence to a listener and picking
 * branches at decision nodes. launched finds the first initial node with a connected out edge and
 * enters nextNode, which recurses through action sequences and status decisions until it reaches a
 * final node, an exception node, an event decision node, or a decision with no usable edge. The
 * node where the walk stops stays in currentNode, and timerTimeout later resumes from there. Every
 * property constraint is judged by the listener through satisfiedConstraint.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.controller
{
	public abstract class ActionsFCController : java.lang.Object
	{
		/// <summary>
		/// Node where the last walk stopped; timerTimeout reads it to decide how to resume.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node currentNode;

		protected internal es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionsFlowChart flowchart;

		/// <summary>
		/// Receives action lists and judges constraint expressions; nextNode and satisfied
		/// dereference it, so it must be set before a walk starts.
		/// </summary>
		protected internal ActionsFCListener listener;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void nextNode(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node)
		{
			// Assigned before dispatch, so once the recursion unwinds it holds the deepest node
			// reached.
			currentNode = node;
			if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)
			{
				java.util.List actions = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)node).getSceneActions();
				// Actions run synchronously before the walk moves on; each visited node adds a
				// stack frame, so long chains of sequences deepen the call stack.
				listener.executeActions(actions);
				nextNode(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionSequenceNode)node).getOutEdge().getTarget());
			}
			else if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)
			{
				// An exception node ends the walk and only logs its message to standard error.
				java.lang.System.err.println(new java.lang.StringBuilder().append("Exception node:").append(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ExceptionNode)node).getMessage()).toString());
			}
			else if (!(node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.FinalNode))
			{
				// Final and event decision nodes end the walk here; an event decision waits for
				// timerTimeout.
				if (!(node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode))
				{
					if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode)
					{
						es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode decisionNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode)node;
						es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ConstraintsEdge edge = evaluateStatusConstraintsEdges(decisionNode);
						// A null edge means no status edge matched and there is no default, so the
						// walk pauses on this decision and a later timerTimeout re-evaluates it.
						if (edge != null)
						{
							nextNode(edge.getTarget());
						}
					}
					else
					{
						// Any node type not matched above raises IllegalArgumentException.
						string message = new java.lang.StringBuilder().append("Unexpected node type:").append(node).toString();
						throw new java.lang.IllegalArgumentException(message);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ConstraintsEdge evaluateStatusConstraintsEdges(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode node)
		{
			// The first satisfied edge in list order wins: if edges A and B both hold, A is taken.
			// Each out edge is cast to StatusConstraintsEdge, so any other edge type throws a cast
			// exception.
			java.util.List outEdges = node.getOutEdges();
			int size = outEdges.size();
			for (int i = 0; i < size; ++i)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge)outEdges.get(i);
				if (satisfied(edge))
				{
					return edge;
				}
			}
			// Fallback when no edge holds; may be null, which nextNode treats as a pause.
			return node.getDefaultEdge();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool satisfied(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.StatusConstraintsEdge edge)
		{
			// An edge holds only if all its constraints do; an edge with an empty list always
			// holds, so it wins if no earlier edge does.
			java.util.List constraints = edge.getConstraints();
			int size = constraints.size();
			for (int i = 0; i < size; ++i)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint constraint = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint)constraints.get(i);
				if (!satisfied(constraint))
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool satisfied(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentStatusConstraint constraint)
		{
			// Only property constraints can pass; any other constraint kind fails, which fails its
			// whole edge.
			if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.PropertyConstraint)
			{
				string expression = ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.PropertyConstraint)constraint).getExpression();
				return listener.satisfiedConstraint(expression);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActionsFCController()
		{
			// With this constructor flowchart stays null, so launched fails until a subclass
			// assigns it.
			currentNode = null;
			flowchart = null;
			listener = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActionsFCController(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.ActionsFlowChart flowchart, ActionsFCListener listener)
		{
			currentNode = null;
			this.flowchart = flowchart;
			this.listener = listener;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void launched()
		{
			// A null or empty node list leaves the controller idle with currentNode still null.
			java.util.List nodes = flowchart.getNodes();
			if (nodes != null && !nodes.isEmpty())
			{
				java.util.List list;
				// The lock on the node list is held for the whole walk, since nextNode runs inside
				// it.
				Monitor.Enter(list = nodes);
				try
				{
					int size = nodes.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}

						es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node node = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.Node)nodes.get(i);
						// Only the first initial node whose out edge has a target starts a walk;
						// later initial nodes are ignored.
						if (node is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode && ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge() != null && ((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge().getTarget() != null)
						{
							nextNode(((es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode)node).getOutEdge().getTarget());
							break;
						}
						++i;
					}
				}
				finally
				{
					Monitor.Exit(list);
				}
			}
		}

		/// <summary>
		/// Synchronized makes timeouts on one instance run one at a time.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 147, 144, 108, 98, 103, 145, 136, 
			104, 105, 111, 105, 105, 98, 109, 226, 
			58, 232, 75, 175, 171, 177, 143, 172
		})]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void timerTimeout()
		{
			// At an event decision, the first out edge whose event constraint is a timer timeout
			// is followed; every out edge is cast to EventConstraintsEdge.
			if (currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode decisionNode = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventDecisionNode)currentNode;
				int done = 0;
				java.util.List outEdges = decisionNode.getOutEdges();
				if (outEdges != null && !outEdges.isEmpty())
				{
					java.util.List list;
					Monitor.Enter(list = outEdges);
					try
					{
						int size2 = outEdges.size();
						int j = 0;
						while (true)
						{
							if (j >= size2)
							{
								break;
							}

							es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge edge = (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraintsEdge)outEdges.get(j);
							es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.EventConstraint constraint = edge.getEventConstraint();
							if (constraint is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.TimerTimeoutConstraint)
							{
								done = 1;
								nextNode(edge.getTarget());
								break;
							}
							++j;
						}
					}
					finally
					{
						Monitor.Exit(list);
					}
				}
				// The default edge is taken only when no timer edge fired, including when the edge
				// list is null or empty.
				if (done == 0 && decisionNode.getDefaultEdge() != null)
				{
					nextNode(decisionNode.getDefaultEdge().getTarget());
				}
			}
			else if (currentNode is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.DecisionNode)
			{
				// A paused plain decision is run again through nextNode, so its status constraints
				// are re-evaluated; any other current node ignores the timeout.
				nextNode(currentNode);
			}
		}
	}
}
