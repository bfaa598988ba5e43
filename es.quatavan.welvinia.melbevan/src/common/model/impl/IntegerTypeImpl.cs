using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// The integer type: its values are whole numbers (java.lang.Long, Integer or Byte); parsed text gives a java.lang.Long.
	/// </summary>
	public class IntegerTypeImpl : java.lang.Object, IntegerType {
		/// <summary>
		/// The single instance of the type
		/// </summary>
		private static IntegerTypeImpl instance;
		
		/// <summary>
		/// Protected: use getInstance.
		/// </summary>
		protected internal IntegerTypeImpl() {
		}
		
		/// <returns> the single instance of the type </returns>
		public static IntegerTypeImpl getInstance() {
			// Lazily created with no locking, as the other basic types do.
			if (instance == null) {
				instance = new IntegerTypeImpl();
			}
			return instance;
		}
		
		public virtual bool isValidValue(object value) {
			return value is java.lang.Long || value is java.lang.Integer || value is java.lang.Byte;
		}

		public virtual object valueOf(string @string) {
			try {
				return new java.lang.Long(java.lang.Long.parseLong(@string));
			} catch (System.Exception e) {
				// A null text and a text that is no whole number both give the same error.
				throw new TypeFormatException(new java.lang.StringBuffer().append("'").append(@string).append("' is not an integer.").toString(), e);
			}
		}
	}
}
