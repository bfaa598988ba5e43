/*
 * Represents a scene timeout as a scene-state change event that also carries its conversation.
 * Source, target, agents and time stamp live in the base class. This class adds the conversation
 * and includes it in equality, hashing and text output. Equality accepts any SceneTimeoutEvent and
 * reads the other side's conversation through its getter.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
	using java.lang;
	using java.util;

	public class DefaultSceneTimeoutEvent : DefaultChangeSceneStateEvent, SceneTimeoutEvent, ChangeSceneStateEvent, SceneEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ConversationEvent
	{
		protected internal ConversationAttribute conversation;

		public DefaultSceneTimeoutEvent(ConversationAttribute conversation, string source, string target, string[] agents)
			: base(source, target, agents)
		{
			this.conversation = conversation;
		}

		public DefaultSceneTimeoutEvent()
		{
			// The parameterless form leaves the conversation null and relies on the base
			// parameterless constructor. setConversation can fill it in later.
			this.conversation = null;
		}

		public DefaultSceneTimeoutEvent(long timeStamp, ConversationAttribute conversation, string source, string target, string[] agents)
			: base(timeStamp, source, target, agents)
		{
			this.conversation = conversation;
		}

		public virtual ConversationAttribute getConversation()
		{
			return this.conversation;
		}

		public virtual void setConversation(ConversationAttribute conversation)
		{
			this.conversation = conversation;
		}

		public override bool equals(object @object)
		{
			if (!(@object is SceneTimeoutEvent) || !base.equals(@object))
			{
				return false;
			}
			// This is a null-safe match: two null conversations are equal, and a non-null one is
			// compared with equals, so a null here never matches a non-null there.
			return this.conversation == null && ((SceneTimeoutEvent)@object).getConversation() == null || (this.conversation != null && this.conversation.equals(((SceneTimeoutEvent)@object).getConversation()));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			if (this.conversation != null)
			{
				hash += this.conversation.hashCode();
			}
			// The conversation hash is added before the multiply. Base 2 and conversation 5 give
			// (2 + 5) * 31 = 217, and a null conversation gives 2 * 31 = 62.
			hash *= 31;
			return hash;
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.append("SceneTimeoutEvent(conversation").append(this.conversation).append(" ,source:").append(this.source).append(", target:")
				.append(this.target)
				.append(", agents:");
			StringBuilder stringBuilder2 = stringBuilder.append(this.agentsToString()).append(", timeStamp: ").append(this.timeStamp).append(")");
			return stringBuilder2.toString();
		}
	}
}
