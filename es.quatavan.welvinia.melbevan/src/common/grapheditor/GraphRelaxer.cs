/*
 * Lays out a graph by force-directed relaxation. The constructor copies nodes and edges from a
 * GraphData into arrays, run repeats relax ten thousand times, and updateGraphData writes the
 * positions back into a GraphData. Edges pull their ends toward a rest length of 100 and close
 * node pairs push apart. Edges point to nodes by array index, so the arrays and the counts nnodes
 * and nedges are the state all methods share.
 */
using System;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using IKVM.Attributes;


namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	public class GraphRelaxer : java.lang.Object
	{
		internal GraphEdge e;
		internal double vx;
		internal double vy;
		internal double len;
		internal double f;
		internal double dx;
		internal double dy;
	
	
		/// <summary>
		/// dx and dy accumulate the displacement from each relax step and carry over, halved, into
		/// the next.
		/// </summary>
		internal sealed class Node : java.lang.Object
		{
			internal double x;
			internal double y;
			internal double dx;
			internal double dy;
			internal System.String id;
			internal bool @fixed;
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal GraphRelaxer enclosing;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable((UInt16) 108)]
			internal Node(GraphRelaxer enclosing)
			{
				this.enclosing = enclosing;
			}
		}
		internal int nedges;
		internal int nnodes;
		internal Node[] nodes;
		internal Edge[] edges;
	
	
		/// <summary>
		/// from and to are indexes into nodes, not ids; len is the rest length the edge pulls
		/// toward.
		/// </summary>
		internal sealed class Edge : java.lang.Object
		{
			internal int from;
			internal int to;
			internal System.String id;
			internal double len;
			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
			internal GraphRelaxer enclosing;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable((UInt16) 120)]
			internal Edge(GraphRelaxer enclosing)
			{
				this.enclosing = enclosing;
			}
		}
	
		/// <summary>
		/// Starts the node at a random point with both coordinates in [10, 390) and returns its
		/// index, which is the count before the increment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual int addNode(System.String id)
		{
			Node n = new Node(this);
			n.x = 10.0 + 380.0 * java.lang.Math.random();
			n.y = 10.0 + 380.0 * java.lang.Math.random();
			n.id = id;
			nodes[nnodes] = n;
			return nnodes++;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual int addEdge(System.String from, System.String to, int len)
		{
			Edge e = new Edge(this);
			e.from = findNode(from);
			e.to = findNode(to);
			e.len = len;
            edges[nedges] = e;
			return nedges++;
		}
	
		/// <summary>
		/// Linear search by id; an id not yet present is added as a new node instead of failing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual int findNode(System.String id)
		{
			for (int i = 0; i < nnodes; i++)
			{
				if (nodes[i].id.Equals(id))
				{
					return i;
				}
			}
			return addNode(id);
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void  relax()
		{
			lock (this)
			{
				int i;
				// Spring pass: f is positive when the ends are closer than the rest length,
				// pushing them apart. Example: rest 100 and offset (30, 40) give len 50, f =
				// 50/150 = 1/3, so the to node gains (10, 13.3) and the from node the opposite.
				for (i = 0; i < nedges; i++)
				{
					Edge e = edges[i];
					double vx = (double) (nodes[e.to].x - nodes[e.from].x);
					double vy = (double) (nodes[e.to].y - nodes[e.from].y);
					double len = (double) System.Math.Sqrt(vx * vx + vy * vy);
					// Coincident ends would make f divide by zero.
					len = (len == 0) ? 0.0001 : len;
					double f = (double) ((edges[i].len - len)/(len * 3));
					double dx = (double) (f * vx);
					double dy = (double) (f * vy);
					nodes[e.to].dx += dx;
					nodes[e.to].dy += dy;
					nodes[e.from].dx += - dx;
					nodes[e.from].dy += - dy;
				}
				for (i = 0; i < nnodes; i++)
				{
					Node n1 = nodes[i];
					double dmx = 0;
					double dmy = 0;
					for (int j = 0; j < nnodes; j++)
					{
						if (i == j)
							continue;
						Node n2 = nodes[j];
						double vx = (double) (n1.x - n2.x);
						double vy = (double) (n1.y - n2.y);
						// len is the squared distance here, so vx/len has magnitude 1/distance;
						// only pairs within 100 units repel, and coincident pairs get a random
						// nudge.
						double len = (double) (vx * vx + vy * vy);
						if (len == 0)
						{
							dmx += java.lang.Math.random();
							dmy += java.lang.Math.random();
						}
						else if (len < 100 * 100)
						{
							dmx += vx / len;
							dmy += vy / len;
						}
					}
					double dlen = (double) (dmx * dmx + dmy * dmy);
					if (dlen > 0)
					{
						// Dividing by half the summed vector's length makes the added push always
						// length 2, however many neighbours contributed.
						dlen = (double) (java.lang.Math.sqrt(dlen) / 2);
						n1.dx += dmx / dlen;
						n1.dy += dmy / dlen;
					}
				}
				for (i = 0; i < nnodes; i++)
				{
					Node n = nodes[i];
					// Fixed nodes keep their position, but every node is still clamped to x
					// 0..640, y 0..800 and has its displacement halved.
					if (!n.@fixed)
					{
						// Movement is capped at 5 units per axis per step.
						n.x += java.lang.Math.max(- (double) 5, java.lang.Math.min(5, n.dx));
						n.y += java.lang.Math.max(- (double) 5, java.lang.Math.min(5, n.dy));
					}
					if (n.x < 0)
					{
						n.x = 0;
					}
					else if (n.x > 640)
					{
						n.x = 640;
					}
					if (n.y < 0)
					{
						n.y = 0;
					}
					else if (n.y > 800)
					{
						n.y = 800;
					}
					n.dx /= 2;
					n.dy /= 2;
				}
			}
		}
		
		[LineNumberTable(new byte[] { 159, 180, 200, 103, 103, 145, 103, 103, 209,
			116, 141, 111, 119, 249, 70, 118, 142, 152, 151 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphRelaxer(GraphData gData)
		{
			nnodes = 0;
			java.util.Hashtable nodeTable = gData.getNodeTable();
			nodes = new Node[nodeTable.size()];
			nedges = 0;
			java.util.Hashtable edgeTable = gData.getEdgeTable();
			edges = new Edge[edgeTable.size()];
			java.util.Iterator iterator = nodeTable.values().iterator();

			while (iterator.hasNext())
			{
				GraphNode node = (GraphNode)iterator.next();
				int index = this.addNode(node.getId());
				this.nodes[index].x = node.getX();
				this.nodes[index].y = node.getY();
			}
			iterator = edgeTable.values().iterator();

			while (iterator.hasNext())
			{
				GraphEdge edge = (GraphEdge)iterator.next();
				// Every edge gets rest length 100.
				int index = this.addEdge(edge.getSourceNodeId(), edge.getTargetNodeId(), 100);
				this.edges[index].id = edge.getId();
			}
		}
		
		[LineNumberTable(new byte[] { 26, 107, 116, 31, 3, 198 })]
		public virtual void  updateGraphData(GraphData gData)
		{
			// Nodes are found in gData by id; coordinates are narrowed to float.
			for (int i = 0; i < nnodes; i++)
			{
				Node n = nodes[i];
				GraphNode graphNode = gData.getNodeById(n.id);
                graphNode.setLocation((float)n.x, (float)n.y);
			}
		}
		
		[LineNumberTable(new byte[] { 79, 106, 38, 134 })]
		public virtual void  run()
        {
            // relax locks on each call separately.
            for (int i = 0; i < 10000; i++)
            {
                relax();
            }
		}
	}
}
