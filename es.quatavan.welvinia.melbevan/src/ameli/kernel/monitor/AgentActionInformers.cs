/*
 * Records agent actions and failures for an institution monitor. Each of the five sealed informers
 * copies its call arguments into fields when it is constructed. Its inform() later replays them
 * unchanged on the eInstitutionMonitor of the layer it was built with, so a monitor receives
 * values captured at event time rather than when inform() runs. Each informer also has
 * getDebugMessage(), which renders the same arguments as a call-shaped string for logging. No
 * informer checks or changes its arguments.
 */
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
    /// <summary>
    /// Holds a moveToScenes event until the layer asks it to report it.
    /// </summary>
    internal sealed class MoveToScenesInformer : MonitorLayer.EventInformer
    {
        /// <summary>
        /// Every argument is stored as given, with no copy or null check, so later changes to the
        /// ways array show up in both inform() and the debug text.
        /// </summary>
        internal MoveToScenesInformer(MonitorLayer layer, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways, string name, long time)
            : 
            base(layer, null)
        {
            // The layer is kept here as well as passed to the base constructor, because inform()
            // reaches the monitor through this field's eInstitutionMonitor.
            this.layer = layer;
            this.conversation = conversation;
            this.ways = ways;
            this.name = name;
            this.time = time;
        }

       
        /// <summary>
        /// Passes the stored fields in the order they were captured, so the monitor sees the
        /// conversation, ways, name and time given to the constructor.
        /// </summary>
        protected internal override void inform()
        {
            this.layer.eInstitutionMonitor.moveToScenes(this.conversation, this.ways, this.name, this.time);
        }

        
        protected internal override string getDebugMessage()
        {
            // A null ways array is written as the literal text null in the branch below rather
            // than being handed to Arrays.asList.
            if (this.ways == null)
            {
                return new StringBuilder().append("moveToScenes(").append(this.conversation).append(",null,").append(this.name).append(",").append(this.time).append(")").toString();
            }
            // Arrays.asList gives the elements' own text instead of the array's identity string,
            // so conversation c, ways {w1, w2}, name a and time 5 produce moveToScenes(c,[w1,
            // w2],a,5).
            return new StringBuilder().append("moveToScenes(").append(this.conversation).append(",").append(java.util.Arrays.asList(this.ways)).append(",").append(this.name).append(",").append(this.time).append(")").toString();
        }

        /// <summary>
        /// Along with the other fields here, this is internal and writable, so code elsewhere in
        /// the assembly can change it before inform() runs.
        /// </summary>
        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation;

        internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;

        internal string name;

        internal long time;

        internal MonitorLayer layer;
    }
    
    /// <summary>
    /// Carries the same data as MoveToScenesInformer plus the Reason, which is passed on to
    /// moveToScenesFailed.
    /// </summary>
    internal sealed class MoveToScenesFailedInformer : MonitorLayer.EventInformer
    {
        internal MoveToScenesFailedInformer(MonitorLayer layer, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways, string name, es.quatavan.welvinia.melbevan.ameli.content.Reason reason, long time)
            : 
            base(layer, null)
        {
            // Like the other informers, this keeps its own reference to the layer because inform()
            // goes through this field.
            this.layer = layer;
            this.conversation = conversation;
            this.ways = ways;
            this.name = name;
            this.reason = reason;
            this.time = time;
        }

       
        protected internal override void inform()
        {
            // The reason is passed fourth, between name and time, in the same order as the
            // constructor parameters.
            this.layer.eInstitutionMonitor.moveToScenesFailed(this.conversation, this.ways, this.name, this.reason, this.time);
        }

        
        protected internal override string getDebugMessage()
        {
            // A null ways array is written as null here, and the reason is still printed after the
            // name.
            if (this.ways == null)
            {
                return new StringBuilder().append("moveToScenesFailed(").append(this.conversation).append(",null,").append(this.name).append(",").append(this.reason).append(",").append(this.time).append(")").toString();
            }
            return new StringBuilder().append("moveToScenesFailed(").append(this.conversation).append(",").append(java.util.Arrays.asList(this.ways)).append(",").append(this.name).append(",").append(this.reason).append(",").append(this.time).append(")").toString();
        }

        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation;

        internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;

        internal string name;
        internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
        internal long time;
        internal MonitorLayer layer;
    }
    
    /// <summary>
    /// Uses the same fields as MoveToScenesInformer but reports to synchronizedMoveToScenes
    /// instead.
    /// </summary>
    internal sealed class SynchronizedMoveToScenesInformer : MonitorLayer.EventInformer
    {
        internal SynchronizedMoveToScenesInformer(MonitorLayer layer, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways, string name, long time)
            : 
            base(layer, null)
        {
            this.layer = layer;
            this.conversation = conversation;
            this.ways = ways;
            this.name = name;
            this.time = time;
        }

       
        protected internal override void inform()
        {
            this.layer.eInstitutionMonitor.synchronizedMoveToScenes(this.conversation, this.ways, this.name, this.time);
        }

        
        protected internal override string getDebugMessage()
        {
            // The null handling matches the other scene informers, so the debug lines keep the
            // same shape apart from the method name.
            if (this.ways == null)
            {
                return new StringBuilder().append("synchronizedMoveToScenes(").append(this.conversation).append(",null,").append(this.name).append(",").append(this.time).append(")").toString();
            }
            return new StringBuilder().append("synchronizedMoveToScenes(").append(this.conversation).append(",").append(java.util.Arrays.asList(this.ways)).append(",").append(this.name).append(",").append(this.time).append(")").toString();
        }

        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation;
        internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;
        internal string name;
        internal long time;
        internal MonitorLayer layer;
    }
    
    /// <summary>
    /// Carries a second conversation attribute as the target instead of a ways array, so no array
    /// formatting is needed.
    /// </summary>
    internal sealed class MoveToTransitionFailedInformer : MonitorLayer.EventInformer
    {
        internal MoveToTransitionFailedInformer(MonitorLayer layer, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target, string name, es.quatavan.welvinia.melbevan.ameli.content.Reason reason, long time)
            : 
            base(layer, null)
        {
            this.layer = layer;
            this.conversation = conversation;
            this.target = target;
            this.name = name;
            this.reason = reason;
            this.time = time;
        }

       
        protected internal override void inform()
        {
            // The source conversation comes before the target, in the same order as the
            // constructor parameters.
            this.layer.eInstitutionMonitor.moveToTransitionFailed(this.conversation, this.target, this.name, this.reason, this.time);
        }

       
        protected internal override string getDebugMessage()
        {
            // There is no null branch because StringBuilder.append writes null for a null
            // conversation, target or reason.
            return new StringBuilder().append("moveToTransitionFailed(").append(this.conversation).append(",").append(this.target).append(",").append(this.name).append(",").append(this.reason).append(",").append(this.time).append(")").toString();
        }

        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation;
        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target;
        internal string name;
        internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
        internal long time;
        internal MonitorLayer layer;
    }

    /// <summary>
    /// Reports a failed scene message, keeping the SceneMessage and the Reason for
    /// sayMessageFailed.
    /// </summary>
    internal sealed class SayMessageFailedInformer : MonitorLayer.EventInformer
    {
        internal SayMessageFailedInformer(MonitorLayer layer, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, string name, es.quatavan.welvinia.melbevan.ameli.content.Reason reason, long time)
            : 
            base(layer, null)
        {
            this.layer = layer;
            this.conversation = conversation;
            this.message = message;
            this.name = name;
            this.reason = reason;
            this.time = time;
        }

        
        protected internal override void inform()
        {
            // The message object is passed as it was captured, so the monitor receives the same
            // instance that was given to the constructor.
            this.layer.eInstitutionMonitor.sayMessageFailed(this.conversation, this.message, this.name, this.reason, this.time);
        }

        
        protected internal override string getDebugMessage()
        {
            // The message goes through append, so its own string form sits between the
            // conversation and the name in the debug text.
            return new StringBuilder().append("sayMessageFailed(").append(this.conversation).append(",").append(this.message).append(",").append(this.name).append(",").append(this.reason).append(",").append(this.time).append(")").toString();
        }

        internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation;

        internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message;

        internal string name;

        internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;

        internal long time;

        internal MonitorLayer layer;
    }
}
