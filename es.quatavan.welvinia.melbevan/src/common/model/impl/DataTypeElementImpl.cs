using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {
	
	/// <summary>
	///  Implementation of a data type element component.
	///          
	/// <para>See <seealso cref="DataTypeElement"/> for further reference.</para>
	/// </summary>
	/// <seealso cref= DataTypeElement </seealso>
	public partial class DataTypeElementImpl : es.quatavan.welvinia.melbevan.common.model.impl.ListableNamedTypeImpl , DataTypeElement {

		/// <summary>
		/// default constructor. Awaits until setting up the other parameters.
		/// </summary>
		public DataTypeElementImpl() : this(null, false, false, null, null) {
		}

		/// <summary>
		/// Checks whether the receiver is equals to an object or not
		/// </summary>
		/// <param name="object">
		///          the object to compare  </param>
		/// <returns> whether the receiver is equals to the object or not  </returns>
		public override bool equals(object @object) {
			// Requires the argument to be a DataTypeElement as well as equal under the inherited
			// comparison, so a plain listable named type with the same fields is not equal to an
			// element.
			return ((@object is DataTypeElement && base.equals(@object)));
		}
	}
}
