using System;
using es.quatavan.welvinia.melbevan.ameli.onp2p.id;
using org.apache.log4j;
using EndPoint = es.quatavan.welvinia.melbevan.ameli.onp2p.EndPoint;
using java.util;
using java.net;
using java.io;
using java.util.concurrent;
using Thread = java.lang.Thread;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
	
	/// <summary> This componente provides the unicast, multicast and anycast messaging functionalities
	/// for the system.
	/// 
	/// This implementation uses Java's non blocking I/O (java.net.nio.channels) to send and
	/// receive messages. On a server methodology, it works with java.net.nio.channels.SocketChannel's
	/// opening a listening for conections and assigning these Channels to an executor that wraps
	/// them into java.net.nio.channels.SelectableChannel's and registers a reading selector to them.
	/// 
	/// Once connection is established between peers, the SelectableChanelss are writen to a pool of
	/// connections and N threads are responsible of sending and receiving selectable Channels 
	/// from and into the pool.
	/// 
	/// Sending and receiving messages from different types of threads (sockets and readers) to different
	/// queues minimizes the delay of sending and receiving data through a multithread synchronization
	/// of the resources.
	/// 
	/// </summary>
	public class CommunicationLayerImpl : CommunicationLayer, Module
	{
		public virtual void setPeerManager(PeerManager peerManager)
		{
			this.peerManager = peerManager;
		}
		/// <summary>
		/// Bounded queues: send blocks once 20 messages wait, and receiving stalls once 50 incoming
		/// messages are unhandled.
		/// </summary>
		private const int IN_QUEUE_SIZE = 50;
		private const int OUT_QUEUE_SIZE = 20;
		private const int TRANSMISSION_POOL_SIZE = 2;
		
		private PeerManager peerManager;
		
		/// <summary>Data structures for exchanging messages between threads.
		/// </summary>
		private ConcurrentMap handlerTable;
		private BlockingQueue inQueue;
		private BlockingQueue outQueue;
		
		/// <summary>Threads and handlers.
		/// </summary>
		private ExecutorService transmissionThreadPool;
		private SocketChannelPool socketChannelPool;
		
		/// <summary>Server.
		/// </summary>
		private java.net.InetSocketAddress listenAddress;
		private CommunicationLayerServer communicationLayerServer;
		private ReceptionHandler receptionHandler;
		private Thread serverThread;
		private Thread receptionHandlerThread;
		
		protected internal Logger logger;
		
		
		public CommunicationLayerImpl()
		{
            logger = Logger.getLogger(GetType().FullName);
			handlerTable = new java.util.concurrent.ConcurrentHashMap();
			inQueue = new ArrayBlockingQueue(IN_QUEUE_SIZE);
			outQueue = new ArrayBlockingQueue(OUT_QUEUE_SIZE);
			socketChannelPool = new SocketChannelPool();
		}
		
		/// <summary>
		/// Returns the first non-loopback IPv4 address found, in interface enumeration order, or
		/// null when none exists or listing fails.
		/// </summary>
		public static InetAddress getLocalInetAddress()
		{
			try
			{
				Enumeration networkInterfaces = java.net.NetworkInterface.getNetworkInterfaces();
				while (networkInterfaces.hasMoreElements())
				{
					NetworkInterface networkInterface = (NetworkInterface) networkInterfaces.nextElement();
					Enumeration inetAddresses = networkInterface.getInetAddresses();
					while (inetAddresses.hasMoreElements())
					{
						InetAddress inetAddress = (InetAddress) inetAddresses.nextElement();
						if (!inetAddress.isLoopbackAddress() && (inetAddress is Inet4Address))
						{
							return inetAddress;
						}
					}
				}
			}
			catch (java.net.SocketException e)
			{
				e.printStackTrace();
			}
			
			return null;
		}
		
		public virtual void  init()
		{
			// Iniciar las colas de entrada y salida.
			receptionHandler = new ReceptionHandler(this, inQueue);
			// Daemon threads do not keep the process alive after the main thread ends.
			receptionHandlerThread = new Thread(receptionHandler);
			receptionHandlerThread.setDaemon(true);
			receptionHandlerThread.start();
			logger.debug("ReceptionHandler thread started.");
			// Crear el thread pool para el envio de mensages.
			transmissionThreadPool = java.util.concurrent.Executors.newFixedThreadPool(TRANSMISSION_POOL_SIZE);
			for (int i = 0; i < TRANSMISSION_POOL_SIZE; i++)
			{
				TransmissionHandler transmissionHandler = new TransmissionHandler(socketChannelPool, outQueue);
				transmissionThreadPool.execute(transmissionHandler);
			}
			
			// Iniciar el thread servidor.
			try 
            {
				// setPeerManager must have been called before init, otherwise this throws.
				es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.ConfigurationManager configurationManager = peerManager.getConfigurationManager();
				System.String port = configurationManager.getProperty("port");
				if (port == null)
				{
					logger.error("The 'port' property has not been found. The default port 4444 will be used.");
					// A missing port falls back to 4444; a non-numeric value throws
					// NumberFormatException, which the IOException handler below does not catch.
					port = "4444";
				}
				// With a null local address the socket address becomes the wildcard address, so
				// the server listens on all interfaces.
				listenAddress = new java.net.InetSocketAddress(getLocalInetAddress(), java.lang.Integer.parseInt(port));
				communicationLayerServer = new CommunicationLayerServer(listenAddress, socketChannelPool, inQueue);
				serverThread = new Thread(communicationLayerServer);
				serverThread.setDaemon(true);
				serverThread.start();
				logger.debug("Server thread started.");
			}
			catch (IOException e)
			{
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.fatal("The CommunicationLayerServer can't be initialised.");
				}
				e.printStackTrace();
				// A server that cannot start ends the whole process with status 1.
				java.lang.System.exit(1);
			}
			
			this.logger.debug("Initialised");
		}
		
		public virtual void  shutdown()
		{
			// Stops the server, reception and transmission threads; calling this before init throws.
			communicationLayerServer.stopThread();
			receptionHandlerThread.interrupt();
			transmissionThreadPool.shutdownNow();
		}
		
		public virtual java.net.InetSocketAddress getListenAddress()
		{
			return listenAddress;
		}
		
		/// <summary> Sends a message asynchronously (or synchronously?). The propouse of the message is
		/// defined at the Message class.
		/// </summary>
		public virtual void  send(Message message)
		{
			try
			{
				// outQueue msgs will be sent by TransmissionHandler threads
				outQueue.put(message);
				java.lang.System.err.println("added message");
			}
			catch (java.lang.InterruptedException e)
			{
				e.printStackTrace();
			}
		}
		
		public virtual void  registerHandler(EndPoint handler)
		{
			// Handlers without an ID are logged and ignored; a second handler with the same ID
			// replaces the first.
			if (handler.getEndPointID() == null)
			{
				logger.error("Error registering handler: " + handler + ", the EndPointID is null.");
				return ;
			}
			handlerTable.put(handler.getEndPointID(), handler);
		}
		
		public virtual EndPoint getHandler(EndPointID endPointID)
		{
			// Returns null when no handler is registered for the ID.
			return (EndPoint) handlerTable.get(endPointID);
		}
	}
}
