/*
 * Contract for blocking and releasing properties, either of a conversation instance or of a named
 * agent in a named room. The block calls take a TreeSet and return a java.util List, which is the
 * same type the matching unblock call accepts.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    public interface PropertiesService
    {
        List blockProperties(TreeSet tset, ConversationAttribute ca);

        void unblockProperties(List properties, ConversationAttribute ca);

        List blockAgentProperties(string roomName, string agentName, TreeSet tset);

        void unblockAgentProperties(string roomName, string agentName, List properties);
    }
}
