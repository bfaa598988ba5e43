/*
 * Matches the answer to a scene-instances query for one performative structure instance. apply
 * accepts only a CurrentSceneInstancesEvent whose query is a SceneInstancesEvent, and then
 * compares the query's performative structure instance with the stored psInstance. A null stored
 * instance matches only queries that also carry a null instance, and a non-null one never matches
 * a null. equals and hashCode derive solely from psInstance, so filters built for equal instances
 * are interchangeable, and toString embeds it.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionEventFilter" })]
    public class CurrentSceneInstancesEventFilter : java.lang.Object, EInstitutionEventFilter
    {
        // The performative structure instance to match, fixed by the constructor; null is allowed,
        // and apply, equals and hashCode each handle it.
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute psInstance;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 44, 136, 135 })]
        public CurrentSceneInstancesEventFilter(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute psInstance)
        {
            this.psInstance = psInstance;
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getPSInstance()
        {
            return psInstance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 76, 131, 130, 136, 194, 140, 104, 175 })]
        public override bool equals(object @object)
        {
            if (@object == null)
            {
                return false;
            }
            if (!(@object is CurrentSceneInstancesEventFilter))
            {
                return false;
            }
            // The other side is read through its getter, so a subclass that overrides
            // getPSInstance supplies its own value to this comparison.
            es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute otherInstance = ((CurrentSceneInstancesEventFilter) @object).getPSInstance();
            if (psInstance != null)
            {
                return psInstance.equals(otherInstance);
            }
            // With no stored instance, the filters are equal only when the other one has none
            // either.
            return (otherInstance != null ? 0 : 1) != 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 104, 136, 175 })]
        public override int hashCode()
        {
            if (psInstance != null)
            {
                // Equal instances give equal hashes as long as ConversationAttribute keeps its own
                // equals and hashCode in step; a null instance maps to 1.
                return 31*psInstance.hashCode();
            }
            return 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(171)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append("CurrentSceneInstancesEventFilter(").append(psInstance).append(")").toString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 78, 139, 108, 136, 103, 135, 136, 136, 131, 194, 252, 69, 226, 69 })]
        public virtual bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            // The instance being answered for sits on the wrapped query, not on this event; any
            // other event type or query type yields false.
            if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CurrentSceneInstancesEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent query = ((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CurrentSceneInstancesEvent)@event).getQuery();
                if (query is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SceneInstancesEvent)
                {
                    es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SceneInstancesEvent sceneInstancesEvent = (es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SceneInstancesEvent)query;
                    es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance = sceneInstancesEvent.getPerformativeStructureInstance();
                    if (psInstance == null)
                    {
                        return (instance != null ? 0 : 1) != 0;
                    }
                    // A stored instance never matches a query that names no instance.
                    if (instance == null)
                    {
                        return false;
                    }
                    // Reference identity is tried first; otherwise ConversationAttribute.equals
                    // decides.
                    return (psInstance != instance && !psInstance.equals(instance) ? 0 : 1) != 0;
                }
                return false;
            }
            return false;
        }
    }
}
