using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// The string type: any text is a value of it.
	/// </summary>
	public class StringTypeImpl : java.lang.Object, StringType {
		/// <summary>
		/// The single instance of the type
		/// </summary>
		private static StringTypeImpl instance;
		
		/// <summary>
		/// Protected: use getInstance.
		/// </summary>
		protected internal StringTypeImpl() {
		}
		
		/// <returns> the single instance of the type </returns>
		public static StringTypeImpl getInstance() {
			// Lazily created with no locking, as the other basic types do.
			if (instance == null) {
				instance = new StringTypeImpl();
			}
			return instance;
		}
		
		public virtual bool isValidValue(object value) {
			return value is string;
		}

		/// <returns> the text itself </returns>
		public virtual object valueOf(string @string) {
			if (@string == null) {
				throw new TypeFormatException("A string value can not be null.");
			}
			return @string;
		}
	}
}
