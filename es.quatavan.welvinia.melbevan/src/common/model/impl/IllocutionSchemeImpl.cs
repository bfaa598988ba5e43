/*
 * Extends an illocution pattern with a name and a textual description, and orders schemes by name.
 * equals adds the name and description checks to the inherited five-part comparison, and hashCode
 * extends the inherited hash with the same two fields. compareTo accepts any Named object and
 * falls back to hash codes when a name is missing. toString prints the name, the inherited pattern
 * text and the description when there is one.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class IllocutionSchemeImpl:IllocutionPatternImpl, es.quatavan.welvinia.melbevan.common.model.IllocutionScheme
	{
        /// <summary> Illocution scheme name.</summary>
        protected internal System.String name;
		/// <summary> Illocution scheme textual description.</summary>
		protected internal System.String textDescription;

        /// <summary> Default constructor.</summary>
        public IllocutionSchemeImpl():this(null, null, null, null, null, null, null)
        {
        }
		
		public IllocutionSchemeImpl(System.String name):this(name, null, null, null, null, null, null)
		{
		}
		
		/// <summary> Constructor with all the cool params.
		/// 
		/// </summary>
		/// <param name="name">scheme name.
		/// </param>
		/// <param name="textDescription">scheme textual description.
		/// </param>
		/// <param name="particle">illocution particle.
		/// </param>
		/// <param name="sender">sender pattern.
		/// </param>
		/// <param name="receiver">receiver pattern.
		/// </param>
		/// <param name="content">content pattern.
		/// </param>
        public IllocutionSchemeImpl(System.String name, System.String textDescription, System.String particle, es.quatavan.welvinia.melbevan.common.model.AgentPattern sender, es.quatavan.welvinia.melbevan.common.model.AgentPattern receiver, es.quatavan.welvinia.melbevan.common.model.TypePattern content, es.quatavan.welvinia.melbevan.common.model.VariablePattern time):base(particle, sender, receiver, content, time)
		{
			// The name and description are set after the base constructor has assigned the five
			// pattern parts.
			setName(name);
			setTextDescription(textDescription);
		}
		
		public virtual void setName(System.String name)
		{
            this.name = name;
		}
		
		public virtual void setTextDescription(System.String textDescription)
		{
			this.textDescription = textDescription;
		}
		
		public virtual System.String getName()
		{
            return name;
		}
		
		public virtual System.String getTextDescription()
		{
			return textDescription;
		}
		
		public virtual bool equalsName(es.quatavan.welvinia.melbevan.common.model.IllocutionScheme scheme)
		{
            if (name == null)
                return (scheme.getName() == null);
            return name.Equals(scheme.getName());
		}

		public virtual bool equalsTextDescription(es.quatavan.welvinia.melbevan.common.model.IllocutionScheme scheme)
		{
			if (textDescription == null)
				return (scheme.getTextDescription() == null);
			return textDescription.Equals(scheme.getTextDescription());
		}
		
		/// <summary>
		/// The argument is cast to Named, so an argument that is not Named throws an invalid cast;
		/// null is accepted and handled below.
		/// </summary>
		public virtual int compareTo(System.Object @object)
		{
            es.quatavan.welvinia.melbevan.common.model.Named tmp = (es.quatavan.welvinia.melbevan.common.model.Named) @object;
            // With no name here, another unnamed object gives 0 and a named one gives the negated
            // hash of its name; against null the result is Int32.MinValue, so the unnamed scheme
            // sorts before it.
            if (name == null)
            {
                if (tmp != null)
                    return (tmp.getName() == null) ? 0 : (- 1 * tmp.getName().GetHashCode());
                return System.Int32.MinValue;
            }
            // When both names are present the order is the ordinal string comparison; if the other
            // side or its name is null, this name's hash code is returned, so the sign follows
            // that hash.
            if ((tmp != null) && (tmp.getName() != null))
                return System.String.CompareOrdinal(name, tmp.getName());
			return name.GetHashCode();
		}
		
	#region IllocutionPatternImpl (or System.Object) overrides
        public override bool equals(Object @object)
		{
			if (this == @object)
				return true;
			
			// The type test runs before base.equals, so a plain pattern that is not a scheme is
			// never equal to a scheme when compared from this side.
			if (@object is es.quatavan.welvinia.melbevan.common.model.IllocutionScheme && base.equals(@object))
			{
                es.quatavan.welvinia.melbevan.common.model.IllocutionScheme scheme = (es.quatavan.welvinia.melbevan.common.model.IllocutionScheme) @object;
				
				return (equalsName(scheme) && equalsTextDescription(scheme))?true:false;
			}
			
			return false;
		}
		
		public override int hashCode()
		{
			// Starts from the inherited five-part hash, then folds in the name and the description
			// with the same multiply-by-31 step; a null field adds nothing.
			int hashCode = base.hashCode();
			
			hashCode *= 31;
            if (name != null)
                hashCode += name.GetHashCode();

			hashCode *= 31;
			if (textDescription != null)
				hashCode += textDescription.GetHashCode();
			
			return hashCode;
		}
		
		public override System.String toString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// Example: a scheme named "q" with description "d" renders as "IllocutionScheme 'q' ",
			// a newline and tab, " pattern:" with the inherited pattern text, then a newline, tab
			// and " description:d".
			builder.Append("IllocutionScheme '");
            if (name != null)
                builder.Append(name);
			builder.Append("' \n\t pattern:");
			builder.Append(base.toString());
			
			if (textDescription != null)
			{
				builder.Append("\n\t description:");
				builder.Append(textDescription);
			}
			
			return builder.ToString();
		}
	#endregion

		#region System.IComparable Members
		/// <summary>
		/// Explicit interface implementation that forwards IComparable.CompareTo to compareTo
		/// above.
		/// </summary>
		int System.IComparable.CompareTo(object a)
		{
			return compareTo(a);
		}
		#endregion
	}
}
