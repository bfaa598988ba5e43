/*
 * Namespace context for the Xerces parser. Prefixes are declared into contexts that are pushed and
 * popped around scopes, and lookups map a prefix to a URI and back.
 */
using class__ = global::java.lang.Class;
namespace org.apache.xerces.xni
{
	[global::IKVM.Attributes.SourceFileAttribute(null)]
	public interface NamespaceContext
	{
		void reset();
		
		bool declarePrefix(string prefix, string uri);
		
		void pushContext();
		
		void popContext();
		
		string getURI(string prefix);
		
		string getPrefix(string uri);
		
		global::java.util.Enumeration getAllPrefixes();
		
		int getDeclaredPrefixCount();
		
		string getDeclaredPrefixAt(int index);
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static class __Fields
		{
			public static readonly string XML_URI;
			
			public static readonly string XMLNS_URI;
			
			/// <summary>
			/// Copies the two internal statics once, on first use of __Fields, so later assignments
			/// to them do not reach XML_URI or XMLNS_URI.
			/// </summary>
			static __Fields()
			{
				XML_URI = global::org.apache.xerces.xni.NamespaceContext.xmlUri;
				XMLNS_URI = global::org.apache.xerces.xni.NamespaceContext.xmlnsUri;
			}
		}
		
		
		static internal string xmlUri;
		
		static internal string xmlnsUri;
	}
}
