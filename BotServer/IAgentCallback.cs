namespace BotServer
{
    /// <summary>
    /// Told by the bot server when the status of the agent's bot changes ("LoginFinished",
    /// "WearingOutfit", "AppearanceChanged").
    /// </summary>
    public interface IAgentCallback
    {
        string AgentId { get; }

        void AgentStatusChanged(string status);
    }
}
