/*
 * Base for agent controllers. It holds an agent, its avatar and its roles. Start builds one agent
 * state per role from the institution states the server already holds, then joins the federation
 * and then each institution in turn. The run controls (speed, pause, resume, stop) and GetInstance
 * do nothing or return null here and are left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalmetro.Common;
using Zalmetro.Ei;
using static Zalmetro.Ei.PsArc;
using static Zalmetro.Ei.SceneArc;

namespace Zalmetro.ConnectionServer
{
    public abstract class AgentControllerBase
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        public EiAgent Agent {
            get;
            set;
        }

        public AvatarData Avatar {
            get;
            set;
        }

        public List<EiAgentRole> Roles {
            get;
            set;
        }

        public virtual AgentControllerBase GetInstance(EiAgent agent) { return null; }

        public virtual void SpeedUp() { }
        public virtual void SlowDown() { }

        public virtual void Pause() { }
        public virtual void Resume() { }
        public virtual void Stop() { }

        /// <summary>
        /// Start needs at least one institution state in CausalConnectionServer.EiStates. It
        /// returns false at the first failed join, and states added before the failure stay in
        /// Agent.States. States are cleared first so that a second call does not add duplicates.
        /// </summary>
        public virtual bool Start()
        {
            Agent.States.Clear();
            if (CausalConnectionServer.EiStates.Count == 0)
            {
                Log.Error("Please start institution first!");
                return false;
            }

            foreach (var role in Roles)
            {
                // Each role's institution name must be a key in EiStates, or the indexer throws.
                // The new state is built from that institution's state and bound to this role and
                // agent.
                EiAgentState state = new EiAgentState(CausalConnectionServer.EiStates[role.ElectronicInstitution.Name]) { Role = role.Role, Agent = Agent };
                foreach (var p in role.Role.AllProperties)
                {
                    // Values are cloned so that the agent state does not share value objects with
                    // the role definition.
                    state.SetProperty(p.Name, p.Value.Clone());
                }

                Agent.States.Add(state);
            }

            if (!Agent.JoinFederation().IsOk)
            {
                Log.Error("Joining federation failed", Agent.Name);
                return false;
            }

            Log.Info("Will join '{0}' institutions", Agent.States.Count);
            foreach (var state in Agent.States)
            {
                // Institutions are joined in the order the roles were listed, and a failure ends
                // the loop, so the remaining institutions are not joined.
                if (!Agent.JoinInstitution(state).IsOk)
                {
                    Log.Error("Joining institution '{0}' failed", state.ElectronicInstitution.Name);
                    return false;
                }
            }
            return true;
        }
    }
}
