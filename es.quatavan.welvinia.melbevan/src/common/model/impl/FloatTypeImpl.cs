using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// The float type: its values are real numbers (java.lang.Double or Float); parsed text gives a java.lang.Double.
	/// </summary>
	public class FloatTypeImpl : java.lang.Object, FloatType {
		/// <summary>
		/// The single instance of the type
		/// </summary>
		private static FloatTypeImpl instance;
		
		/// <summary>
		/// Protected: use getInstance.
		/// </summary>
		protected internal FloatTypeImpl() {
		}
		
		/// <returns> the single instance of the type </returns>
		public static FloatTypeImpl getInstance() {
			// Lazily created with no locking, as the other basic types do.
			if (instance == null) {
				instance = new FloatTypeImpl();
			}
			return instance;
		}
		
		public virtual bool isValidValue(object value) {
			return value is java.lang.Double || value is java.lang.Float;
		}

		public virtual object valueOf(string @string) {
			try {
				return new java.lang.Double(java.lang.Double.parseDouble(@string));
			} catch (System.Exception e) {
				throw new TypeFormatException(new java.lang.StringBuffer().append("'").append(@string).append("' is not a float.").toString(), e);
			}
		}
	}
}
