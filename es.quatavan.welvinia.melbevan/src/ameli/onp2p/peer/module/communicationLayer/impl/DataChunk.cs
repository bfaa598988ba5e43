/*
 * Pairs the bytes read in one readiness event with the channel they came from, with no setters.
 * CommunicationLayerServer creates these, and ReceptionHandler takes them from the shared queue
 * and uses the channel to group chunks by connection.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
    public class DataChunk : global::java.lang.Object
    {
        private global::java.nio.channels.SocketChannel socketChannel;
        private byte[] data;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataChunk(global::java.nio.channels.SocketChannel socketChannel, byte[] data) : base() {
            this.socketChannel=socketChannel;
            this.data=data;
        }

        public virtual global::java.nio.channels.SocketChannel getSocketChannel() {
            return socketChannel;
        }

        public virtual byte[] getData() {
            return data;
        }
    }
}
