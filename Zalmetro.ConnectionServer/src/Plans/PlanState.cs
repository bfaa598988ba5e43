/*
 * Plan lifecycle states; Ready is the default zero value.
 */
namespace Zalmetro.ConnectionServer.Plans
{
    public enum PlanState
    {
        Ready,
        Executing,
        Aborted
    }
}
