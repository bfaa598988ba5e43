namespace Zalmetro.ConnectionServer.AmeliEvents
{
    /// <summary>
    /// Numeric values are explicit, so renumbering them would change how stored or transmitted
    /// levels are read; 0 marks a message that failed to parse.
    /// </summary>
    public enum EventLevel
    {
        /// <summary>
        /// Parsing Message unsuccessful
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Platform command
        /// </summary>
        Platform = 1,
        /// <summary>
        /// Agent movement command
        /// </summary>
        Movement = 2,
        /// <summary>
        /// Conversational state
        /// </summary>
        Conversation = 3,
        /// <summary>
        /// Message state
        /// </summary>
        Message = 4,
        /// <summary>
        /// Error state
        /// </summary>
        Error = 5
    }
}
