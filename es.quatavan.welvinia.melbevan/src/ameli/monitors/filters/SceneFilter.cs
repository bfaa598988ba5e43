/*
 * Matches events to a single scene by overriding the two protected applyScene hooks that the base
 * type declares. One hook compares a conversation with the stored scene through equals. The other
 * matches a movement way first by scene name and then by the scene's identifier. The scene can be
 * set by a constructor, copied from a conversation event or replaced later, and equals and
 * hashCode fold it into the base result.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Matches events for one scene, either by the conversation itself or by the way an agent moved
    /// along.
    /// </summary>
    public class SceneFilter : DefaultSceneFilter
    {
        /// <summary>
        /// Null stands for no scene: it then matches only null conversations, and ways that are
        /// null or have no scene name.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;

        /// <summary>
        /// The three institution coordinates go to the base type, and the scene is stored for both
        /// applyScene hooks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 61, 107, 136 })]
        public SceneFilter(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : base(platform, federation, eInstitution)
        {
            this.scene = scene;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
        {
            return scene;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 39, 136, 135 })]
        public SceneFilter()
        {
            scene = null;
        }

        /// <summary>
        /// The event's conversation becomes the scene to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 74, 254, 71 })]
        public SceneFilter(ConversationEvent @event) : this(@event.getPlatform(), @event.getFederation(), @event.getEInstitution(), @event.getConversation())
        {
        }

		/// <summary>
		/// Changes applyScene results, equals and hashCode, so replacing the scene while the filter
		/// sits in a hash-based collection leaves it under its old hash.
		/// </summary>
		public virtual void setScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
        {
            this.scene = scene;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 122, 137, 103, 136, 212, 237, 69 })]
        public override bool equals(object @object)
        {
            if (base.equals(@object))
            {
                // The cast assumes base.equals has returned false for any object that is not a
                // SceneFilter.
                SceneFilter other = (SceneFilter)@object;
                if (scene != null)
                {
                    return scene.equals(other.getScene());
                }
                return (other.getScene() != null ? 0 : 1) != 0;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 82, 135, 101, 104, 174 })]
        public override int hashCode()
        {
            // Example: a base hash of 2 and a scene hash of 10 give 2 * 31 + 10 = 72.
            int result = base.hashCode();
            result *= 31;
            if (scene != null)
            {
                result += scene.hashCode();
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 107, 136, 200 })]
        protected internal override bool applyScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
        {
            // A null scene matches only a null conversation.
            if (scene == null)
            {
                return ((conversation != null ? 0 : 1) != 0);
            }
            // Only ConversationAttribute.equals decides the match here, while the way overload
            // compares the name and the identifier separately.
            return scene.equals(conversation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 137, 131, 141, 149, 141, 152, 130, 147, 194 })]
        protected internal override bool applyScene(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way)
        {
            // A null way matches only when no scene is set.
            if (way == null)
            {
                return ((scene != null ? 0 : 1) != 0);
            }
            // When there is no scene name to compare, only ways without a scene name match.
            if (scene == null || scene.getName() == null)
            {
                return (way.getSceneName() != null ? 0 : 1) != 0;
            }
            // Example: for a scene named "S", a way with scene name "S" passes this test, but it
            // is still rejected below if isConversationId does not accept the scene's identifier.
            if (!java.lang.String.instancehelper_equals(scene.getName(), way.getSceneName()))
            {
                return false;
            }
            // Sharing a name is not enough; the way must also refer to this exact scene instance
            // by its identifier.
            if (!way.isConversationId(scene.getIdentifier()))
            {
                return false;
            }
            return true;
        }
    }
}
