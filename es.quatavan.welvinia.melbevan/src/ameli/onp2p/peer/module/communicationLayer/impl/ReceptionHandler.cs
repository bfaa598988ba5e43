/*
 * Takes DataChunks from the queue on its own thread and rebuilds messages for each connection.
 * Each chunk's bytes go to the DataChunkJoiner for that chunk's SocketChannel, which is created on
 * first use. Every message the joiner then yields is handed to the EndPoint that
 * communicationLayer returns for the message's receiver. Once the joiner no longer waits for more
 * data, its entry is dropped, so the next chunk from that channel starts a new joiner.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.lang.Runnable"})]
    public class ReceptionHandler : global::java.lang.Object
       , global::java.lang.Runnable
    {
        private CommunicationLayerImpl communicationLayer;
        private global::java.util.concurrent.BlockingQueue inQueue;
        // Holds one joiner per SocketChannel, so a message split across several chunks from one
        // connection is put back together.
        private global::java.util.Hashtable dataChunkJoinerTable;
        private global::org.apache.log4j.Logger logger;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReceptionHandler(CommunicationLayerImpl communicationLayer, global::java.util.concurrent.BlockingQueue inQueue) : base() {
            this.communicationLayer=communicationLayer;
            this.inQueue=inQueue;
            dataChunkJoinerTable=new global::java.util.Hashtable();
            logger=global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataChunkJoiner getDataChunkJoiner(global::java.nio.channels.SocketChannel socketChannel) {
            DataChunkJoiner dataChunkJoiner = (DataChunkJoiner)dataChunkJoinerTable.get(socketChannel);
            if (dataChunkJoiner == null) {
                dataChunkJoiner=new DataChunkJoiner();
                dataChunkJoinerTable.put(socketChannel, dataChunkJoiner);
            }
            return dataChunkJoiner;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void removeDataChunkJoiner(global::java.nio.channels.SocketChannel socketChannel) {
            dataChunkJoinerTable.remove(socketChannel);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void run() {
            while (true) {
                try {
                    DataChunk dataChunk = (DataChunk)inQueue.take();
                    DataChunkJoiner dataChunkJoiner = getDataChunkJoiner(dataChunk.getSocketChannel());
                    dataChunkJoiner.processData(dataChunk.getData());
                    Message message;
                    // Drains every message the joiner can yield now; one chunk may produce none,
                    // one or several.
                    while (true) {
                        message = dataChunkJoiner.pollMessage();
                        if (message == null) {
                            break;
                        }
                        // The handler is looked up per message by its receiver, so messages from
                        // one chunk can go to different EndPoints.
                        EndPoint endPoint = this.communicationLayer.getHandler(message.getReceiver());
                        endPoint.handleMessage(message);
                    }
                    // A joiner is kept only while it waits for more data, so entries for completed
                    // data do not build up in the table.
                    if (!dataChunkJoiner.waitingForMoreData()) {
                        removeDataChunkJoiner(dataChunk.getSocketChannel());
                    }
                } catch (global::java.lang.InterruptedException) {
                    // An interrupt (the communication layer shutting down) ends the thread.
                    return;
                }
            }
        }
    }
}
