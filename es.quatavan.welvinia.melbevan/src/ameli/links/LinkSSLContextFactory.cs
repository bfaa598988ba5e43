/*
 * Builds an SSL context for links from a JKS keystore whose location and passwords are read from a
 * resource bundle loaded once in the constructor. getSSLContext returns a new context on each
 * call, or null if any step fails.
 */
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.links
{
	/// <summary>
	/// Factory for creating the SSL context used by links.
	/// 
	/// @version 1.4, 25/07/2005
	/// </summary>
	public class LinkSSLContextFactory : java.lang.Object
	{
		/// <summary>
		/// Set by the constructor; stays null when the bundle cannot be found.
		/// </summary>
		private es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual javax.net.ssl.SSLContext getSSLContext()
		{
			try
			{
				// The same keystore supplies both the key managers and, at 481, the trust
				// managers.
				java.security.KeyStore ks = java.security.KeyStore.getInstance("JKS");
				ks.load(properties.getResource("CERTIFICATE_PATH" ).openStream(), java.lang.String.instancehelper_toCharArray(properties.getValue("CERTIFICATE_PASSWD" )));
				javax.net.ssl.KeyManagerFactory kmf = javax.net.ssl.KeyManagerFactory.getInstance("SunX509");
				// The key password comes from a separate property from the keystore password used
				// at 477.
				kmf.init(ks, java.lang.String.instancehelper_toCharArray(properties.getValue("CERTIFICATE_KEY_PASSWD" )));
				javax.net.ssl.TrustManagerFactory tmf = javax.net.ssl.TrustManagerFactory.getInstance(javax.net.ssl.TrustManagerFactory.getDefaultAlgorithm());
				tmf.init(ks);
				javax.net.ssl.SSLContext ctx = javax.net.ssl.SSLContext.getInstance("SSLv3");
				ctx.init(kmf.getKeyManagers(), tmf.getTrustManagers(), new java.security.SecureRandom());
				return ctx;
			}
			catch (System.Exception exc)
			{
				// Any failure, including a null properties field left by the constructor, is
				// printed here and reported to the caller as a null context.
				java.lang.Throwable.instancehelper_printStackTrace(exc);
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkSSLContextFactory()
		{
			try
			{
				// The bundle is looked up for this class through getClass().
				properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(getClass(), null);
			}
			catch (java.util.MissingResourceException exc)
			{
				properties = null;
				java.lang.Throwable.instancehelper_printStackTrace(exc);
			}
		}

		/// <summary>
		/// The trust manager adds no authentication, all clients are
		/// accepted.
		/// </summary>
		internal sealed class LinkTrustManager
			: java.lang.Object, javax.net.ssl.X509TrustManager, javax.net.ssl.TrustManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LinkTrustManager(LinkSSLContextFactory factory)
			{
				this.factory = factory;
			}

			public void checkClientTrusted(java.security.cert.X509Certificate[] chain, string authType)
			{
			}

			public void checkServerTrusted(java.security.cert.X509Certificate[] chain, string authType)
			{
			}

			public java.security.cert.X509Certificate[] getAcceptedIssuers()
			{
				return new java.security.cert.X509Certificate[0];
			}

			internal LinkSSLContextFactory factory;
		}
	}
}
