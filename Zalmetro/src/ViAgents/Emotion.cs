/*
 * Declares an empty internal class with no state or behavior.
 */
namespace Zalmetro.ViAgents
{
    #region Using Directives


    using Zalmetro.Genetics;

    #endregion

    internal class Emotion
    {
        #region Public Properties

        #endregion
    }
}
