using org.jdom;

namespace es.quatavan.welvinia.melbevan.islander.xml
{
	/// <summary>
	/// Brings the graph layout an editor project keeps with its specification up to date.
	/// </summary>
	public sealed class XmlVersionConverter
	{
		private XmlVersionConverter()
		{
		}

		/// <summary>
		/// Converts the layout of one component from release 1.1 to 1.2. The 1.1 layout is known
		/// from nothing in this code, so the element is left as it is; a current graphdata
		/// element needs no change.
		/// </summary>
		public static void convertIslanderGraphElementFrom1_1To1_2(Element element)
		{
		}
	}
}
