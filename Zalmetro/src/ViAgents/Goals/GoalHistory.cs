/*
 * Declares a public class with no members; it is separate from the GoalHistory collection held by
 * GoalManager.
 */
namespace Zalmetro.ViAgents.Goals
{
    #region Using Directives


    #endregion

    public class GoalHistory
    {
        #region Public Properties

        #endregion
    }
}
