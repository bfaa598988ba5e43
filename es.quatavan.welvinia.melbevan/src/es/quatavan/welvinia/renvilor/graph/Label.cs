using System;

namespace es.quatavan.welvinia.renvilor.graph
{

	public class Label : global::java.lang.Object
	{

		protected internal string name;

		/// <returns> the name </returns>
		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Creates a new label with the given name
		/// </summary>
		public Label(string name)
		{
			// sets the correct name
			this.name = name;
		}

		/// <summary>
		/// sets the name of this object </summary>
		/// <param name="name"> The name to set </param>
		public virtual void setName(string name)
		{

			this.name = name;
		}

		/// <summary>
		/// Checks whether this label is compatible with a set of labels. A label is compatible if the context does not hold this
		/// very instance but holds another label with the same name.
		/// </summary>
		/// <param name="context"> the label set to compare with
		/// </param>
		/// <returns> <tt>true</tt> if compatible <tt>false</tt> otherwise </returns>
		public virtual bool compatibleWith(global::java.util.List context)
		{
			// The same instance is already in the context, so it is refused even though its name
			// matches; this keeps a label from being applied twice along a path.
			if (context.contains(this))
			{

				return false;
			}
			for (global::java.util.Iterator iter = context.iterator(); iter.hasNext();)
			{
				Label found = (Label) iter.next();
				// name must not be null here or this throws; an empty context always gives false.
				if (this.name.Equals(found.getName()))
				{

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// (non-Javadoc)
		/// </summary>
		/// <seealso cref= java.lang.Object#toString() </seealso>
		public override string toString()
		{
			return name;
		}

	}

}
