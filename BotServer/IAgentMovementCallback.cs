using Zalmetro.Common;

namespace BotServer
{
    /// <summary>
    /// Told by the bot server what the agent's bot sees and how it moves.
    /// </summary>
    public interface IAgentMovementCallback
    {
        void SpottedObject(string id, Point3d[] bounds);

        void PositionChanged(float x, float y, float z);

        void PathGenerated(Point3d[] points);

        void PathNavigationError(string reason);

        void PathNavigationFinished();
    }
}
