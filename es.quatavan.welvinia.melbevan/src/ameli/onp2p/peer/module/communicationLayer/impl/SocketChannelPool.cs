/*
 * Keeps open connections grouped by remote address so they can be reused, and opens new
 * connections. storeSocketChannel appends a channel to its address's list and creates the list on
 * first use. getFreeSocketChannel removes and returns the oldest channel in that list, and
 * createSocketChannel opens a new non-blocking connection. A channel taken by getFreeSocketChannel
 * is no longer in the pool, so it can be handed out again only after it is stored again.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
    public class SocketChannelPool : global::java.lang.Object
    {
        private global::java.util.Map socketChannelMap;
        private global::org.apache.log4j.Logger logger;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SocketChannelPool() : base() {
            // A concurrent map lets lookups from other threads run while the server thread stores
            // channels.
            socketChannelMap = new global::java.util.concurrent.ConcurrentHashMap();
            logger = global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void storeSocketChannel(global::java.nio.channels.SocketChannel socketChannel) {
            // Channels are grouped by the peer's address, that is, its IP and port as seen from
            // this socket.
            global::java.net.SocketAddress socketAddress = socketChannel.socket().getRemoteSocketAddress();
            global::java.util.List list = (global::java.util.List)socketChannelMap.get(socketAddress);
            // The first connection from an address creates the list, and later ones are appended,
            // so the list is in order of arrival.
            if (list == null) {
                list=new global::java.util.ArrayList();
                socketChannelMap.put(socketAddress, list);
            }
            list.add(socketChannel);
            logger.debug(new global::java.lang.StringBuilder().append("Connection to: ").append(global::java.lang.Object.instancehelper_toString(socketAddress)).append(" stored.").toString());
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual global::java.nio.channels.SocketChannel getFreeSocketChannel(global::java.net.SocketAddress socketAddress) {
            global::java.nio.channels.SocketChannel socketChannel = null;
            global::java.util.List list = (global::java.util.List)socketChannelMap.get(socketAddress);
            // Returns null when the address has no list or its list is empty, so callers must
            // handle null.
            if (list != null && list.size() > 0) {
                lock ((object)list) {
                    // Takes index 0, the channel stored earliest for this address, and removes it
                    // from the pool.
                    socketChannel = (global::java.nio.channels.SocketChannel)list.remove(0);
                    logger.debug(new global::java.lang.StringBuilder().append("Reusing connection: ").append(socketChannel).toString());
                }
            }
            return socketChannel;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual global::java.nio.channels.SocketChannel createSocketChannel(global::java.net.SocketAddress socketAddress) {
            // Any IOException while opening or connecting is logged, and the method returns null.
            try {
                global::java.nio.channels.SocketChannel socketChannel = global::java.nio.channels.SocketChannel.open();
                socketChannel.configureBlocking(false);
                socketChannel.connect(socketAddress);
                logger.error(new global::java.lang.StringBuilder().append("Connection to: ").append(global::java.lang.Object.instancehelper_toString(socketAddress)).append(" stablished.").toString());
                return socketChannel;
            } catch (global::java.io.IOException) {
            }
            logger.error(new global::java.lang.StringBuilder().append("Connection to: ").append(global::java.lang.Object.instancehelper_toString(socketAddress)).append(" can not be stablished.").toString());
            return null;
        }
    }
}
