/*
 * Connects a Link to a TCP endpoint by opening a plain or SSL socket and giving the link a
 * buffered reader and writer over that socket's streams. putSocket and putSSL both reject a null
 * link, turn a null host into localhost and then hand the socket to put, which sets the link's
 * input and output. Failures come back as false, not exceptions: putSocket catches only
 * IOException, while putSSL catches every exception and prints its stack trace. This class keeps
 * no reference to the socket.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using javax.net.ssl;


namespace es.quatavan.welvinia.melbevan.ameli.links
{
	public class BasicLinks : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			92, 99, 130, 99, 199, 
			156, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool putSocket(string host, int port, Link link)
		{
			if (link == null)
			{
				return false;
			}
			if (host == null)
			{
				host = "localhost";
			}
			try
			{
				// The Socket constructor connects at once, so a connect failure and a stream
				// failure inside put both end in false.
				return put(new Socket(host, port), link);
			}
			catch (IOException)
			{
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			160, 65, 99, 130, 99, 
			199, 203, 199, 206, 159, 
			0, 162, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool putSSL(string host, int port, Link link)
		{
			if (link == null)
			{
				return false;
			}
			if (host == null)
			{
				host = "localhost";
			}
			try
			{
				// A new factory and SSL context are made on every call; nothing is cached between
				// connections.
				LinkSSLContextFactory linkSSLContextFactory = new LinkSSLContextFactory();
				SSLContext sSLContext = linkSSLContextFactory.getSSLContext();
				SSLSocketFactory socketFactory = sSLContext.getSocketFactory();
				SSLSocket sSLSocket = (SSLSocket)socketFactory.createSocket(host, port);
				return put(sSLSocket, link);
			}
			catch (System.Exception ex)
			{
				// The caught exception is mapped to its Java form so printStackTrace can handle
				// it, and the method then returns false.
				System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				Throwable.instancehelper_printStackTrace(e);
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			44, 102, 194, 246, 71, 
			251, 72, 144, 97
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool put(Socket socket, Link link)
		{
			if (link == null || socket == null)
			{
				return false;
			}
			try
			{
				// No charset is passed, so InputStreamReader decodes with the platform default.
				link.setInput(new BufferedReader(new InputStreamReader(socket.getInputStream())));
				// The PrintWriter is built without auto-flush over a buffered writer, so output
				// reaches the socket only when the link flushes.
				link.setOutput(new PrintWriter(new BufferedWriter(new OutputStreamWriter(socket.getOutputStream()))));
				return true;
			}
			catch (IOException)
			{
			}
			return false;
		}

		[LineNumberTable(71)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLinks()
		{
		}
	}
}
