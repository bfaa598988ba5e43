/*
 * Each kind of institution monitor event is wrapped in a small object derived from
 * MonitorLayer.EventInformer, so the event's arguments are held in fields and delivered only when
 * inform() is called. Each constructor passes the layer to the base constructor and also stores it
 * in its own field, together with the event arguments and a long time value. inform() hands the
 * stored fields to the method of the same event name on layer.eInstitutionMonitor, in the order
 * the constructor took them. getDebugMessage() writes the same call as text, as
 * name(arg,...,time), and does not touch the monitor.
 */
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
    /// <summary>
    /// Reports that a transition was created; it has no agent, so only the transition and the time
    /// reach the monitor.
    /// </summary>
    internal sealed class CreatedTransitionInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute transition;
        internal long time;
        /// <summary>
        /// Holds the same reference that went to the base constructor; inform() reaches
        /// eInstitutionMonitor through this field, so reassigning it changes where the event goes.
        /// </summary>
        internal MonitorLayer layer;

        internal CreatedTransitionInformer(MonitorLayer layer, ConversationAttribute transition, long time) : base(layer)
        {
            this.layer = layer;
            this.transition = transition;
            this.time = time;
        }

        /// <summary>
        /// The fields are read when this runs, not when the object is built, so any change made to
        /// transition or time in between is what the monitor receives.
        /// </summary>
        protected internal override void inform()
        {
            layer.eInstitutionMonitor.createdTransition(transition, time);
        }

        protected internal override string getDebugMessage()
        {
            // Arguments are comma-separated with no spaces, each in its own string form; for a
            // time of 42 the text ends in ",42)".
            return new java.lang.StringBuilder().append("createdTransition(").append(transition).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports a message said in a scene by an agent; it has the most arguments of any informer
    /// here except StayedAndGoneInformer.
    /// </summary>
    internal sealed class SaidMessageInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute scene;
        internal SceneMessage message;
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal SaidMessageInformer(MonitorLayer layer, ConversationAttribute scene, SceneMessage message, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.scene = scene;
            this.message = message;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            // The argument order scene, message, agent, time matches the constructor, so a
            // caller's order carries straight through to the monitor.
            layer.eInstitutionMonitor.saidMessage(scene, message, agent, time);
        }

        protected internal override string getDebugMessage()
        {
            // The debug text lists the arguments in the same order as inform() passes them; for
            // agent "a1" and time 7 it ends in ",a1,7)".
            return new java.lang.StringBuilder().append("saidMessage(").append(scene).append(",").append(message).append(",").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that one agent left one scene; the scene and agent are kept as separate fields and
    /// passed in that order.
    /// </summary>
    internal sealed class ExitedSceneInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute scene;
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal ExitedSceneInformer(MonitorLayer layer, ConversationAttribute scene, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.scene = scene;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Scene goes before agent, as in the constructor.
            layer.eInstitutionMonitor.exitedScene(scene, agent, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("exitedScene(").append(scene).append(",").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that an agent left a transition; it has the same shape as ExitedSceneInformer but
    /// goes to exitedTransition instead of exitedScene.
    /// </summary>
    internal sealed class ExitedTransitionInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute transition;
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal ExitedTransitionInformer(MonitorLayer layer, ConversationAttribute transition, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.transition = transition;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Transition goes before agent, as in the constructor.
            layer.eInstitutionMonitor.exitedTransition(transition, agent, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("exitedTrasnsition(").append(transition).append(",").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a transition was destroyed; like CreatedTransitionInformer it has no agent.
    /// </summary>
    internal sealed class DestroyedTransitionInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute transition;
        internal long time;
        internal MonitorLayer layer;

        internal DestroyedTransitionInformer(MonitorLayer layer, ConversationAttribute transition, long time) : base(layer)
        {
            this.layer = layer;
            this.transition = transition;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Only the transition and the time are forwarded.
            layer.eInstitutionMonitor.destroyedTransition(transition, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("destroyedTransition(").append(transition).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a scene was destroyed, with no agent involved.
    /// </summary>
    internal sealed class DestroyedSceneInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute scene;
        internal long time;
        internal MonitorLayer layer;

        internal DestroyedSceneInformer(MonitorLayer layer, ConversationAttribute scene, long time) : base(layer)
        {
            this.layer = layer;
            this.scene = scene;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Only the scene and the time are forwarded.
            layer.eInstitutionMonitor.destroyedScene(scene, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("destroyedScene(").append(scene).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that an agent left, with no scene or transition attached, so the agent name and time
    /// are the only data.
    /// </summary>
    internal sealed class ExitedInformer : MonitorLayer.EventInformer
    {
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal ExitedInformer(MonitorLayer layer, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            layer.eInstitutionMonitor.exited(agent, time);
        }

        protected internal override string getDebugMessage()
        {
            // With agent "a1" and time 42 this yields "exited(a1,42)".
            return new java.lang.StringBuilder().append("exited(").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that an agent entered; it has the same fields as ExitedInformer but goes to the
    /// entered method.
    /// </summary>
    internal sealed class EnteredInformer : MonitorLayer.EventInformer
    {
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal EnteredInformer(MonitorLayer layer, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            layer.eInstitutionMonitor.entered(agent, time);
        }

        protected internal override string getDebugMessage()
        {
            // With agent "a1" and time 42 this yields "entered(a1,42)".
            return new java.lang.StringBuilder().append("entered(").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a named timeout fired in a scene; the timeout is named by a plain string, not
    /// by a ConversationAttribute.
    /// </summary>
    internal sealed class TimeoutInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute scene;
        internal string timeoutName;
        internal long time;
        internal MonitorLayer layer;

        internal TimeoutInformer(MonitorLayer layer, ConversationAttribute scene, string timeoutName, long time) : base(layer)
        {
            this.layer = layer;
            this.scene = scene;
            this.timeoutName = timeoutName;
            this.time = time;
        }

        protected internal override void inform()
        {
            // The timeout name goes between the scene and the time, as in the constructor.
            layer.eInstitutionMonitor.timeout(scene, timeoutName, time);
        }

        protected internal override string getDebugMessage()
        {
            // timeoutName is appended as it stands, so the text for scene s, name "t1" and time 5
            // has the form "timeout(s,t1,5)".
            return new java.lang.StringBuilder().append("timeout(").append(scene).append(",").append(timeoutName).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that an agent moved from one conversation to another, with source and target held in
    /// separate fields.
    /// </summary>
    internal sealed class StayedAndGoneInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute source;
        internal ConversationAttribute target;
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal StayedAndGoneInformer(MonitorLayer layer, ConversationAttribute source, ConversationAttribute target, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.source = source;
            this.target = target;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Source goes before target here and in the constructor, so passing them in the other
            // order at construction reverses them at the monitor too.
            layer.eInstitutionMonitor.stayedAndGone(source, target, agent, time);
        }

        protected internal override string getDebugMessage()
        {
            // The text lists source, target, agent and time in the same order that inform() passes
            // them.
            return new java.lang.StringBuilder().append("stayedAndGone(").append(source).append(",").append(target).append(",").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a performative structure started; only the structure and the time are held.
    /// </summary>
    internal sealed class StartedPerformativeStructureInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute structure;
        internal long time;
        internal MonitorLayer layer;

        internal StartedPerformativeStructureInformer(MonitorLayer layer, ConversationAttribute structure, long time) : base(layer)
        {
            this.layer = layer;
            this.structure = structure;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Goes to startedPerformativeStructure.
            layer.eInstitutionMonitor.startedPerformativeStructure(structure, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("startedPerformativeStructure(").append(structure).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a scene was created and names an agent with it, unlike the transition-created
    /// and scene-destroyed events, which carry no agent.
    /// </summary>
    internal sealed class CreatedSceneInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute scene;
        internal string agent;
        internal long time;
        internal MonitorLayer layer;

        internal CreatedSceneInformer(MonitorLayer layer, ConversationAttribute scene, string agent, long time) : base(layer)
        {
            this.layer = layer;
            this.scene = scene;
            this.agent = agent;
            this.time = time;
        }

        protected internal override void inform()
        {
            // Scene goes before agent, as in the constructor.
            layer.eInstitutionMonitor.createdScene(scene, agent, time);
        }

        protected internal override string getDebugMessage()
        {
            return new java.lang.StringBuilder().append("createdScene(").append(scene).append(",").append(agent).append(",").append(time).append(")").toString();
        }
    }

    /// <summary>
    /// Reports that a performative structure finished; it has the same fields as
    /// StartedPerformativeStructureInformer but goes to finishedPerformativeStructure.
    /// </summary>
    internal sealed class FinishedPerformativeStructureInformer : MonitorLayer.EventInformer
    {
        internal ConversationAttribute structure;
        internal long time;
        internal MonitorLayer layer;

        internal FinishedPerformativeStructureInformer(MonitorLayer layer, ConversationAttribute structure, long time) : base(layer)
        {
            this.layer = layer;
            this.structure = structure;
            this.time = time;
        }

        protected internal override void inform()
        {
            layer.eInstitutionMonitor.finishedPerformativeStructure(structure, time);
        }

        protected internal override string getDebugMessage()
        {
            // The text has the same form as the start event, differing only in the
            // "finishedPerformativeStructure(" prefix.
            return new java.lang.StringBuilder().append("finishedPerformativeStructure(").append(structure).append(",").append(time).append(")").toString();
        }
    }
}
