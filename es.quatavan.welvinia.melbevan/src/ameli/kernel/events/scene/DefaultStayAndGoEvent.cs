/*
 * Models a stay-and-go request as an exit-scene event whose conversation, agent and time stamp are
 * all held in the base class. The class adds no state of its own and only narrows the type, so
 * hashCode is inherited unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
	using java.lang;

	public class DefaultStayAndGoEvent : DefaultExitSceneEvent, StayAndGoEvent, ExitSceneEvent, AgentEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, SceneActionEvent, ActionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, ConversationEvent, SceneEvent
	{
		public DefaultStayAndGoEvent(ConversationAttribute conversation, AgentAttribute agent)
			: base(conversation, agent)
		{
		}

		public DefaultStayAndGoEvent()
		{
		}

		public DefaultStayAndGoEvent(long timeStamp, ConversationAttribute conversation, AgentAttribute agent)
			: base(timeStamp, conversation, agent)
		{
		}

		public override bool equals(object @object)
		{
			// Only the required type is added here. An object that passes must still satisfy every
			// check the base equals makes.
			return @object is StayAndGoEvent && base.equals(@object);
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = stringBuilder.append("StayAndGoEvent(conversation:").append(this.conversation).append(", agent: ").append(this.agent).append(", timeStamp: ").append(this.timeStamp)
				.append(")");
			return stringBuilder2.toString();
		}
	}
}
