using System.ServiceModel;

namespace Zalmetro.ConnectionServer.AgentServer
{
    /// <summary>
    /// Callback contract clients implement to receive messages pushed by the server.
    /// </summary>
    public interface IAgentCallback
    {
        /// <summary>
        /// Diese Methode wird den Service-Proxies aufrufen um Nachrichten SayMessage auszulösen.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SayMessage(string message);

    }

    /// <summary>
    /// Service contract for registering agents, listing engines and roles, and triggering actions.
    /// </summary>
    public interface IAgentServer
    {
        #region Subc/Unsubc

        /// <summary>
        /// Clients must subscribe before they can receive SayMessage calls.
        /// </summary>
        void Subscribe(IAgentCallback callback);

        /// <summary>
        /// Should be passed the same callback object that was subscribed.
        /// </summary>
        void UnSubscribe(IAgentCallback callback);
        
        #endregion

        /// <summary>
        /// Returns the complete VWScript script
        /// </summary>
        /// <returns></returns>
        string GetVwScript();

        /// <summary>
        /// Registers a new custom agent
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ei"></param>
        /// <param name="role"></param>
        /// <param name="agentTypeName"></param>
        /// <returns></returns>
        ActionResult RegisterCustomAgent(string name, string ei, string role,string agentTypeName);

        /// <summary>
        /// Register a new agent
        /// </summary>
        /// <param name="name">Name of agent</param>
        /// <param name="ei">Name of engine</param>
        /// <param name="role">Name of role for agent</param>
        /// <returns>Action_Result containing message and bool of resultstate</returns>
        ActionResult RegisterAgent(string name, string ei, string role);

        /// <summary>
        /// Register a new agent with foreign ID and foreign Name
        /// </summary>
        /// <param name="name">Name of agent</param>
        /// <param name="ei">Name of engine</param>
        /// <param name="role">Name of role for agent</param>
        /// <param name="foreignID">Unique foreign ID</param>
        /// <param name="foreignName">Unique foreign GUID</param>
        /// <returns>Action_Result containing message and bool of resultstate</returns>
        ActionResult RegisterAgent(string name, string ei, string role, string foreignID, string foreignName);

        /// <summary>
        /// Performs a registered action on a specific agent
        /// </summary>
        /// <param name="agentId">ID of agent</param>
        /// <param name="action">name of the action</param>
        /// <param name="location">3D room vertex</param>
        /// <returns>bool if successfull and a message</returns>
        ActionResult PerformVwAction(string agentId, string action, string location, string[] parameters = null);

        /// <summary>
        /// Returns a list of available EIs
        /// </summary>
        /// <returns></returns>
        string[] GetEis();

        /// <summary>
        /// Returns a list of available roles to an ei
        /// </summary>
        /// <param name="ei"></param>
        /// <returns></returns>
        string[] GetRoles(string ei);
    }
}
