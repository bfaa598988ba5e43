using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	/// Implementation of the boolena type. Should be placed in IMSI's
	/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.TypeFactory"/>.
	///          
	/// <para>See <seealso cref="BooleanType"/> for further reference.</para>
	/// </summary>
	/// <seealso cref= BooleanType </seealso>
	/// <seealso cref= es.quatavan.welvinia.melbevan.common.model.TypeFactory </seealso>
	public class BooleanTypeImpl : es.quatavan.welvinia.renvilor.i18n.DefaultLocalable , BooleanType {
		/// <summary>
		/// The single instance of the boolean type component
		/// </summary>
		private static BooleanTypeImpl instance;
		
		/// <summary>
		/// Default constructor. Protected awaiting utilization of factories for
		/// prevents direct instantiation.
		///          
		/// </summary>
		protected internal BooleanTypeImpl() {
		}
		
		/// <summary>
		/// Provides a factory method (singleton strategy) for edition.
		///          
		///  </summary>
		/// <returns> the boolean type instance  </returns>
		public static BooleanTypeImpl getInstance() {
			// Lazily creates the shared instance with no locking, so concurrent first calls may
			// each build their own instance.
			if (instance == null) {
				instance = new BooleanTypeImpl();
			}
			return instance;
		}
		
		/// <summary>
		/// Converts an string representing a boolean (true or false) into a
		/// boolean object.
		///          
		/// </summary>
		/// <param name="string">
		///          the string representing the boolean  </param>
		/// <returns> the boolean setted up as an object  </returns>
		public virtual object valueOf(string @string) {
			// Null input is rejected with a localized message rather than reaching the comparisons
			// below.
			if(@string == null) {
				string errorText = properties.getValue("NULL_STRING");
				throw new TypeFormatException(errorText);
			}
			// The accepted words come from the localized properties, so the parsed text must match
			// the current locale's TRUE or FALSE entry exactly, case included.
			if (properties.getValue("TRUE").Equals(@string))
				return new java.lang.Boolean(true);
			else if(properties.getValue("FALSE").Equals(@string))
				return new java.lang.Boolean(false);
			else {
				// Any other text fails, and the offending string is passed into the localized
				// message.
				string errorText = properties.getValue("INVALID_BOOLEAN",
						new object[] {@string});
				throw new TypeFormatException(errorText);
			}
		}

		/// <summary>
		/// Checks whether the value is a valid boolean type value.
		///          
		///  </summary>
		/// <param name="value">
		///          the value to check  </param>
		/// <returns> <strong>true</strong> if the value is an instance of Boolean
		///         returns <tt>false</tt> otherwise  </returns>
		public virtual bool isValidValue(object value) {
			// Only java.lang.Boolean values count; a .NET bool or the text "true" is not valid.
			return (value is java.lang.Boolean);
		}
	}
}
