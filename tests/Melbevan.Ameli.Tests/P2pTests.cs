/*
 * Checks the peer-to-peer layer in three cases. An EInstitutionPeerResource survives an XML round
 * trip with its instanciable elements. A Java-serialized message fed to DataChunkJoiner as a
 * length and then its bytes is rebuilt. A serialized object that is not a message gives no message
 * and is never deserialized.
 */
using es.quatavan.welvinia.melbevan.ameli.onp2p.id.impl;
using es.quatavan.welvinia.melbevan.ameli.onp2p.messages.impl;
using es.quatavan.welvinia.melbevan.ameli.onp2p.model;
using es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.communicationLayer.impl;
using es.quatavan.welvinia.melbevan.ameli.onp2p.xml;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    public class P2pTests
    {
        [Fact]
        public void InstitutionPeerResourceReadsBackItsInstanciableElements()
        {
            var resource = new EInstitutionPeerResource();
            resource.setResourcePath("uruk.jar");
            var scene = new EIInstanciableElement();
            scene.setElementType(EIInstanciableElement.SCENE_ELEMENT);
            scene.setId("auction");
            scene.setInstanciable(true);
            resource.addEIInstanciableElement(scene);

            // Reading into a fresh resource means every checked value came through the XML
            // element.
            var read = EInstitutionPeerResourceXML.readElementData(EInstitutionPeerResourceXML.toElement(resource), new EInstitutionPeerResource());

            Assert.Equal(1, read.getInstanciableElementList().size());
            var element = (EIInstanciableElement) read.getInstanciableElementList().get(0);
            Assert.Equal("auction", element.getId());
            Assert.Equal(EIInstanciableElement.SCENE_ELEMENT, element.getElementType());
            Assert.True(element.isInstanciable());
        }

        // What a peer's transmission handler sends for an object: its length, then its bytes.
        static DataChunkJoiner Joined(object sent)
        {
            var bytes = new java.io.ByteArrayOutputStream();
            new java.io.ObjectOutputStream(bytes).writeObject(sent);
            byte[] data = bytes.toByteArray();
            var joiner = new DataChunkJoiner();
            // Header and payload are fed as separate chunks, so the joiner has to combine them
            // across calls.
            joiner.processData(TransmissionHandler.intToByteArray(data.Length));
            joiner.processData(data);
            return joiner;
        }

        /// <summary>
        /// A plain serializable .NET class whose OnDeserialized hook counts every rebuilt instance
        /// in the static built, so a count of 0 proves no instance was deserialized.
        /// </summary>
        [System.Serializable]
        public class Note
        {
            public static int built;
            [System.Runtime.Serialization.OnDeserialized]
            void Built(System.Runtime.Serialization.StreamingContext context) => built++;
        }

        [Fact]
        public void MessageBetweenEndPointsIsSentAndJoinedBack()
        {
            var message = new MessageImpl();
            message.setSender(new EndPointIDImpl("17", new java.net.InetSocketAddress("127.0.0.1", 7001)));
            message.setReceiver(new EndPointIDImpl("18", new java.net.InetSocketAddress("127.0.0.1", 7002)));

            var read = Joined(message).pollMessage();
            Assert.True(((EndPointIDImpl) message.getSender()).equals(read.getSender()));
            Assert.True(((EndPointIDImpl) message.getReceiver()).equals(read.getReceiver()));
            // replyTo was never set, so it stays null after the trip.
            Assert.Null(read.getReplyTo());
        }

        [Fact]
        public void ObjectOtherThanAMessageIsNotBuiltFromPeerBytes()
        {
            // pollMessage must return null without building the Note, which would raise built.
            Assert.Null(Joined(new Note()).pollMessage());
            Assert.Equal(0, Note.built);
        }
    }
}
