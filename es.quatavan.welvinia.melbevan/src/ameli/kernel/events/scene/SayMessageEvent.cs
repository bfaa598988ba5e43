/*
 * Scene action that carries a SceneMessage and, through ConversationEvent, the conversation
 * instance in which the message is said.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface SayMessageEvent.</p>
    /// </summary>
    public interface SayMessageEvent : SceneEvent, SceneActionEvent, ConversationEvent
    {
        SceneMessage getMessage();

        void setMessage(SceneMessage sm);
    }
}
