/*
 * Wraps an EiAgent that is already logged in and adds it to the "Assistance" institution in role
 * "RtAg". Register first checks that the agent is known to the connection server, then that the
 * institution and the role exist. It then adds a new state to the agent and hands that state to
 * JoinAssistanceInstitution. That method sends the enter message, takes the "enterRtAg" transition
 * and moves into the "Assistance" scene, pausing between steps.
 */
using System.Linq;

using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.Ei;

namespace VixeeAssisted
{
    public class RuntimeAgent
    {
        PersonalAssistant _pa;

        EiAgent thisAgent;

        #region Properties

        public EiAgent ThisAgent
        {
            get { return thisAgent; }
            set { thisAgent = value; }
        }
       

        #endregion

        #region Constructor

        public RuntimeAgent(EiAgent agent)
        {
            ThisAgent = agent;
        }

        #endregion


        public ActionResult Register(PersonalAssistant pA)
        {
            // Keeps the assistant passed in, even when a check below fails.
            _pa = pA;

            string eiName = "Assistance";
            string roleName = "RtAg";
            if (!CausalConnectionServer.Agents.ContainsKey(ThisAgent.Name))
                return ActionResult.NotOk("Agent '{0}' should be logged in the Federation before entering Assistance", ThisAgent.Name);
            ElectronicInstitutionState eiSt;
            if (!CausalConnectionServer.EiStates.TryGetValue(eiName, out eiSt))
                return ActionResult.NotOk(string.Format("Ei '{0}' does not exist!", eiName));
            Role r = eiSt.Ei.Roles.FirstOrDefault(w => w.Name == roleName);
            if (r == null)
                return ActionResult.NotOk(string.Format("Role '{0}' does not exist!", roleName));
            // The new state is added to the agent before joining, so it stays on the agent if a
            // later step fails.
            EiAgentState st = new EiAgentState(eiSt) { Agent = ThisAgent, Role = r };
            ThisAgent.States.Add(st);
            return JoinAssistanceInstitution(st);
        }

        /// <summary>
        /// Each step returns at its first failure; a failed enter message has the warning "Could
        /// not join the institution!" added.
        /// </summary>
        public ActionResult JoinAssistanceInstitution(EiAgentState state = null)
        {
            state = ThisAgent.GetState(state);

            // Send the message to enter another LEI
            EnterEiMessage enterEiMessage = new EnterEiMessage(state.ElectronicInstitution.Name, state.Role.EntryRole.Name);
            ActionResult actionResult = ThisAgent.SendMessage(enterEiMessage, state);
            if (!actionResult.IsOk)
                return actionResult.InsertWarning("Could not join the institution!");

            System.Threading.Thread.Sleep(100);

            actionResult = ThisAgent.MoveToTransition("enterRtAg", state);
            if (!actionResult.IsOk)
                return actionResult;

            System.Threading.Thread.Sleep(100);
            actionResult = ThisAgent.MoveToScene("Assistance", state);
            if (!actionResult.IsOk)
                return actionResult;

            System.Threading.Thread.Sleep(200);

            return actionResult;
        }
    }
}
