/*
 * Runs a non-blocking TCP server on one thread. The constructor opens a selector and binds the
 * listening socket, and run registers it for accepts and loops on the selector until stopThread
 * sets the stop flag. Each accepted connection is made non-blocking, registered for reads and
 * stored in the SocketChannelPool. On a read event, processData drains the available bytes into
 * one DataChunk tagged with its channel and puts it on the shared blocking queue for a consumer
 * such as ReceptionHandler. readBuffer and chunksOutputStream are reused for every read, since
 * processData is only called from run.
 */
using System;
using System.Text;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.lang.Runnable"})]
    public class CommunicationLayerServer : global::java.lang.Object
       , global::java.lang.Runnable
    {
        // Set by stopThread from another thread and read by the loop in run; volatile so the loop
        // sees the change.
        private volatile bool stopRequested;
        // Captured by run so stopThread can interrupt and join it; while run has not started it is
        // null, and stopThread only sets the flag.
        private global::java.lang.Thread runThread;
        private global::java.nio.channels.Selector selector;
        private global::java.nio.channels.ServerSocketChannel serverSocketChannel;
        private SocketChannelPool socketChannelPool;
        private global::org.apache.log4j.Logger logger;
        // One 8192-byte buffer shared by all channels, cleared before each read.
        private global::java.nio.ByteBuffer readBuffer;
        // Collects every read from one readiness event, and is reset at the start of each
        // processData call.
        private global::java.io.ByteArrayOutputStream chunksOutputStream;
        private global::java.util.concurrent.BlockingQueue inQueue;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        public CommunicationLayerServer(global::java.net.InetSocketAddress listenAddress, SocketChannelPool socketChannelPool, global::java.util.concurrent.BlockingQueue inQueue) : base() {
            stopRequested=false;
            global::System.Threading.Thread.MemoryBarrier();
            logger=global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
            // The selector must exist before run registers the server channel with it.
            selector=global::java.nio.channels.Selector.open();
            serverSocketChannel=global::java.nio.channels.ServerSocketChannel.open();
            // A channel has to be non-blocking before it can be registered with a selector.
            serverSocketChannel.configureBlocking(false);
            global::java.net.ServerSocket serverSocket=serverSocketChannel.socket();
            // Binding here makes a bind failure an IOException from the constructor rather than an
            // error inside run.
            serverSocket.bind(listenAddress);
            readBuffer=global::java.nio.ByteBuffer.allocate(8192);
            chunksOutputStream=new global::java.io.ByteArrayOutputStream();
            logger.debug(new global::java.lang.StringBuilder().append("Server socket binded to: ").append(listenAddress).toString());
            this.socketChannelPool=socketChannelPool;
            this.inQueue=inQueue;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void stopThread() {
            // The flag is set before the interrupt, so when the interrupt makes a blocked select
            // return, the loop finds the flag and exits.
            stopRequested=true;
            global::System.Threading.Thread.MemoryBarrier();
            if (runThread != null) {
                runThread.interrupt();
                try {
                    // Waits at most 5000 ms for run to close the listening socket and return; if
                    // it is still running after that, stopThread returns anyway.
                    runThread.join(5000L);
                    logger.debug("Thread stoped");
                } catch (global::java.lang.InterruptedException) {
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        private void processData(global::java.nio.channels.SocketChannel socketChannel) {
            // Drops the previous call's bytes so the chunk holds only this channel's data.
            chunksOutputStream.reset();
            int len;
            // Reads until the channel has nothing more for now (0) or has reached end of stream
            // (-1); for example, reads of 8192, 3000 and then 0 bytes give one 11192-byte chunk.
            while (true) {
                readBuffer.clear();
                len = socketChannel.read(readBuffer);
                global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("num bytes: ").append(len).toString());
                // The peer closed its side, so the channel is closed; if nothing was read in this
                // call there is nothing to deliver, otherwise the bytes read before the close are
                // still queued.
                if (len < 0) {
                    socketChannel.close();
                    if (chunksOutputStream.size() == 0) {
                        return;
                    }
                }
                if (len <= 0) {
                    break;
                }
                chunksOutputStream.write(readBuffer.array(), 0, len);
            }
            DataChunk dataChunk = new DataChunk(socketChannel, chunksOutputStream.toByteArray());
            try {
                // Blocks while a bounded queue is full, which holds up the selector loop until a
                // consumer takes a chunk.
                inQueue.put(dataChunk);
            } catch (global::java.lang.InterruptedException) {
                // Restores the interrupt status the failed put cleared; the chunk is dropped, but
                // the interrupt is not lost.
                global::java.lang.Thread.currentThread().interrupt();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void run() {
            runThread = global::java.lang.Thread.currentThread();
            logger.debug("Server thread started.");
            try {
                // 16 is SelectionKey.OP_ACCEPT; if the server channel is already closed, run
                // returns without serving.
                serverSocketChannel.register(selector, 16);
            } catch (global::java.nio.channels.ClosedChannelException closedChannelException) {
                global::java.lang.Throwable.instancehelper_printStackTrace(closedChannelException);
                return;
            }
            while (!stopRequested) {
                try {
                    // Returns when a channel is ready or the thread is interrupted, after which
                    // the stop flag is checked again.
                    selector.select();
                    global::java.util.Set set = selector.selectedKeys();
                    global::java.util.Iterator iterator = set.iterator();
                    while (iterator.hasNext()) {
                        global::java.nio.channels.SelectionKey selectionKey = (global::java.nio.channels.SelectionKey)iterator.next();
                        if ((selectionKey.readyOps() & 16) == 16) {
                            global::java.nio.channels.ServerSocketChannel acceptingChannel=(global::java.nio.channels.ServerSocketChannel)selectionKey.channel();
                            global::java.nio.channels.SocketChannel socketChannel=acceptingChannel.accept();
                            socketChannel.configureBlocking(false);
                            // 1 is SelectionKey.OP_READ, so this peer's data later shows up as
                            // read events on this same selector.
                            socketChannel.register(selector, 1);
                            global::java.lang.System.err.println("Connection accepted");
                            // Storing the channel lets getFreeSocketChannel hand it out later for
                            // the same remote address.
                            socketChannelPool.storeSocketChannel(socketChannel);
                        } else if ((selectionKey.readyOps() & 1) == 1) {
                            logger.debug("Message received");
                            global::java.nio.channels.SocketChannel socketChannel=(global::java.nio.channels.SocketChannel)selectionKey.channel();
                            try {
                                processData(socketChannel);
                            } catch (global::java.io.IOException iOException) {
                                global::java.lang.Throwable.instancehelper_printStackTrace(iOException);
                                // A read failure closes only this connection; the loop keeps
                                // serving the others.
                                socketChannel.close();
                            }
                        }
                        // Selected keys stay in the set until removed, so without this the same
                        // key would be reported again after the next select.
                        iterator.remove();
                    }
                } catch (global::java.io.IOException iOException) {
                    // Logged, and the loop goes on, so one failing select or accept does not end
                    // the server.
                    global::java.lang.Throwable.instancehelper_printStackTrace(iOException);
                }
            }
            // Reached once the stop flag is seen; closing the listening socket releases the bound
            // port.
            try {
                global::java.net.ServerSocket serverSocket=serverSocketChannel.socket();
                serverSocket.close();
            } catch (global::java.io.IOException iOException) {
                logger.error("There was an error while trying to close the ServerSocket.");
                global::java.lang.Throwable.instancehelper_printStackTrace(iOException);
            }
        }
    }
}
