/*
 * Hidden abstract URLStreamHandler subclass whose openConnection override only throws
 * AbstractMethodError. A subclass must supply openConnection, or any URL opened through this class
 * fails.
 */
using class__ = global::java.lang.Class;
namespace __WorkaroundBaseClass__.org.osgi.service.url
{
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::IKVM.Attributes.HideFromJavaAttribute]
	public abstract class AbstractURLStreamHandlerService : global::java.net.URLStreamHandler
	{
		[global::IKVM.Attributes.HideFromJavaAttribute]
		internal AbstractURLStreamHandlerService()
		{
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected override global::java.net.URLConnection openConnection(global::java.net.URL url)
		{
			throw new global::java.lang.AbstractMethodError();
		}
	}
}
