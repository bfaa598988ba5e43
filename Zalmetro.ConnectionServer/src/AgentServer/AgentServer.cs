/*
 * Serves remoting clients as a MarshalByRefObject. It registers agents into the static
 * CausalConnectionServer, forwards virtual-world actions to a registered agent, and lists
 * institutions and roles. It also broadcasts text to subscribed client callbacks. Subscribers live
 * in one static list shared by every server instance and locked on itself. SayMessage drops any
 * callback whose call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.AgentServer
{
    public class AgentServer : MarshalByRefObject, IAgentServer
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        public static bool Initialized;

        public AgentServer()
            : base()
        {
        }

        /// <summary>
        /// Static, so subscriptions outlive a single AgentServer instance. Every access locks the
        /// list itself.
        /// </summary>
        private static readonly List<IAgentCallback> CallbackList = new List<IAgentCallback>();

        public void SayMessage(string message)
        {
            // Walks a copy, so clients subscribing or leaving on other remoting threads meanwhile
            // shift no entry still to be visited.
            IAgentCallback[] callbacks;
            lock (CallbackList)
            {
                callbacks = CallbackList.ToArray();
            }
            // Runs from the end of the snapshot, so the most recently subscribed client is called
            // first.
            for (int index = callbacks.Length - 1; index >= 0; index--)
            {
                try
                {
                    callbacks[index].SayMessage(message);
                }
                catch
                {
                    // A callback that throws, for example because its client went away, is
                    // removed. The remaining callbacks in the snapshot are still called.
                    lock (CallbackList)
                    {
                        CallbackList.RemoveAll(w => ReferenceEquals(w, callbacks[index]));
                    }
                }
            }
        }

        public String GetVwScript()
        {
            //tady ziskam text script filu
            return CausalConnectionServer.VwScriptDirector.Script.FileContent;
        }

        public ActionResult RegisterCustomAgent(string name, string eiName, string roleName, string agentType)
        {
            // The agent object comes from the type name, and it is named before registration so
            // that RegisterAgent sees the name.
            EiAgent agent = CausalConnectionServer.CreateAgent(agentType);
            agent.Name = name;

            return CausalConnectionServer.RegisterAgent(agent, eiName, roleName);
        }

        public ActionResult RegisterAgent(string name, string eiName, string roleName)
        {
            EiAgent agent = new EiAgent() { Name = name };
            return CausalConnectionServer.RegisterAgent(agent, eiName, roleName);
        }

        public ActionResult RegisterAgent(string name, string eiName, string roleName, string foreignID, string foreignName)
        {
            EiAgent agent = new EiAgent() { Name = name };
            // The foreign identifiers are set before registration, so they are present when
            // RegisterAgent runs.
            agent._foreignID = foreignID;
            agent._foreignName = foreignName;
            return CausalConnectionServer.RegisterAgent(agent, eiName, roleName);
        }

        public ActionResult PerformVwAction(string agentId, string action, string location, string[] parameters = null)
        {
            // An unknown id is answered with a warning that asks the client to log in again. A
            // known id whose entry is null is logged as an error instead.
            if (!CausalConnectionServer.Agents.ContainsKey(agentId))
            {
                return ActionResult.NotOkWarn("Agent '{0}' does not belong to the institution! Please re-login!", agentId);
            }

            var agent = CausalConnectionServer.Agents[agentId];
            if (agent == null)
            {
                return ActionResult.NotOkError("Agent '{0}' does not belong to the institution!", agentId);
            }

            return agent.SendMessage(action, location, parameters);
        }

        public void Subscribe(IAgentCallback guest)
        {
            // Subscribing twice keeps one entry, so a client is called once per message. Compared
            // by reference: Equals on a remote callback calls its client, which may be gone.
            lock (CallbackList)
            {
                if (!CallbackList.Any(w => ReferenceEquals(w, guest)))
                    CallbackList.Add(guest);
            }
        }

        public void UnSubscribe(IAgentCallback guest)
        {
            lock (CallbackList)
            {
                // By reference, as in Subscribe: Equals would call every subscriber's client.
                CallbackList.RemoveAll(w => ReferenceEquals(w, guest));
            }
        }

        public string[] GetEis()
        {
            // Snapshot of the institution names, sized from Count at the moment of the copy.
            string[] result = new string[CausalConnectionServer.EiStates.Count];
            CausalConnectionServer.EiStates.Keys.CopyTo(result, 0);
            return result;
        }

        public string[] GetRoles(string ei)
        {
            // Indexes EiStates directly, so an unknown name is not turned into an ActionResult.
            return CausalConnectionServer.EiStates[ei].Ei.Roles.Select(w => w.Name).ToArray();
        }
    }
}
