/*
 * Runs as a sender thread that takes Message objects from a blocking queue, serializes each with
 * Java object serialization and writes it to the receiver's socket address. Control goes from run
 * to sendMessage to sendData. sendData asks the shared SocketChannelPool for a free channel to
 * that address, or has it create one, then hands the channel back to the pool after writing. Each
 * message goes out as a four-byte big-endian length followed by the serialized bytes. IO errors
 * are logged or printed and the loop moves on to the next message.
 */
using System;
using System.Linq;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
	using Logger = org.apache.log4j.Logger;
	using BlockingQueue = java.util.concurrent.BlockingQueue;
	public class TransmissionHandler : java.lang.Runnable
	{

		private SocketChannelPool socketChannelPool;

		private BlockingQueue outQueue;
		private Logger logger;

		public TransmissionHandler(SocketChannelPool socketChannelPool, BlockingQueue outQueue)
		{
			this.socketChannelPool = socketChannelPool;
			this.outQueue = outQueue;
			this.logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this).getName());
		}

		private void sendMessage(Message message)
		{

			try
			{
				// encode message
				java.io.ByteArrayOutputStream b = new java.io.ByteArrayOutputStream();
				java.io.ObjectOutputStream o = new java.io.ObjectOutputStream(b);
				o.writeObject(message);

				java.net.InetSocketAddress socketAddress = message.getReceiver().getInetSocketAddress();

				// The whole serialized object is passed as one array, so its length is known for
				// the prefix written in sendData.
				sendData(socketAddress, b.toByteArray());

				// close
				o.close();
				b.close();

			}
			catch (java.io.IOException e)
			{
				logger.error("There was an error while serializing a Message object: " + message);
				e.printStackTrace();
			}

		}

		private void sendData(java.net.SocketAddress socketAddress, byte[] data)
		{
			// try to get a free socket channel from SocketChannelManager
			// if not exists, create a new one and register it
			java.nio.channels.SocketChannel channel = socketChannelPool.getFreeSocketChannel(socketAddress);

			// if there is no free socket
			if (channel == null)
			{
				// createSocketChannel can also yield null; then nothing is written and nothing is
				// logged.
				channel = socketChannelPool.createSocketChannel(socketAddress);
			}
			// if the socket was created (maybe there is already a new connection for this peer)
			if (channel != null)
			{
				try
				{
					// Completes a pending connect on a newly created channel; on a channel that is
					// already connected it returns at once.
					channel.finishConnect();

					// The length prefix frames each message, since one pooled channel can carry
					// several messages in a row.
					byte[] length = intToByteArray(data.Length);

					java.nio.ByteBuffer buf = java.nio.ByteBuffer.wrap(length);
					channel.write(buf);

					buf = java.nio.ByteBuffer.wrap(data);
					channel.write(buf);

					// The channel goes back to the pool only after both writes succeed; after an
					// IOException it is not stored.
					socketChannelPool.storeSocketChannel(channel);
				}
				catch (java.io.IOException e)
				{
					e.printStackTrace();
				}
			}
		}

		public static byte[] intToByteArray(int value)
		{
			// Big-endian split, high byte first: 300 (0x12C) becomes {0, 0, 1, 44}.
			return new byte[]{(byte)((uint)value >> 24), (byte)((uint)value >> 16), (byte)((uint)value >> 8), (byte)value};
		}

		public virtual void run()
		{
			logger.debug("Thread started.");

			while (true)
			{
				try
				{
					// wait for a message in the queue
					Message message = (Message) outQueue.take();

					logger.debug("Message to be sent:" + ikvm.runtime.Util.getClassFromObject(message).getName());

					sendMessage(message);
				}
				catch (java.lang.InterruptedException)
				{
					// An interrupt (the pool shutting down) ends the thread.
					return;
				}
			}
		}


		/// <summary>
		/// Writes a single fixed one-character string instead of the serialized message, and
		/// returns the channel to the pool even after a write error.
		/// </summary>
		private void sendMessageOld(Message message)
		{
			java.net.InetSocketAddress socketAddress = message.getReceiver().getInetSocketAddress();

			java.nio.channels.SocketChannel channel = socketChannelPool.getFreeSocketChannel(socketAddress);

			if (channel == null)
			{
				channel = socketChannelPool.createSocketChannel(socketAddress);
			}

			if (channel != null)
			{
				try
				{
					channel.finishConnect();

					string s = "D";

					java.nio.ByteBuffer buf = java.nio.ByteBuffer.wrap(java.lang.String.instancehelper_getBytes(s));
					channel.write(buf);

				}
				catch (java.io.IOException e)
				{
					e.printStackTrace();
				}

				socketChannelPool.storeSocketChannel(channel);
			}
		}
	}
}
