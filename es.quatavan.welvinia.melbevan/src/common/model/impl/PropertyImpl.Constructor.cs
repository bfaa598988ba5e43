namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;

	public partial class PropertyImpl
	{
		/// <summary> constructs a property from all its parts
		/// </summary>
		public PropertyImpl(System.String name, bool isRequired, bool isList, Type type, System.Object defaultValue) : base(name, isRequired, isList, type, defaultValue)
		{
		}
	}
}
