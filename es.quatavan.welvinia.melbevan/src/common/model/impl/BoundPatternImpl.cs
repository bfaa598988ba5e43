using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the bound pattern component.
	///          
	/// <para>See <seealso cref="BoundPattern"/> for further reference</para>.
	/// </summary>
	/// <seealso cref= BoundPattern </seealso>
	public class BoundPatternImpl : java.lang.Object , BoundPattern {
		/// <summary>
		/// The variable name attribute
		/// </summary>
		protected internal string variableName;
		
		/// <summary>
		/// Constructs a new instance of the bound pattern from the name of the
		/// bound variable.
		///          
		/// </summary>
		/// <param name="variableName">
		///          the name of the bound variable  </param>
		public BoundPatternImpl(string variableName) {
			setVariableName(variableName);
		}
		
		/// <summary>
		/// Changes the bound variable linked to the receiver.
		///          
		/// </summary>
		/// <param name="variableName">
		///          the new variable to link  </param>
		public virtual void setVariableName(string variableName) {
			this.variableName = variableName;
		}
		
		/// <summary>
		/// Creates a new instance of the bound pattern with no attributes.
		///          
		/// </summary>
		public BoundPatternImpl() : this(null) {
		}
		
		/// <summary>
		/// Retrieves the linked variable's name
		///          
		/// </summary>
		/// <returns> the name of the linked variable  </returns>
		public virtual string getVariableName() {
			return variableName;
		}

		/// <summary>
		/// Verifies whether the receiver is equals another object or not.
		///          
		/// </summary>
		/// <param name="object">
		///          the agent variable to compare </param>
		/// <returns> indicates whether or not the receiver is the same as the argument  </returns>
		public override bool equals(object @object) {
			// Equality depends only on the variable name, so any BoundPattern implementation with
			// the same name compares equal, regardless of its concrete class.
			if (@object is BoundPattern) {
				BoundPattern _pattern = (BoundPattern) @object;
				string varName = _pattern.getVariableName();
				// Two patterns with null names are equal; a null name never equals a non-null one.
				return ((variableName == null && varName == null)
						|| (variableName != null && variableName.Equals(varName)));
			} else
				return false;
		}

		/// <summary>
		/// Retrieves the hash code of the receiver of this message.
		///          
		/// </summary>
		/// <returns> the receiver's hash code  </returns>
		public override int hashCode() {
			// Starts from 31 so a null name still gets a fixed hash; a non-null name adds its Java
			// string hash, keeping hashCode consistent with equals on the name alone.
			int code = 31;
			if (variableName != null)
				code += java.lang.String.instancehelper_hashCode(variableName);
			return code;
		}

		/// <summary>
		/// Provides a text reprentation about the Bound Pattern
		///          
		/// </summary>
		/// <returns> a text reprentation about the Bound Pattern  </returns>
		public override string toString() {
			// Prints the name after "!", e.g. "!x"; a null name prints as "!" followed by whatever
			// the concatenation yields for null.
			return "!" + variableName;
		}
	}
}
