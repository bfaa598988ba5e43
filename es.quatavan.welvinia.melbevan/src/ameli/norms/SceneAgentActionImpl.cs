/*
 * Extends an agent action with a scene and a state string, and adds both to the equality and
 * hashing the base action already does. Constructors store the values through the virtual setters.
 * equals checks identity first, then type and base equality, and only then the two null-tolerant
 * field helpers. hashCode scales the base hash and adds the hashes of whichever fields are set.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction" })]
	public class SceneAgentActionImpl : AgentActionImpl, SceneAgentAction
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;
		protected internal string state;

		public virtual void setScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			this.scene = scene;
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 114, 136, 173 })]
		protected internal virtual bool equalsScene(SceneAgentAction action)
		{
			// Two null scenes count as equal, and a null scene never equals one that is set.
			if (scene == null)
			{
				return (action.getScene() == null ? 1 : 0) != 0;
			}
			else
			{
				// Otherwise the stored scene's own equals decides, and it receives the other scene
				// even when that scene is null.
				return scene.equals(action.getScene());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 135, 136, 173 })]
		protected internal virtual bool equalsState(SceneAgentAction action)
		{
			if (state == null)
			{
				return action.getState() == null;
			}
			else
			{
				// Compares text content rather than references, so two separately built strings
				// with the same characters match.
				return java.lang.String.instancehelper_equals(state, action.getState());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 41, 136, 103, 135 })]
		protected internal SceneAgentActionImpl()
		{
			// The setters are virtual, so a subclass override of either one runs here, before the
			// subclass constructor body.
			setScene(null);
			setState(null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 61, 105, 103, 135 })]
		protected internal SceneAgentActionImpl(string agentName, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state) : base(agentName)
		{
			setScene(scene);
			setState(state);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 80, 105, 103, 135 })]
		protected internal SceneAgentActionImpl(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state) : base(agent)
		{
			setScene(scene);
			setState(state);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
		{
			return scene;
		}

		public virtual string getState()
		{
			return state;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 85, 132, 130, 177, 103, 247, 69 })]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			else
			{
				// Both the interface type and the base fields must match before scene and state
				// are compared, so an action of another kind with the same agent is unequal.
				if (@object is SceneAgentAction && base.equals(@object))
				{
					SceneAgentAction action = (SceneAgentAction)@object;
					if (equalsScene(action) && equalsState(action))
					{
						return true;
					}
				}
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 157, 135, 101, 136, 174, 136, 174 })]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Example: base hash 2, scene hash 5 and state hash 7 give 2*31 = 62, then 62+5+7 =
			// 74. A null field adds nothing, and the int arithmetic wraps on overflow.
			hash *= 31;
			if (scene != null)
			{
				hash += scene.hashCode();
			}
			if (state != null)
			{
				hash += java.lang.String.instancehelper_hashCode(state);
			}
			return hash;
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			// Routes .NET IComparable calls to the Java-style compareTo, so the ordering is
			// whatever that method defines.
			return this.compareTo(other);
		}
	}
}
