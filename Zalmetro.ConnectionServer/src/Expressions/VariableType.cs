/*
 * Kinds of variable, with NotVariable as the default zero value.
 */
namespace Zalmetro.ConnectionServer.Expressions
{
    public enum VariableType
    {
        NotVariable,
        Agent,
        Function,
        Scene
    }
}
