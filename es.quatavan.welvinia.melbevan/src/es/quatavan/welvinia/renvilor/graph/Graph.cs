using System;

namespace es.quatavan.welvinia.renvilor.graph
{

	public class Graph : global::java.lang.Object
	{
		// list of vertices
		protected internal global::java.util.List vertices;
		// list of edges
		protected internal global::java.util.List edges;

		/// <summary>
		/// Creates a graph with the transitive closure of the current graph </summary>
		/// <returns> a graph with the transitive closure of the current graph</returns>
		public virtual Graph transitiveClosure()
		{
			int size = vertices.size();
			bool[][] transitiveClosure = new bool[size][];
			for (int i = 0; i < size; i++)
			{
				transitiveClosure[i] = new bool[size];
			}
			// The result starts as a copy of this graph, so every direct edge is kept and only the
			// missing indirect ones are added to it.
			Graph graph = new Graph(this);
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					Vertex vertex = (Vertex) vertices.get(i);
					Vertex vertex2 = (Vertex) vertices.get(j);
					// The matrix starts from edge existence via Edge equality, not from
					// connected(); labelled edges count here only if Edge.equals ignores labels.
					transitiveClosure[i][j] = edges.contains(new Edge(vertex, vertex2));
				}
			}
			// Warshall pass: i is the intermediate vertex and must stay the outer loop, so that
			// paths through vertices 0..i are closed before i+1 is tried. Moving it inward leaves
			// some indirect pairs unmarked.
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					for (int index = 0; index < size; index++)
					{
						bool wasConnected = transitiveClosure[j][index];
						transitiveClosure[j][index] = transitiveClosure[j][index] || (transitiveClosure[j][i] && transitiveClosure[i][index]);
						bool isConnected = transitiveClosure[j][index];
						// Only pairs that turn from false to true get an edge, so the copy gets
						// each new pair once and the edges it already had are not added again.
						if (!wasConnected && isConnected)
						{
							Vertex sourceVertex = (Vertex) vertices.get(j);
							Vertex targetVertex = (Vertex) vertices.get(index);
							graph.addEdge(new Edge(sourceVertex, targetVertex));
						}
					}
				}
			}
			return graph;
		}

		/// <summary>
		/// Determines whether is there a directed edge between tow vertices.
		/// </summary>
		/// <param name="source"> the vertex where the edge starts.
		/// </param>
		/// <param name="target"> the vertex where the edge finishes. </param>
		/// <returns> <tt>true</tt> if there is a direct edge between vertes, <tt>false</tt> otherwise. </returns>
		public virtual bool connected(string source, string target)
		{
			return connected(getVertex(source), getVertex(target));
		}

		/// <summary>
		/// Gets a collection of all edges in the graph </summary>
		/// <returns> all edges in this graph </returns>
		public virtual global::java.util.List getEdges()
		{
			// This is the live list, so callers that change it change the graph without the
			// duplicate or vertex checks addEdge makes.
			return edges;
		}

		/// <summary>
		/// Get adjacency matrix for a given vertex and label.  </summary>
		/// <param name="initialVertexName"> the name of the initial vertex. </param>
		/// <param name="label"> the initial label. </param>
		/// <returns>  </returns>
		public virtual Graph forLabel(string initialVertexName, Label label)
		{
			return forLabel(getVertex(initialVertexName), label);
		}

		/// <summary>
		/// Creates an empty instance of a Graph
		/// </summary>
		public Graph()
		{
			this.vertices = new global::java.util.ArrayList();
			this.edges = new global::java.util.ArrayList();
		}

		/// <summary>
		/// Adds a new vertex to the graph.
		/// </summary>
		/// <returns> the new vertex if added to the graph, <tt>null</tt> if already an item int he graph.
		/// </returns>
		public virtual Vertex addVertex(string vertexName)
		{
			if (vertexName == null)
			{

				return null;
			}
			Vertex newVertex = new Vertex(vertexName);
			// Duplicate names are refused; since Vertex equality is by name, a second vertex with
			// the same name would be unreachable through getVertex.
			if (vertices.contains(newVertex))
			{

				return null;
			}
			vertices.add(newVertex);

			return newVertex;
		}

		/// <summary>
		/// Adds a new edge in the graph.
		/// </summary>
		/// <returns> the new edge if added to the graph, <tt>null</tt> otherwise. </returns>
		public virtual Edge addEdge(string sourceVertex, string targetVertex, global::java.util.List labels)
		{
			if (sourceVertex == null || targetVertex == null)
			{

				return null;
			}
			Vertex sourceVertex2 = getVertex(sourceVertex);
			Vertex targetVertex2 = getVertex(targetVertex);
			if (sourceVertex2 != null && targetVertex2 != null)
			{
				Edge newEdge = new Edge(sourceVertex2, targetVertex2, labels);
				if (edges.contains(newEdge))
				{

					return null;
				}
				edges.add(newEdge);

				return newEdge;
			}

			return null;
		}

		/// <summary>
		/// Erases all the vertices and edges associated to the current label set.
		/// </summary>
		/// <param name="initialVertexName"> the id of the initial vertex. </param>
		/// <returns> a graph with all the vertex and edges that are constrained by the label set </returns>
		public virtual Graph forLabel(string initialVertexName)
		{
			return forLabel(getVertex(initialVertexName), null);
		}

		/// <summary>
		/// Gets a collection of all vertices in the graph </summary>
		/// <returns> all vertices in this graph </returns>
		public virtual global::java.util.List getVertices()
		{
			return vertices;
		}

		/// <summary>
		/// Adds a new edge in the graph.
		/// </summary>
		/// <returns> the new edge if added to the graph, <tt>null</tt> otherwise. </returns>
		public virtual Edge addEdge(string sourceVertex, string targetVertex)
		{
			if (sourceVertex == null || targetVertex == null)
			{

				return null;
			}
			Vertex sourceVertex2 = getVertex(sourceVertex);
			Vertex targetVertex2 = getVertex(targetVertex);
			if (sourceVertex2 != null && targetVertex2 != null)
			{
				Edge newEdge = new Edge(sourceVertex2, targetVertex2);
				if (edges.contains(newEdge))
				{

					return null;
				}
				edges.add(newEdge);

				return newEdge;
			}

			return null;
		}

		/// <summary>
		/// Finds a vertex by it's id in the current graph. The name can not be null.
		/// </summary>
		/// <returns> the vertex with the given id, <tt>null</tt> if the vertex could not be found or wrong parameters. </returns>
		protected internal virtual Vertex getVertex(string vertexName)
		{
			if (vertexName == null)
			{

				return null;
			}
			global::java.util.Iterator it = vertices.iterator();
			while (it.hasNext())
			{
				Vertex currVertex = (Vertex) it.next();
				if (vertexName.Equals(currVertex.getName()))
				{

					return currVertex;
				}
			}

			return null;
		}

		/// <summary>
		/// Removes a vertex from this graph. Not edge is removed.
		/// </summary>
		/// <param name="vertex"> the vertex to remove.
		/// </param>
		/// <returns> <tt>true</tt> if the vertex was removed, false if not. </returns>
		public virtual bool removeVertex(Vertex vertex)
		{
			// Edges touching the removed vertex stay in the edge list, so connected() can still
			// report them.
			return vertices.remove(vertex);
		}

		/// <summary>
		/// Check whether there is a direct edge between two vertices info the currents graph.
		/// </summary>
		/// <param name="source"> the initial vertex.
		/// </param>
		/// <param name="target"> the target vertex. </param>
		/// <returns> <tt>true</tt> if there is a direct edge, otherwise <tt>false</tt>. </returns>
		public virtual bool connected(Vertex source, Vertex target)
		{
			// A null end never matches, so the string overload returns false for unknown names.
			if (source == null || target == null)
			{

				return false;
			}
			global::java.util.Iterator it = edges.iterator();
			while (it.hasNext())
			{
				Edge edge = (Edge) it.next();
				if (edge != null && source.equals(edge.getSource()) && target.equals(edge.getTarget()))
				{

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Creates a copy of the current graph instance. </summary>
		/// <param name="graph"> the graph instance to copy. </param>
		public Graph(Graph graph)
		{
			// This is a shallow copy: the lists are new but the Vertex and Edge objects are
			// shared, so addLabel or setName on one graph shows in the other.
			this.vertices = new global::java.util.ArrayList(graph.getVertices());
			this.edges = new global::java.util.ArrayList(graph.getEdges());
		}

		/// <summary>
		/// Adds a new edge in the graph.
		/// </summary>
		/// <returns> <tt>true</tt> if added to the graph, <tt>false</tt> otherwise. </returns>
		public virtual bool addEdge(Edge edge)
		{
			if (edge == null)
			{

				return false;
			}
			// Membership is checked through Vertex.equals, so any vertex with the same name counts
			// as part of the graph.
			if (!vertices.contains(edge.getSource()) || !vertices.contains(edge.getTarget()))
			{

				return false;
			}
			if (edges.contains(edge))
			{

				return false;
			}
			edges.add(edge);

			return true;
		}

		/// <summary>
		/// Sets the vertices. </summary>
		/// <param name="vertices"> The vertices to set. </param>
		public virtual void setVertices(global::java.util.List vertices)
		{

			this.vertices = vertices;
		}

		/// <summary>
		/// Depth-first walk from vertex that returns the edges reachable under the label context.
		/// Unlabelled edges pass through with the current context unchanged. A labelled edge is
		/// followed once for each of its labels that is compatible with the context, and that label
		/// is added to a copied context. path and pathContext are shared across the whole recursion
		/// and only grow, so each edge is walked again only under a context differing from the last
		/// one it was walked with.
		/// </summary>
		protected internal virtual global::java.util.List expandVertex(Vertex vertex, global::java.util.List context, global::java.util.List path, global::java.util.List pathContext)
		{
			global::java.util.ArrayList solutionEdges = new global::java.util.ArrayList();
			global::java.util.List currEdges = getOutgoingEdges(vertex);
			for (global::java.util.Iterator iter = currEdges.iterator(); iter.hasNext();)
			{
				Edge currEdge = (Edge) iter.next();
				// lastIndexOf pairs the edge with the context of its most recent expansion. An
				// edge seen before under another context is expanded again, which lets cycles be
				// followed once per distinct label set.
				int idx = path.lastIndexOf(currEdge);
				// if this edge wasn't already expanded using the same context...
				if (idx < 0 || !object.Equals(context, pathContext.get(idx)))
				{
					global::java.util.List recGraph = new global::java.util.ArrayList();
					// Recording the edge before recursing is what stops a cycle back to it from
					// recursing forever under the same context.
					path.add(currEdge);
					pathContext.add(context);
					if (currEdge.getLabels().isEmpty())
					{
						recGraph = expandVertex(currEdge.getTarget(), context, path, pathContext);
						Edge newEdge = new Edge(currEdge.getSource(), currEdge.getTarget());
						if (!solutionEdges.contains(newEdge))
						{
							solutionEdges.add(newEdge);
						}
					}
					else
					{
						for (global::java.util.Iterator labelIter = currEdge.getLabels().iterator(); labelIter.hasNext();)
						{
							Label label = (Label) labelIter.next();
							if (label.compatibleWith(context))
							{
								// The context is copied so that sibling labels and the caller's
								// context are not changed by this branch.
								global::java.util.ArrayList newContext = new global::java.util.ArrayList(context);
								newContext.add(label);
								recGraph.addAll(expandVertex(currEdge.getTarget(), newContext, path, pathContext));
								if (solutionEdges.contains(currEdge))
								{
									// The copy only holds the same Edge references, so addLabel
									// changes the edge stored in solutionEdges itself.
									global::java.util.ArrayList tmpSolutionEdges = new global::java.util.ArrayList(solutionEdges);
									int idx2 = tmpSolutionEdges.indexOf(currEdge);
									Edge tmpEdge = (Edge) tmpSolutionEdges.get(idx2);
									tmpEdge.addLabel(label);
									continue;
								}
								Edge newEdge = new Edge(currEdge.getSource(), currEdge.getTarget(), label);
								solutionEdges.add(newEdge);
							}
						}
					}

					// recGraph holds the results of every recursion made in this iteration,
					// including each label branch of the same edge.
					for (global::java.util.Iterator rgIter = recGraph.iterator(); rgIter.hasNext();)
					{
						Edge recEdge = (Edge) rgIter.next();
						if (!solutionEdges.contains(recEdge))
						{
							solutionEdges.add(recEdge);
						}
						else
						{
							// this edge already exists.
							int idx2 = solutionEdges.indexOf(recEdge);
							Edge tmpEdge = (Edge) solutionEdges.get(idx2);
							//  are the labels already contained?
							for (global::java.util.Iterator labIter = recEdge.getLabels().iterator(); labIter.hasNext();)
							{
								Label lab = (Label) labIter.next();
								if (!tmpEdge.getLabels().contains(lab))
								{
									tmpEdge.addLabel(lab);
								}
							}
						}
					}
				}
			}
			return solutionEdges;
		}

		/// <summary>
		/// Sets the edges. </summary>
		/// <param name="edges"> The edges to set. </param>
		public virtual void setEdges(global::java.util.List edges)
		{

			this.edges = edges;
		}

		/// <summary>
		/// Erases all the vertices and edges associated to the current label set.
		/// </summary>
		/// <param name="initialVertex"> the initial vertex. </param>
		/// <returns> a graph with all the vertex and edges that are constrained by the label set </returns>
		public virtual Graph forLabel(Vertex initialVertex, Label label)
		{
			if (initialVertex == null || !vertices.contains(initialVertex))
			{

				return null;
			}
			Graph graph = new Graph();
			// The result shares this graph's vertex list rather than a copy, so adding or removing
			// vertices on either graph changes both.
			graph.setVertices(vertices);
			global::java.util.ArrayList contextVertices = new global::java.util.ArrayList();
			// A null label starts with an empty context. Since compatibleWith needs a same-named
			// label already in the context, only unlabelled edges can then be followed.
			if (label != null)
			{
				contextVertices.add(label);
			}
			global::java.util.ArrayList path = new global::java.util.ArrayList();
			global::java.util.ArrayList pathContext = new global::java.util.ArrayList();
			global::java.util.ArrayList _edges = new global::java.util.ArrayList();
			_edges.addAll(expandVertex(initialVertex, contextVertices, path, pathContext));
			graph.setEdges(_edges);
			return graph;
		}

		/// <summary>
		/// Gets all the outgoing edges for a given vertex
		/// </summary>
		/// <param name="vertex"> the vertex to look from.
		/// </param>
		/// <returns> a list of edges </returns>
		protected internal virtual global::java.util.List getOutgoingEdges(Vertex vertex)
		{
			global::java.util.ArrayList _outgoingEdges = new global::java.util.ArrayList();
			global::java.util.Iterator iter = edges.iterator();
			while (iter.hasNext())
			{
				Edge edge = (Edge) iter.next();
				if (vertex.equals(edge.getSource()))
				{
					_outgoingEdges.add(edge);
				}
			}
			return _outgoingEdges;
		}

		/// <summary>
		/// Wrapper for connected. Builds a boolean array which contains in position i,j a <tt>true</tt> if there is an edge connecting vertex i and vertex  j
		/// </summary>
		/// <returns> the bolean array as described. </returns>
		public virtual bool[][] toBooleanArray()
		{
			int size = vertices.size();
			bool[][] matrix = new bool[size][];
			for (int i = 0; i < size; i++)
			{
				matrix[i] = new bool[size];
			}
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					matrix[i][j] = connected((Vertex) vertices.get(i), (Vertex) vertices.get(j));
				}
			}
			return matrix;
		}

		/// <summary>
		/// Creates a new Graph instance based on a list of vertices and a list of edges.
		/// </summary>
		/// <param name="vertices"> the list of vertices.
		/// </param>
		/// <param name="edges"> the list of edges. </param>
		public Graph(global::java.util.List vertices, global::java.util.List edges)
		{
			this.vertices = new global::java.util.ArrayList(vertices);
			this.edges = new global::java.util.ArrayList(edges);
		}

		/// <summary>
		/// Creates a graph from an adjacency (<tt>boolean[][]</tt>). Vertices will be names <tt>v0, v1, ..., v[n-1]</tt> where n is the length of the first dimension.
		/// If the array is <b>not</b> squared, then an empty graph is created.
		/// </summary>
		/// <param name="array"> the adjacency matrix of the graph. </param>
		public Graph(bool[][] array)
			: this()
		{
			// A jagged matrix is detected while vertices are being added, so the graph is cleared
			// afterwards instead of being left partly built.
			int isSquared = 1;
			int tam = array.Length;
			// Example: a 2x2 array gives vertices v0 and v1, and array[0][1] true gives the edge
			// v0 to v1.
			for (int i = 0; i < tam; i++)
			{

				this.addVertex("v" + i);
				if (array[i].Length != tam)
				{

					isSquared = 0;
					break;
				}
			}
			if (isSquared != 0)
			{
				for (int j = 0; j < tam; j++)
				{
					for (int k = 0; k < tam; k++)
					{
						if (array[j][k])
						{

							this.addEdge("v" + j, "v" + k);
						}
					}
				}
			}
			else
			{
				// forces an empty graph.
				this.vertices = new global::java.util.ArrayList();
				this.edges = new global::java.util.ArrayList();
			}
		}

		/// <summary>
		/// Adds a new vertex to the graph.
		/// </summary>
		/// <returns> <tt>true</tt> if added to the graph, <tt>false</tt> if already an item int he graph.
		/// </returns>
		public virtual bool addVertex(Vertex vertex)
		{
			if (vertex == null || vertex.getName() == null)
			{

				return false;
			}
			if (vertices.contains(vertex))
			{

				return false;
			}
			vertices.add(vertex);

			return true;
		}

		/// <summary>
		/// Adds a new edge in the graph.
		/// </summary>
		/// <returns> the new edge if added to the graph, <tt>null</tt> otherwise. </returns>
		public virtual Edge addEdge(string sourceVertex, string targetVertex, Label label)
		{
			if (sourceVertex == null || targetVertex == null)
			{

				return null;
			}
			Vertex sourceVertex2 = getVertex(sourceVertex);
			Vertex targetVertex2 = getVertex(targetVertex);
			if (sourceVertex2 != null && targetVertex2 != null)
			{
				Edge newEdge = new Edge(sourceVertex2, targetVertex2, label);
				if (edges.contains(newEdge))
				{

					return null;
				}
				edges.add(newEdge);

				return newEdge;
			}

			return null;
		}

		/// <summary>
		/// Removes a vertex from this graph. Not edge is removed.
		/// </summary>
		/// <param name="vertexName"> the identifier of the vertex to remove.
		/// </param>
		/// <returns> <tt>true</tt> if the vertex was removed, false if not. </returns>
		public virtual bool removeVertex(string vertexName)
		{
			// The lookup is by name because Vertex equality compares names only.
			return removeVertex(new Vertex(vertexName));
		}

		/// <summary>
		/// Erases all the vertices and edges associated to the current label set.
		/// </summary>
		/// <param name="initialVertex"> the initial vertex. </param>
		/// <returns> a graph with all the vertex and edges that are constrained by the label set </returns>
		public virtual Graph forLabel(Vertex initialVertex)
		{
			return forLabel(initialVertex, null);
		}

		/// <summary>
		/// Checks whether two graphs are equal.
		/// </summary>
		/// <returns> <tt>true</tt> if same number of vertices, and the adjacent matrices of the respective graphs is equal. <tt>false</tt> otherwise (or if wold parameters).
		/// </returns>
		public override bool equals(object o)
		{
			// equals is overridden without hashCode, so hash-based collections may not treat equal
			// graphs as the same.
			if (!(o is Graph))
			{

				return false;
			}
			Graph g = (Graph) o;
			// The sizes are compared first because the matrices index by position. Two graphs only
			// compare equal if their vertex lists line up in the same order, not just have the
			// same names.
			if (vertices.size() != g.getVertices().size() || edges.size() != g.getEdges().size())
			{

				return false;
			}
			bool[][] m = toBooleanArray();
			bool[][] mm = g.toBooleanArray();
			int tam = vertices.size();
			int i = 0;
			while (i < tam)
			{
				int j = 0;
				while (j < tam)
				{
					if (m[i][j] != mm[i][j])
					{

						return false;
					}
					j++;
				}
				i++;
			}

			return true;
		}

		/// <summary>
		/// Exports the graph to a visible format. </summary>
		public override string toString()
		{
			string str = "\n";
			int tam = vertices.size();
			for (global::java.util.Iterator iter = vertices.iterator(); iter.hasNext();)
			{
				str = "" + str + "\t" + iter.next();
			}
			str = "" + str + "\n";
			int i;
			for (i = 0; i < tam; i++)
			{
				str = "" + str + (Vertex) vertices.get(i);
				for (int j = 0; j < tam; j++)
				{
					str = "" + str + "\t" + (connected((Vertex) vertices.get(i), (Vertex) vertices.get(j)) ? "true" : "false");
				}
				str = "" + str + "\n";
			}
			str = "" + str + "\n";
			str = "" + str + "vertices: " + vertices;
			str = "" + str + "\n";
			str = "" + str + "edges: " + edges;
			str = "" + str + "\n";
			return str;
		}
	}

}
