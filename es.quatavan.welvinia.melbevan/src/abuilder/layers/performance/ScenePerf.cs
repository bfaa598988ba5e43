/*
 * Represents an agent's part in one scene. It keeps the scene, its SceneData and a
 * SceneController, and offers protected actions that forward to that controller. The callback
 * methods do nothing here and are virtual, so a subclass overrides the ones it needs. Every action
 * returns false without effect until setController has supplied a controller. Once a controller is
 * set, an action returns true when the request has been forwarded, which does not mean it
 * succeeded.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;
	using ikvm.lang;

	public class ScenePerf : Performance
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;

		protected internal SceneData status;

		/// <summary>
		/// Kept alongside the base class's controller with the narrower SceneController type; the
		/// scene actions use only this field.
		/// </summary>
		private SceneController controller;

		public void setScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			this.scene = scene;
		}

		public void setStatus(SceneData status)
		{
			this.status = status;
		}

		/// <summary>
		/// Sets both the base reference and this typed field, so the two always point to the same
		/// object.
		/// </summary>
		[LineNumberTable(new byte[] { 97, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setController(SceneController controller)
		{
			base.setController(controller);
			this.controller = controller;
		}

		public SceneData getStatus()
		{
			return status;
		}

		public virtual void readyToSay()
		{
		}

		public virtual void exitFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		}

		public virtual void exited()
		{
		}

		public virtual void entered(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
		}

		public virtual void exited(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
		}

		public virtual void received(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg)
		{
		}

		public virtual void said(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg)
		{
		}

		public virtual void sayFailed(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		}

		public virtual void timeout()
		{
		}

		public virtual void stayAndGoFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		}

		public virtual void stayedAndGone()
		{
		}

		public virtual void currentPossibleMessages(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
		}

		public virtual void exitedByTimeout()
		{
		}

		public es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
		{
			return scene;
		}

		/// <summary>
		/// True means the message was passed to the controller, not that the institution accepted
		/// it.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 117, 104, 109, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool say(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg)
		{
			if (controller != null)
			{
				controller.say(msg, this);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The sender is the agent stored in status, so status must be set first or this call
		/// throws.
		/// </summary>
		[LineNumberTable(258)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool say(string particle, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver, object content)
		{
			return say(new es.quatavan.welvinia.melbevan.ameli.content.SceneMessage(particle, status.getAgent(), receiver, content));
		}

		/// <summary>
		/// Starts unlinked; scene, status and controller must all be set before the actions do
		/// anything.
		/// </summary>
		[LineNumberTable(new byte[] { 74, 168, 103, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScenePerf()
		{
			scene = null;
			status = null;
			controller = null;
		}

		[LineNumberTable(new byte[] { 160, 77, 104, 108, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool exit()
		{
			if (controller != null)
			{
				controller.exit(this);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Addresses the given role by using the name all for the receiver.
		/// </summary>
		[LineNumberTable(281)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool say(string particle, string receiverRole, object content)
		{
			return say(particle, new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute("all", receiverRole), content);
		}

		/// <summary>
		/// Same as the role form, with all used for both the receiver's name and role.
		/// </summary>
		[LineNumberTable(299)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool say(string particle, object content)
		{
			return say(particle, new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute("all", "all"), content);
		}

		[LineNumberTable(new byte[] { 160, 242, 104, 108, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool stayAndGo()
		{
			if (controller != null)
			{
				controller.stayAndGo(this);
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 161, 45, 104, 108, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool possibleMessages()
		{
			if (controller != null)
			{
				controller.possibleMessages(this);
				return true;
			}
			return false;
		}
	}
}
