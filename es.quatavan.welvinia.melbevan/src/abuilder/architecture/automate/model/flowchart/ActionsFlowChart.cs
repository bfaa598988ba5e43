/*
 * Keeps a flow chart as two synchronized lists, one of nodes and one of edges, and keeps the edge
 * references stored on the nodes in step with them. addEdge and addNode call each other: adding an
 * edge wires it into its source and target and adds those nodes, and adding a node re-points the
 * edges it already holds and adds them. Through that recursion, whatever is reachable through
 * those references gets registered, and the contains checks at the top of both methods end it.
 * removeNode and removeEdge undo links but leave the other list untouched.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	public class ActionsFlowChart
	{
		/// <summary>
		/// getNodes returns this list itself, so changes made through it skip the wiring done by
		/// addNode.
		/// </summary>
		protected internal java.util.List nodes;
		protected internal java.util.List edges;

		public virtual java.util.List getNodes()
		{
			return nodes;
		}

		public ActionsFlowChart() : base()
		{
			nodes = java.util.Collections.synchronizedList(new java.util.ArrayList(5));
			edges = java.util.Collections.synchronizedList(new java.util.ArrayList(5));
		}

		public virtual java.util.List getEdges()
		{
			return edges;
		}

		/// <summary>
		/// Returns false for null, an already listed edge, or a non-SimpleEdge leaving a
		/// SingleOutputNode; sources or targets of other kinds, null included, are neither linked
		/// nor added.
		/// </summary>
		public virtual bool addEdge(Edge edge)
		{
			// An edge reached a second time returns here at once, which is what stops the
			// recursion with addNode.
			if (edge == null || edges.contains(edge) || !edges.add(edge))
			{
				return false;
			}

			Node source = edge.getSource();
			if (source is SingleOutputNode)
			{
				SingleOutputNode src = (SingleOutputNode) source;
				if (edge is SimpleEdge)
				{
					// Replaces whatever out edge the node held; the earlier one stays in the edges
					// list.
					src.setOutEdge((SimpleEdge)edge);
					addNode(src);
				} else
				{
					// The check above already added the edge, so it is taken back out before
					// rejecting.
					edges.remove(edge);
					return false;
				}
			}
			else if (source is MultipleOutputNode)
			{
				MultipleOutputNode src = (MultipleOutputNode) source;
				if (edge is DefaultEdge)
				{
					src.setDefaultEdge((DefaultEdge)edge);
				} else
				{
					java.util.List outEdges = src.getOutEdges();
					if (outEdges == null)
					{
						outEdges = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
						outEdges.add(edge);
						src.setOutEdges(outEdges);
					}
					else if (!outEdges.contains(edge))
					{
						outEdges.add(edge);
					}
				}

				addNode(src);
			}

			// Only a MultipleInputNode target records the edge and is added to the chart.
			Node target = edge.getTarget();
			if (target is MultipleInputNode)
			{
				MultipleInputNode tgt = (MultipleInputNode) target;
				java.util.List inEdges = tgt.getInEdges();
				if (inEdges == null)
				{
					inEdges = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
					inEdges.add(edge);
					tgt.setInEdges(inEdges);
				}
				else if (!inEdges.contains(edge))
				{
					inEdges.add(edge);
				}

				addNode(tgt);
			}

			return true;
		}

		/// <summary>
		/// Returns false for null or a listed node without touching its edges; otherwise each held
		/// edge gets this node as its end and goes through addEdge, which adds the node at its
		/// other end.
		/// </summary>
		public virtual bool addNode(Node node)
		{
			if (node == null || nodes.contains(node) || !nodes.add(node))
			{
				return false;
			}

			if (node is MultipleInputNode)
			{
				java.util.List inEdges = ((MultipleInputNode)node).getInEdges();
				if (inEdges != null && !inEdges.isEmpty())
				{
					lock (inEdges)
					{
						// Size is read once; edges the recursive calls append here are skipped,
						// but addEdge registered them when appending.
						int size = inEdges.size();
						for (int i = 0; i < size; i++)
						{
							Edge edge = (Edge) inEdges.get(i);
							edge.setTarget(node);

							this.addEdge(edge);
						}
					}
				}
			}

			if (node is SingleOutputNode)
			{
				SimpleEdge outEdge = ((SingleOutputNode)node).getOutEdge();
				if (outEdge != null)
				{
					outEdge.setSource(node);
					addEdge(outEdge);
				}
			}
			else if (node is MultipleOutputNode)
			{
				MultipleOutputNode src = (MultipleOutputNode) node;

				java.util.List outEdges = src.getOutEdges();
				if (outEdges != null && !outEdges.isEmpty())
				{
					lock (outEdges)
					{
						int size = outEdges.size();
						for (int i = 0; i < size; i++)
						{
							Edge edge = (Edge) outEdges.get(i);
							edge.setSource(node);

							this.addEdge(edge);
						}
					}
				}

				DefaultEdge defaultEdge = src.getDefaultEdge();
				if (defaultEdge != null)
				{
					defaultEdge.setSource(node);
					addEdge(defaultEdge);
				}
			}

			return true;
		}

		/// <summary>
		/// Returns a new list of the items that are instances of clazz, subclasses included, so
		/// asking for FinalNode also yields every ExceptionNode; null or empty input gives an empty
		/// list.
		/// </summary>
		protected internal virtual java.util.List getObjectsByClass(java.util.List list, java.lang.Class clazz)
		{
			java.util.List subList = new java.util.ArrayList(0);

			if (list != null && !list.isEmpty() && clazz != null)
			{
				lock (list)
				{
					int size = list.size();
					for (int i = 0; i < size; i++)
					{
						object item = list.get(i);
						if (clazz.isInstance(item))
						{
							subList.add(item);
						}
					}
				}
			}

			return subList;
		}

		/// <summary>
		/// Copies references only: node and edge objects are shared, and no wiring is run.
		/// </summary>
		public ActionsFlowChart(ActionsFlowChart flowChart) : this()
		{
			if (flowChart != null)
			{
				nodes.addAll(flowChart.getNodes());
				edges.addAll(flowChart.getEdges());
			}
		}

		public virtual java.util.List getNodesByClass(java.lang.Class clazz)
		{
			// ClassLiteral<Node>.Value is Node's Java Class object; a class not assignable to
			// Node, such as an edge class, yields an empty list.
			if (clazz != null && ikvm.@internal.ClassLiteral<Node>.Value.isAssignableFrom(clazz))
			{
				return getObjectsByClass(nodes, clazz);
			}
			else
			{
				return new java.util.ArrayList(0);
			}
		}

		public virtual java.util.List getEdgesByClass(java.lang.Class clazz)
		{
			if (clazz != null && ikvm.@internal.ClassLiteral<Edge>.Value.isAssignableFrom(clazz))
			{
				return getObjectsByClass(edges, clazz);
			}
			else
			{
				return new java.util.ArrayList(0);
			}
		}

		/// <summary>
		/// Returns false, changing nothing, for null or an unlisted node; otherwise it clears edge
		/// ends that point at the node. Its edges stay listed and remain in its own lists, and
		/// removeEdge finds endpoints through those ends, so call removeEdge first if they should
		/// go too.
		/// </summary>
		public virtual bool removeNode(Node node)
		{
			if (node == null || !nodes.remove(node))
			{
				return false;
			}

			if (node is MultipleInputNode)
			{
				java.util.List inEdges = ((MultipleInputNode)node).getInEdges();
				if (inEdges != null && !inEdges.isEmpty())
				{
					lock (inEdges)
					{
						int size = inEdges.size();
						for (int i = 0; i < size; i++)
						{
							Edge edge = (Edge) inEdges.get(i);
							if (edge.getTarget() == node)
							{
								edge.setTarget(null);
							}
						}
					}
				}
			}

			if (node is SingleOutputNode)
			{
				SimpleEdge outEdge = ((SingleOutputNode)node).getOutEdge();
				if (outEdge != null && outEdge.getSource() == node)
				{
					outEdge.setSource(null);
				}
			}
			else if (node is MultipleOutputNode)
			{
				MultipleOutputNode src = (MultipleOutputNode) node;

				java.util.List outEdges = src.getOutEdges();
				if (outEdges != null && !outEdges.isEmpty())
				{
					lock (outEdges)
					{
						int size = outEdges.size();
						for (int i = 0; i < size; i++)
						{
							Edge edge = (Edge) outEdges.get(i);
							if (edge.getSource() == node)
							{
								edge.setSource(null);
							}
						}
					}
				}

				DefaultEdge defaultEdge = src.getDefaultEdge();
				if (defaultEdge != null && defaultEdge.getSource() == node)
				{
					defaultEdge.setSource(null);
				}
			}

			return true;
		}

		/// <summary>
		/// Unlinks the edge from the endpoints its own references name; those references stay set
		/// and neither node leaves the chart.
		/// </summary>
		public virtual bool removeEdge(Edge edge)
		{
			if (edge == null || !edges.remove(edge))
			{
				return false;
			}

			Node source = edge.getSource();
			if (source is SingleOutputNode)
			{
				SingleOutputNode src = (SingleOutputNode) source;

				SimpleEdge outEdge = src.getOutEdge();
				if (outEdge == edge)
				{
					src.setOutEdge(null);
				}
			}
			else if (source is MultipleOutputNode)
			{
				MultipleOutputNode src = (MultipleOutputNode) source;

				java.util.List outEdges = src.getOutEdges();
				if (outEdges != null && !outEdges.isEmpty())
				{
					outEdges.remove(edge);
				}

				DefaultEdge defaultEdge = src.getDefaultEdge();
				if (defaultEdge == edge)
				{
					src.setDefaultEdge(null);
				}
			}

			Node target = edge.getTarget();
			if (target is MultipleInputNode)
			{
				MultipleInputNode tgt = (MultipleInputNode) target;

				java.util.List inEdges = tgt.getInEdges();
				if (inEdges != null && !inEdges.isEmpty())
				{
					inEdges.remove(edge);
				}
			}

			return true;
		}
	}

}
