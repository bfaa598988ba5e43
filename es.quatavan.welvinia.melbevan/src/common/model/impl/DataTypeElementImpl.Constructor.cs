using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.melbevan.common.model.impl {

	public partial class DataTypeElementImpl {

		/// <summary>
		/// Constructs an element from its key, whether it is required or a list, its type and
		/// its default value.
		/// </summary>
		public DataTypeElementImpl(string name, bool isRequired, bool isList, Type type, object defaultValue) : base(name, isRequired, isList, type, defaultValue) {
		}
	}
}
