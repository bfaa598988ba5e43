/*
 * Reports that a stay-and-go request succeeded, extending the exited-scene result with the scene
 * that was left. The base class holds the action, the scene properties list and the time stamp.
 * goneScene is added here and takes part in equality, hashing and text output.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
	using java.lang;
	using java.util;

	public class DefaultStayedAndGoneEvent : DefaultExitedSceneEvent, StayedAndGoneEvent, ExitedSceneEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, SceneEvent
	{
		/// <summary>
		/// May be null, either through the parameterless constructor or through setGoneScene;
		/// equals and hashCode both allow for this.
		/// </summary>
		protected internal ConversationAttribute goneScene;

		public DefaultStayedAndGoneEvent(StayAndGoEvent action, ConversationAttribute goneScene, List sceneProperties)
			: base(action, sceneProperties)
		{
			this.goneScene = goneScene;
		}

		public DefaultStayedAndGoneEvent()
		{
			this.goneScene = null;
		}

		public DefaultStayedAndGoneEvent(long timeStamp, StayAndGoEvent action, ConversationAttribute goneScene, List sceneProperties)
			: base(timeStamp, action, sceneProperties)
		{
			this.goneScene = goneScene;
		}

		public virtual ConversationAttribute getGoneScene()
		{
			return this.goneScene;
		}

		public virtual void setGoneScene(ConversationAttribute goneScene)
		{
			this.goneScene = goneScene;
		}

		public override bool equals(object @object)
		{
			if (!(@object is StayedAndGoneEvent) || !base.equals(@object))
			{
				return false;
			}
			ConversationAttribute conversationAttribute = this.goneScene;
			// This is a null-safe match on goneScene: two nulls match, otherwise this side must be
			// non-null and equal to the other's.
			return ((conversationAttribute == null && ((StayedAndGoneEvent)@object).getGoneScene() == null) || (this.goneScene != null && this.goneScene.equals(((StayedAndGoneEvent)@object).getGoneScene()))) ? true : false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Here the base hash is multiplied before goneScene is added. Base 3 and goneScene 4
			// give 3 * 31 + 4 = 97, and a null goneScene gives 93.
			hash *= 31;
			if (this.goneScene != null)
			{
				return (hash + this.goneScene.hashCode());
			}
			return hash;
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = stringBuilder.append("StayedAndGoneEvent(action:").append(this.action).append(", goneScene:").append(this.goneScene).append(", sceneProperties:")
				.append(this.sceneProperties)
				.append(", timeStamp:")
				.append(this.timeStamp)
				.append(")");
			return stringBuilder2.toString();
		}
	}
}
