/*
 * Reassembles messages that arrive split across arbitrary byte chunks, where each message is
 * framed as a four-byte big-endian length followed by that many bytes of a Java-serialized object.
 * processData keeps a partial header or body in the instance fields from one call to the next, so
 * one joiner must be fed the chunks of one stream in arrival order. Each finished frame is
 * deserialized through a stream that refuses unexpected classes, and any Message result is queued
 * for pollMessage. waitingForMoreData reports whether a frame is half read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl
{
    public class DataChunkJoiner : global::java.lang.Object
    {
        /// <summary>
        /// Completed messages in arrival order: processData adds them at the tail and pollMessage
        /// takes them from the head.
        /// </summary>
        private global::java.util.LinkedList messageQueue;
        private byte[] messageLengthInBytes;
        private byte[] messageData;
        private int messageLength;
        /// <summary>
        /// Counts of header and body bytes copied so far for the current frame; a readHeaderBytes
        /// of 4 means the length is known and body bytes are being collected.
        /// </summary>
        private int readHeaderBytes;
        private int readMessageBytes;
        private global::org.apache.log4j.Logger logger;

        // Resolves only the classes a peer message is made of, so bytes from a peer that name any
        // other class are refused before an object of that class is built.
        private sealed class MessageInputStream : global::java.io.ObjectInputStream {
            public MessageInputStream(global::java.io.InputStream @in) : base(@in) {
            }

            protected override global::java.lang.Class resolveClass(global::java.io.ObjectStreamClass desc) {
                string name = desc.getName();
                // Classes under the application's own package and the three socket address classes
                // a message may hold are allowed; any other name throws.
                if (name.StartsWith("es.quatavan.welvinia.melbevan.ameli.onp2p.") || name.Equals("java.net.InetSocketAddress") || name.Equals("java.net.Inet4Address") || name.Equals("java.net.Inet6Address")) {
                    return base.resolveClass(desc);
                }
                throw new global::java.io.InvalidClassException(name, "not a class of a peer message");
            }
        }

        /// <summary>
        /// Reads the first four bytes as a big-endian int, so {0,0,1,2} gives 256 + 2 = 258; bytes
        /// past index 3 are ignored.
        /// </summary>
        public static int byteArrayToInt(byte[] b) {
            return ((b[0] << 24) + (b[1] << 16) + (b[2] << 8) + b[3]);
        }

        /// <summary>
        /// Returns null instead of throwing when the bytes hold something other than a Message or
        /// when a Java exception occurs, such as a refused class or a truncated stream; processData
        /// then drops the frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Message unserializeMessage(byte[] serializeMessage) {
            try {
                global::java.io.ByteArrayInputStream byteArrayInputStream = new global::java.io.ByteArrayInputStream(serializeMessage);
                global::java.io.ObjectInputStream objectInputStream = new MessageInputStream(byteArrayInputStream);
                object @object = objectInputStream.readObject();
                objectInputStream.close();
                byteArrayInputStream.close();
                if (@object is Message) {
                    return (Message) @object;
                }
                logger.error(new global::java.lang.StringBuilder().append("The unserializabled object it's not a Message object: ").append(global::java.lang.Object.instancehelper_getClass(@object).getName()).toString());
                global::java.lang.System.err.println(@object);
            } catch (global::System.Exception e_) {
                // Maps the .NET exception to its Java counterpart; one with no counterpart is
                // rethrown unchanged, so only Java exceptions are swallowed here.
                global::java.lang.Exception exception = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(e_, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (exception == null) {
                    throw;
                }
                global::java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            return null;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataChunkJoiner() : base() {
            messageQueue=new global::java.util.LinkedList();
            messageLengthInBytes=new byte[4];
            messageData=null;
            messageLength=0;
            readHeaderBytes=0;
            readMessageBytes=0;
            logger=global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void processData(byte[] data) {
            int offset = 0;
            // Each pass finishes at most the header and then at most the body, so one chunk may
            // hold several frames or only part of one.
            while (offset < data.Length) {
                int count;
                if (this.readHeaderBytes < 4) {
                    count = 4 - this.readHeaderBytes;
                    // Copies only what this chunk still has; the rest of the header arrives with a
                    // later call.
                    if (count > data.Length - offset) {
                        count = data.Length - offset;
                    }
                    global::java.lang.System.arraycopy(data, offset, this.messageLengthInBytes, this.readHeaderBytes, count);
                    this.readHeaderBytes += count;
                    offset += count;
                    if (this.readHeaderBytes == 4) {
                        this.messageLength=byteArrayToInt(this.messageLengthInBytes);
                        // For example, a six-byte chunk starting with header 0,0,0,10 gets a
                        // ten-byte buffer here, then copies its two remaining bytes into it and
                        // leaves readMessageBytes at 2 for the next call.
                        this.messageData=new byte[this.messageLength];
                        this.readMessageBytes=0;
                    }
                }
                // Runs in the same pass as a header that has just been completed, so a zero-length
                // body is finished at once even when the chunk is used up.
                if (this.readHeaderBytes >= 4) {
                    count = this.messageLength - this.readMessageBytes;
                    if (count > data.Length - offset) {
                        count = data.Length - offset;
                    }
                    global::java.lang.System.arraycopy(data, offset, this.messageData, this.readMessageBytes, count);
                    this.readMessageBytes += count;
                    offset += count;
                    if (this.readMessageBytes == this.messageLength) {
                        Message message = unserializeMessage(this.messageData);
                        if (message != null) {
                            this.messageQueue.add(message);
                        }
                        // Resetting the header count starts the next frame; messageData is
                        // replaced when that frame's length is read.
                        this.readHeaderBytes=0;
                    }
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Message pollMessage() {
            // Returns null when no message is queued.
            return (Message) this.messageQueue.poll();
        }

        /// <summary>
        /// True while a header or body is partly read; false between frames.
        /// </summary>
        public virtual bool waitingForMoreData() {
            if (this.readHeaderBytes == 0) {
                return false;
            }
            return true;
        }
    }
}
