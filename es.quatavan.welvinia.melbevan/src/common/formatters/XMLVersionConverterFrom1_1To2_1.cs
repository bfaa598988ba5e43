namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using Element = org.jdom.Element;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	/// <summary>
	/// Head of the chain of specification converters (1.1 → 2.1 → 2.2 → 2.3). Each step changes
	/// the element in place; the subclasses add the later steps and run them in order.
	/// </summary>
	public abstract class XMLVersionConverterFrom1_1To2_1 : java.lang.Object
	{
		/// <summary>
		/// Messages of the converter, from the bundle of the runtime class.
		/// </summary>
		protected internal DoubleResourceBundle properties;

		protected internal XMLVersionConverterFrom1_1To2_1()
		{
			this.properties = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
		}

		/// <summary>
		/// Converts a release 1.1 specification to release 2.1. The 1.1 layout is known from
		/// nothing in this code (no 1.1 specification or reader is left), so every document passes
		/// unchanged; 2.1 and later documents need no change here.
		/// </summary>
		public virtual void convert1_1To2_1(Element element)
		{
		}

		/// <summary>
		/// Runs every conversion step on the element, oldest first.
		/// </summary>
		public abstract void convertToTheNewestRelease(Element element);
	}
}
