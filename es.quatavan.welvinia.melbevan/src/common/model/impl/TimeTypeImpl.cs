using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// The time type: its values are instants in milliseconds (java.lang.Long, or Integer); parsed text gives a java.lang.Long.
	/// </summary>
	public class TimeTypeImpl : java.lang.Object, TimeType {
		/// <summary>
		/// The single instance of the type
		/// </summary>
		private static TimeTypeImpl instance;
		
		/// <summary>
		/// Protected: use getInstance.
		/// </summary>
		protected internal TimeTypeImpl() {
		}
		
		/// <returns> the single instance of the type </returns>
		public static TimeTypeImpl getInstance() {
			// Lazily created with no locking, as the other basic types do.
			if (instance == null) {
				instance = new TimeTypeImpl();
			}
			return instance;
		}
		
		public virtual bool isValidValue(object value) {
			return value is java.lang.Long || value is java.lang.Integer;
		}

		public virtual object valueOf(string @string) {
			try {
				return new java.lang.Long(java.lang.Long.parseLong(@string));
			} catch (System.Exception e) {
				throw new TypeFormatException(new java.lang.StringBuffer().append("'").append(@string).append("' is not a time in milliseconds.").toString(), e);
			}
		}
	}
}
