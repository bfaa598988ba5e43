using java.io;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	/// <summary>
	/// Base of the configuration properties (platform, federation, institution, service): each
	/// is written to and read from its XML element; relative file names in the element are
	/// taken from the directory of the file read.
	/// </summary>
	public abstract class DefaultProperties : java.lang.Object
	{
		protected internal org.apache.log4j.Logger logger;

		protected internal DefaultProperties()
		{
			logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
		}

		public abstract Element toElement();

		/// <summary>
		/// Takes the properties of the element; false when it is not one of these properties or
		/// a part of it can not be read.
		/// </summary>
		public abstract bool setProperties(Element element, File directory);
	}
}
