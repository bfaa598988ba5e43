/*
 * Lifecycle states of a goal; a plan runs its steps only while its first goal is Executing.
 */
namespace Zalmetro.ViAgents.Goals
{
    public enum GoalState
    {
        Executing = 0,
        Failed = 1,
        Suspended = 2,
        Expired = 3,
        Finished = 4,
        Ready = 5,
        Aborting = 6,
        Aborted = 7,
    }
}
