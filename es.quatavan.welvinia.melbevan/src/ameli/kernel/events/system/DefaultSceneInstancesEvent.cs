/*
 * Records which scenes exist within a performative structure instance at a given time. Every
 * constructor goes through setScenes and setPerformativeStructureInstance, and the time stamp
 * defaults to the current clock. Equality treats the scene array as a set, so order and repeats
 * are ignored, and hashCode also hashes the scenes as a set.
 */
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default institution scene instances event. 
/// <br/>
/// <br/>
/// Reification of the following fact:
/// 
/// <br/>
/// <pre>
/// EIDAmeli(Scenes, performativeStructureInstance, t) :- EIDAmeli(EInstitution(scenes),t)
/// </pre>
/// </summary>

public class DefaultSceneInstancesEvent : DefaultEInstitutionEvent, SceneInstancesEvent
{
		protected internal string[] scenes;
		protected internal ConversationAttribute psInstance;


		public DefaultSceneInstancesEvent(string[] scenes, ConversationAttribute instance) : this(java.lang.System.currentTimeMillis(), scenes, instance)
		{
		}

		/// <summary>
		/// Both fields are set through virtual setters, so an override in a subclass runs while
		/// this constructor executes.
		/// </summary>
		public DefaultSceneInstancesEvent(long timeStamp, string[] scenes, ConversationAttribute instance) : base(timeStamp)
		{
			setScenes(scenes);
			setPerformativeStructureInstance(instance);
		}
		
        public virtual void setScenes(string[] scenes)
        {
            this.scenes = scenes;
        }

		public virtual void setPerformativeStructureInstance(ConversationAttribute instance)
		{
			psInstance = instance;
		}

		/// <summary>
		/// True when every scene of each event also occurs in the other. Order and duplicates are
		/// ignored, and a null array matches a null or empty one. Example: {a, a} against {a} gives
		/// true.
		/// </summary>
		private bool equalsScenes(SceneInstancesEvent @event)
		{
			string[] eventScenes = @event.getScenes();
			if (scenes == null)
			{
				return eventScenes == null || eventScenes.Length == 0;
			}
			else if (eventScenes == null)
			{
				return scenes.Length == 0;
			}
			// Removing the other event's scenes from a copy shows that every scene here also
			// occurs there. The containsAll check then shows the reverse.
			java.util.List scenesList = new java.util.ArrayList(java.util.Arrays.asList(scenes));
			scenesList.removeAll(java.util.Arrays.asList(eventScenes));
			return scenesList.isEmpty() && new java.util.HashSet(java.util.Arrays.asList(scenes)).containsAll(java.util.Arrays.asList(eventScenes));
		}

		/// <summary>
		/// A null instance matches only a null one; otherwise the stored instance's own equals
		/// decides.
		/// </summary>
		private bool equalsPSInstance(SceneInstancesEvent @event)
		{
			if (psInstance == null)
			{
				return @event.getPerformativeStructureInstance() == null;
			}
			return psInstance.equals(@event.getPerformativeStructureInstance());
		}

		/// <summary>
		/// Chains to the two-argument constructor, so even this empty event takes the current time
		/// as its stamp.
		/// </summary>
		public DefaultSceneInstancesEvent() : this(null, null)
		{
		}

		public virtual string[] getScenes()
		{
			return scenes;
		}

		public virtual ConversationAttribute getPerformativeStructureInstance()
		{
			return psInstance;
		}

		/// <summary>
		/// Checks the type first, then the inherited fields, and only then the scenes and the
		/// instance.
		/// </summary>
		public override bool equals(object @object)
		{
			if (!(@object is SceneInstancesEvent))
			{
				return false;
			}
			if (!base.equals(@object))
			{
				return false;
			}
			SceneInstancesEvent @event = (SceneInstancesEvent) @object;
			return equalsScenes(@event) && equalsPSInstance(@event);
		}

		/// <summary>
		/// Each field step multiplies by 31 before adding, and a null field adds nothing. Example:
		/// base 5 with null scenes and a null instance gives 5*31*31 = 4805.
		/// </summary>
		public override int hashCode()
		{
			int result = base.hashCode();
			result *= 31;
			if (scenes != null)
			{
				result += new java.util.HashSet(java.util.Arrays.asList(scenes)).GetHashCode();
			}
			result *= 31;
			if (psInstance != null)
			{
				result += psInstance.GetHashCode();
			}
			return result;
		}

		public override string toString()
		{
			string scenesString = null;
			if (scenes != null)
			{
				scenesString = java.util.Arrays.asList(scenes).ToString();
			}
			return (new java.lang.StringBuilder()).append("SceneInstancesEvent(scenes:").append(scenesString).append(", performativeStructureInstance: ").append(psInstance).append(", timeStamp: ").append(timeStamp).append(")").toString();
		}
}
}
