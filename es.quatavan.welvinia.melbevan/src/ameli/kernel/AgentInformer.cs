/*
 * Relays institution events to an agent manager: the constructor places the informer in the
 * manager's informers group, and each event it is informed of is passed to the manager's
 * informAgent. It also keeps a scene and a transition, which callers set and read, and which
 * appear in its string form.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using javax.swing.@event;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	public class AgentInformer : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventInformer
	{
		[Signature("Les/quatavan/welvinia/melbevan/ameli/kernel/AgentManager<*>;")]
		protected internal AgentManager manager;

		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;

		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition;

		/// <summary>
		/// The manager must not be null, because its informers group is read for the base call
		/// before any field is assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/melbevan/ameli/kernel/AgentManager<*>;Lorg/apache/log4j/Logger;)V")]
		[LineNumberTable(new byte[] { 40, 110, 103, 103, 103, 135 })]
		public AgentInformer(AgentManager manager, Logger logger)
			: base(manager.getInformersGroup())
		{
			this.manager = manager;
			this.logger = logger;
			this.scene = null;
			this.transition = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 66, 136, 206 })]
		protected internal override string buildInformerName()
		{
			// Falls back to the base name while manager is null, as it is until the constructor
			// body assigns it.
			if (manager != null)
			{
				return manager.toString();
			}
			return base.buildInformerName();
		}

		public virtual void setScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			this.scene = scene;
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
		{
			return scene;
		}

		public virtual void setTransition(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition)
		{
			this.transition = transition;
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransition()
		{
			return transition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(170)]
		public override string toString()
		{
			// With nothing set, the result ends ", scene:null, transition:null).", since appending
			// a null object writes "null".
			return new global::java.lang.StringBuilder().append("AgentInformer(thread:").append(base.toString()).append(", scene:")
				.append(scene)
				.append(", transition:")
				.append(transition)
				.append(").")
				.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 70, 140 })]
		protected internal override void informed(EInstitutionEvent @event)
		{
			manager.informAgent(@event);
		}
	}
}
