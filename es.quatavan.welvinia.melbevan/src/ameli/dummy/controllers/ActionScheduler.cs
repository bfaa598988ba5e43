/*
 * Carries out an agent's requested actions against the platform, federations and electronic
 * institutions, and reports the outcome by sending events through the dummy's event controller.
 * The entry point sorts an action by monitor category, and each category overload then picks the
 * handler for the concrete event type. Platform and federation handlers call the platform helper
 * kept in the dummy's PlatformStatus and answer at once with success, failure or current-access
 * events. Institution handlers only work once entering an institution has stored an institution
 * helper on its EInstitutionStatus. The platform helper is itself built when the agent enters the
 * platform, so that step comes before the others can succeed.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.dummy.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using EnteredAgentEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers {
    /// <summary>
    /// Each handler reads state through the inherited dummy field and gives its results only as
    /// events, never as return values.
    /// </summary>
    public class ActionScheduler : AbstractActionController {
        public ActionScheduler(DummyAgent dummy) : base(dummy) {
        }
        /// <summary>
        /// Checks run in order and the first match wins, so if one of these event types derived
        /// from another, this order would decide which overload runs; an unmatched type throws
        /// IllegalArgumentException.
        /// </summary>
        protected internal virtual void execute(EInstitutionMonitorEvent action) {
            if (action is EnterAgentEInstitutionEvent) {
                execute((EnterAgentEInstitutionEvent)action);
            } else if (action is AccessTransitionsEvent) {
                execute((AccessTransitionsEvent)action);
            } else if (action is AccessScenesEvent) {
                execute((AccessScenesEvent)action);
            } else if (action is JoinToTransitionEvent) {
                execute((JoinToTransitionEvent)action);
            } else if (action is MoveToTransitionEvent) {
                execute((MoveToTransitionEvent)action);
            } else if (action is StayAndGoEvent) {
                execute((StayAndGoEvent)action);
            } else if (action is ExitSceneEvent) {
                execute((ExitSceneEvent)action);
            } else if (action is MoveToScenesEvent) {
                execute((MoveToScenesEvent)action);
            } else if (action is SayMessageEvent) {
                execute((SayMessageEvent)action);
            } else if (action is PossibleMessagesEvent) {
                execute((PossibleMessagesEvent)action);
            } else {
                throw new java.lang.IllegalArgumentException("Unknown action:" + action);
            }
        }
        /// <summary>
        /// Sends federation-level actions to their typed handlers and throws on any other type.
        /// </summary>
        protected internal virtual void execute(FederationMonitorEvent action) {
            if (action is EnterAgentFederationEvent) {
                execute((EnterAgentFederationEvent)action);
            } else if (action is AccessEInstitutionsEvent) {
                execute((AccessEInstitutionsEvent)action);
            } else if (action is ExitAgentFederationEvent) {
                execute((ExitAgentFederationEvent)action);
            } else {
                throw new java.lang.IllegalArgumentException("Unknown action:" + action);
            }
        }
        /// <summary>
        /// Sends platform-level actions to their typed handlers and throws on any other type.
        /// </summary>
        protected internal virtual void execute(PlatformMonitorEvent action) {
            if (action is EnterAgentPlatformEvent) {
                execute((EnterAgentPlatformEvent)action);
            } else if (action is AccessFederationsEvent) {
                execute((AccessFederationsEvent)action);
            } else if (action is ExitAgentPlatformEvent) {
                execute((ExitAgentPlatformEvent)action);
            } else {
                throw new java.lang.IllegalArgumentException("Unknown action:" + action);
            }
        }
        /// <summary>
        /// Fails if the agent is already playing, no helper can be had, or the helper refuses
        /// entry; otherwise it waits for the link and then reports the platform and its
        /// federations.
        /// </summary>
        public virtual void execute(EnterAgentPlatformEvent action) {
            PlatformStatus status = dummy.getPlatformStatus();
            // The helper is built from the profile only once and kept on the status, so later
            // actions reuse it; with no profile it stays null and entry fails.
            if (status.getHelper() == null && dummy.getProfile() != null) {
                status.setHelper(dummy.getProfile().buildHelper());
            }
            // Short-circuit order means enterPlatform is called only when the agent is not playing
            // and a helper exists.
            if (status.isPlaying() || status.getHelper() == null || !status.getHelper().enterPlatform(action.getAgent())) {
                dummy.getEventController().inform(new EnterAgentPlatformFailedEvent(action));
            } else {
                // Polls every 100 ms with no time limit, blocking the calling thread until the
                // link exists; an interrupt is printed and the loop carries on.
                while (true) {
                    if (dummy.isLinkCreated()) {
                        break;
                    }
                    Console.WriteLine("Link not created yet ... sleeping!");
                    try {
                        java.lang.Thread.sleep(100L);
                    } catch (java.lang.InterruptedException e) {
                        e.printStackTrace();
                    }
                }
                // An exception here is printed and swallowed, so neither an entered event nor a
                // failed event is sent for this call.
                try {
                    EnteredAgentPlatformEvent info = new EnteredAgentPlatformEvent(action);
                    info.setPlatform(status.getHelper().getPlatform());
                    dummy.getEventController().inform(info);
                    // The federation list is sent right after the entered event, so a listener
                    // gets both in that order.
                    dummy.getEventController().inform(new CurrentAccessFederationsEvent(action.getPlatform(), status.getHelper().getFederations()));
                } catch (Exception e) {
                    java.lang.Throwable.instancehelper_printStackTrace(e);
                }
            }
        }
        /// <summary>
        /// Always answers; with no helper the event carries a null federation list instead of
        /// failing.
        /// </summary>
        public virtual void execute(AccessFederationsEvent action) {
            string[] federations = null;
            PlatformStatus status = dummy.getPlatformStatus();
            if (status.getHelper() != null) {
                federations = status.getHelper().getFederations();
            }
            dummy.getEventController().inform(new CurrentAccessFederationsEvent(action, federations));
        }
        /// <summary>
        /// Exiting needs the agent to be playing, a helper, and exitPlatform to return true; any
        /// missing condition gives the failed event.
        /// </summary>
        public virtual void execute(ExitAgentPlatformEvent action) {
            PlatformStatus status = dummy.getPlatformStatus();
            if (!status.isPlaying() || status.getHelper() == null || !status.getHelper().exitPlatform()) {
                dummy.getEventController().inform(new ExitAgentPlatformFailedEvent(action));
            } else {
                dummy.getEventController().inform(new ExitedAgentPlatformEvent(action));
            }
        }
        /// <summary>
        /// On success two events go out in order: entered, then the institutions of that federation
        /// as the helper reports them.
        /// </summary>
        public virtual void execute(EnterAgentFederationEvent action) {
            PlatformStatus status = dummy.getPlatformStatus();
            if (status.getHelper() == null || !status.getHelper().enterFederation(action.getFederation())) {
                dummy.getEventController().inform(new EnterAgentFederationFailedEvent(action));
            } else {
                dummy.getEventController().inform(new EnteredAgentFederationEvent(action));
                dummy.getEventController().inform(new CurrentAccessEInstitutionsEvent(action.getPlatform(), action.getFederation(), status.getHelper().getEInstitutions(action.getFederation())));
            }
        }
        /// <summary>
        /// As with federations, a missing helper yields a null institution list rather than a
        /// failed event.
        /// </summary>
        public virtual void execute(AccessEInstitutionsEvent action) {
            string[] institutions = null;
            PlatformStatus status = dummy.getPlatformStatus();
            status.getFederation(action.getFederation());
            if (status.getHelper() != null) {
                institutions = status.getHelper().getEInstitutions(action.getFederation());
            }
            dummy.getEventController().inform(new CurrentAccessEInstitutionsEvent(action, institutions));
        }
        /// <summary>
        /// The federation must be known to the status and playing before exitFederation is even
        /// tried.
        /// </summary>
        public virtual void execute(ExitAgentFederationEvent action) {
            PlatformStatus status = dummy.getPlatformStatus();
            FederationStatus federation = status.getFederation(action.getFederation());
            if (federation == null || !federation.isPlaying() || status.getHelper() == null || !status.getHelper().exitFederation(action.getFederation())) {
                dummy.getEventController().inform(new ExitAgentFederationFailedEvent(action));
            } else {
                dummy.getEventController().inform(new ExitedAgentFederationEvent(action));
            }
        }
        /// <summary>
        /// Each missing piece (helper, federation status, institution status, or a null interface
        /// from the helper) leads to the same EnterAgentEInstitutionFailedEvent.
        /// </summary>
        public virtual void execute(EnterAgentEInstitutionEvent action) {
            PlatformStatus status = dummy.getPlatformStatus();
            if (status.getHelper() == null) {
                dummy.getEventController().inform(new EnterAgentEInstitutionFailedEvent(action));
            } else {
                FederationStatus federation = status.getFederation(action.getFederation());
                if (federation == null) {
                    dummy.getEventController().inform(new EnterAgentEInstitutionFailedEvent(action));
                } else {
                    EInstitutionStatus eInstitution = federation.getEInstitution(action.getEInstitution());
                    if (eInstitution == null) {
                        dummy.getEventController().inform(new EnterAgentEInstitutionFailedEvent(action));
                    } else {
                        // The listener is bound to this scheduler and the institution status
                        // before entering, since the helper takes it as an argument.
                        AgentListener listener = new AgentListener(this, eInstitution);
                        es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface helper = status.getHelper().enterEInstitution(action.getFederation(), action.getEInstitution(), listener, action.getRole());
                        if (helper == null) {
                            // When entry returns no interface, the listener is reset before
                            // failure is reported.
                            listener.reset();
                            dummy.getEventController().inform(new EnterAgentEInstitutionFailedEvent(action));
                        } else {
                            // Storing the interface on the institution status is what the later
                            // scene handlers rely on; they check getHelper() for null before
                            // delegating.
                            eInstitution.setHelper(helper);
                            ConversationAttribute initialScene = status.getHelper().getInitialScene(action.getFederation(), action.getEInstitution());
                            dummy.getEventController().inform(new EnteredAgentEInstitutionEvent(action, initialScene));
                            // With auto actions on, transitions from the initial scene are
                            // requested straight away, without a separate AccessTransitionsEvent.
                            if (dummy.isAutoActionsEnabled()) {
                                eInstitution.getHelper().accessTransitions(initialScene);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// When an institution helper exists this handler sends no event itself; only the fallback
        /// path replies, with a null transition list.
        /// </summary>
        public virtual void execute(AccessTransitionsEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().accessTransitions(action.getConversation());
            } else {
                dummy.getEventController().inform(new CurrentAccessTransitionsEvent(action, null));
            }
        }
        /// <summary>
        /// Same pattern as transitions: delegate when a helper exists, otherwise reply with a null
        /// scene list.
        /// </summary>
        public virtual void execute(AccessScenesEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().accessScenes(action.getConversation());
            } else {
                dummy.getEventController().inform(new CurrentAccessScenesEvent(action, null));
            }
        }
        /// <summary>
        /// A missing institution or helper gives a failed event with Reason(5000), the same reason
        /// the other failed scene actions carry.
        /// </summary>
        public virtual void execute(JoinToTransitionEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().joinToTransition(action.getSource(), action.getTarget(), action.getAgents());
            } else {
                dummy.getEventController().inform(new JoinToTransitionFailedEvent(action, new Reason(5000)));
            }
        }
        public virtual void execute(MoveToTransitionEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                // A null target is passed through as a null name; otherwise only the target's name
                // goes to the helper.
                if (action.getTarget() == null) {
                    helper.getHelper().moveToTransition(action.getSource(), null, action.getAgents());
                } else {
                    helper.getHelper().moveToTransition(action.getSource(), action.getTarget().getName(), action.getAgents());
                }
            } else {
                dummy.getEventController().inform(new MoveToTransitionFailedEvent(action, new Reason(5000)));
            }
        }
        /// <summary>
        /// Delegates staying in the source scene; the failed event type comes from the performance
        /// monitor events package, hence its full name.
        /// </summary>
        public virtual void execute(StayAndGoEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().stayAndGoScene(action.getSource());
            } else {
                dummy.getEventController().inform(new es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent(action, new Reason(5000)));
            }
        }
        /// <summary>
        /// Delegates leaving the source scene, with the same Reason(5000) failure when no helper is
        /// found.
        /// </summary>
        public virtual void execute(ExitSceneEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().exitScene(action.getSource());
            } else {
                dummy.getEventController().inform(new es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent(action, new Reason(5000)));
            }
        }
        /// <summary>
        /// Passes the source and the chosen ways through unchanged to the helper.
        /// </summary>
        public virtual void execute(MoveToScenesEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().moveToScenes(action.getSource(), action.getWays());
            } else {
                dummy.getEventController().inform(new MoveToScenesFailedEvent(action, new Reason(5000)));
            }
        }
        /// <summary>
        /// Sends the message into the given conversation through the institution helper.
        /// </summary>
        public virtual void execute(SayMessageEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().saySceneMessage(action.getConversation(), action.getMessage());
            } else {
                dummy.getEventController().inform(new SayMessageFailedEvent(action, new Reason(5000)));
            }
        }
        /// <summary>
        /// Without a helper the reply carries null for both of its list arguments.
        /// </summary>
        public virtual void execute(PossibleMessagesEvent action) {
            EInstitutionStatus helper = searchPlayingEInstitution(action);
            if (helper != null && helper.getHelper() != null) {
                helper.getHelper().possibleMessages(action.getConversation());
            } else {
                dummy.getEventController().inform(new CurrentPossibleMessagesEvent(action, null, null));
            }
        }
        /// <summary>
        /// Entry point from the base controller: institution actions are checked first, then
        /// federation, then platform, and any other action throws.
        /// </summary>
        public override void execute(MELBEVANActionEvent action) {
            if (action is EInstitutionMonitorEvent) {
                execute((EInstitutionMonitorEvent)action);
            } else if (action is FederationMonitorEvent) {
                execute((FederationMonitorEvent)action);
            } else if (action is PlatformMonitorEvent) {
                execute((PlatformMonitorEvent)action);
            } else {
                throw new java.lang.IllegalArgumentException("Unknown action:" + action);
            }
        }
    }
}
