using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the variable pattern component: a variable, named and typed by the
	/// name of its type, that takes the matched value.
	/// </summary>
	/// <seealso cref= VariablePattern </seealso>
	public class VariablePatternImpl : java.lang.Object , VariablePattern {
		protected internal string variableName;

		protected internal string typeName;
		
		public VariablePatternImpl(string variableName, string typeName) {
			setVariableName(variableName);
			setTypeName(typeName);
		}
		
		public VariablePatternImpl() : this(null, null) {
		}
		
		public virtual string getVariableName() {
			return variableName;
		}

		public virtual void setVariableName(string variableName) {
			this.variableName = variableName;
		}
		
		public virtual string getTypeName() {
			return typeName;
		}

		public virtual void setTypeName(string typeName) {
			this.typeName = typeName;
		}

		/// <summary>
		/// Equal to any variable pattern with the same variable and type names (null equals null).
		/// </summary>
		public override bool equals(object @object) {
			if (@object is VariablePattern) {
				VariablePattern _pattern = (VariablePattern) @object;
				return ((variableName == null) ? _pattern.getVariableName() == null : variableName.Equals(_pattern.getVariableName()))
						&& ((typeName == null) ? _pattern.getTypeName() == null : typeName.Equals(_pattern.getTypeName()));
			} else
				return false;
		}

		public override int hashCode() {
			int code = 31;
			if (variableName != null)
				code += java.lang.String.instancehelper_hashCode(variableName);
			code *= 31;
			if (typeName != null)
				code += java.lang.String.instancehelper_hashCode(typeName);
			return code;
		}

		/// <summary>
		/// Gives the name after "?" and the type after ":", e.g. "?x:Integer".
		/// </summary>
		public override string toString() {
			return "?" + variableName + ":" + typeName;
		}
	}
}
