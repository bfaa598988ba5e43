using java.util;

namespace es.quatavan.welvinia.renvilor.graph
{
		/// <summary>
	/// An edge of a graph.
	/// </summary>
	public class Edge
	{

		/// <summary>
		/// The edge source.
		/// </summary>
		protected internal Vertex source;

		/// <summary>
		/// The edge target.
		/// </summary>
		protected internal Vertex target;

		/// <summary>
		/// The edge labels.
		/// </summary>
		protected internal java.util.List labels;

		/// <summary>
		/// Constructs an optionless edge between two vertexes.
		/// </summary>
		///
		/// <param name="source">
		///            the source vertex </param>
		/// <param name="target">
		///            the destination vertex </param>
		public Edge(Vertex source, Vertex target)
		{
			this.source = source;
			this.target = target;
			// Labels start empty so addLabel and ToString can be used straight away.
			this.labels = new java.util.ArrayList();
		}

		/// <summary>
		/// Constructs an option edge between two vertexes.
		/// </summary>
		///
		/// <param name="source">
		///            the source vertex </param>
		/// <param name="target">
		///            the destination vertex </param>
		/// <param name="labels">
		///            the edge label </param>
		public Edge(Vertex source, Vertex target, java.util.List labels) : this(source, target)
		{
			// The list passed in is copied, so changes to the caller's list do not reach this
			// edge.
			this.labels = new java.util.ArrayList(labels);
		}

		/// <summary>
		/// Constructs an option edge between two vertexes.
		/// </summary>
		///
		/// <param name="source">
		///            the source vertex </param>
		/// <param name="target">
		///            the destination vertex </param>
		/// <param name="label">
		///            the edge label </param>
		public Edge(Vertex source, Vertex target, Label label) : this(source, target)
		{
			// A new list is made here even though the chained constructor already made one.
			this.labels = new java.util.ArrayList();
			labels.add(label);
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="edge">the edge to copy</param>
		public Edge(Edge edge) : this(edge.getSource(), edge.getTarget(), edge.getLabels())
		{
		}

		public virtual Vertex getSource()
		{
			return source;
		}

		public virtual java.util.List getLabels()
		{
			return labels;
		}

		public virtual Vertex getTarget()
		{
			return target;
		}

		public virtual void setSource(Vertex source)
		{
			this.source = source;
		}

		public virtual void setTarget(Vertex target)
		{
			this.target = target;
		}

		public virtual void setLabels(java.util.List labels)
		{
			// Unlike the constructors, this keeps the caller's list without copying it.
			this.labels = labels;
		}

		/// <summary>
		/// Adds a label to this edge.
		/// </summary>
		///
		/// <param name="label">
		///            the label </param>
		/// <returns> <code>true</code> if the label was added; <code>false</code>
		///         otherwise </returns>
		public virtual bool addLabel(Label label)
		{
			// A label already in the list is not added again; contains uses the labels' equality.
			if (labels.contains(label))
			{
				return false;
			}
			labels.add(label);
			return true;
		}

		/// <summary>
		/// Equality compares only source and target, so edges with different labels are equal; an
		/// edge with a null end equals nothing, including itself.
		/// </summary>
		public override bool Equals(object o)
		{
			if (!(o is Edge))
			{
				return false;
			}
			if (source == null || target == null)
			{
				return false;
			}
			Edge other = (Edge)o;
			return source.Equals(other.getSource()) && target.Equals(other.getTarget());
		}

		public override string ToString()
		{
			return source + " --" + labels + "--> " + target;
		}
	}
}
