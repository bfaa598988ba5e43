using System;

namespace es.quatavan.welvinia.renvilor.graph
{

	/// <summary>
	/// This class represents a vertex int he graph. A vertex has only one attribute, its name.
	/// </summary>
	public class Vertex : global::java.lang.Object
	{

		protected internal string name;

		/// <summary>
		/// Gets the name of this vertex. </summary>
		/// <returns> The name of this vertex. </returns>
		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Equality check.
		/// </summary>
		/// <param name="o"> the object to compare with.
		/// </param>
		/// <returns> <tt>true</tt> if the vertex has the same name, <tt>false</tt> if not or wrong parameters. </returns>
		public override bool equals(object o)
		{
			if (!(o is Vertex))
			{

				return false;
			}
			// A vertex with a null name equals nothing, not even itself, so it can never be found
			// by contains or removed.
			if (this.name == null)
			{

				return false;
			}
			Vertex v = (Vertex) o;
			// Only names are compared. Renaming a vertex with setName changes its identity inside
			// every list that holds it.
			return object.Equals(this.name, v.getName());
		}

		/// <summary>
		/// Creates a new instance of class Vertex
		/// </summary>
		public Vertex(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// sets the name of this vertex </summary>
		/// <param name="name"> The name to set. </param>
		public virtual void setName(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Overrides the default toString </summary>
		/// <returns> the toString of this vertex </returns>
		public override string toString()
		{
			return name;
		}
	}

}
