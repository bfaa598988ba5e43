// Stand-in for the outside expression library "ExpressionEvaluator" (class Parser) that the
// connection server's MixedExpression calls. It hands the text on to the NuGet package
// CodingSeb.ExpressionEvaluator; only the members the callers use are here.
namespace ExpressionEvaluator
{
    /// <summary>Evaluates one expression text such as "12 > 10", "True &amp;&amp; 3 == 3" or "3 + 4".</summary>
    public class Parser
    {
        /// <summary>The expression to evaluate on the next call of <see cref="Eval"/>.</summary>
        public string StringToParse { get; set; }

        /// <summary>Evaluates <see cref="StringToParse"/> and returns its value (bool, number or string).</summary>
        public object Eval()
        {
            // Values are written in by bool.ToString ("True"/"False"), so names are matched without case.
            var evaluator = new CodingSeb.ExpressionEvaluator.ExpressionEvaluator { OptionCaseSensitiveEvaluationActive = false };
            return evaluator.Evaluate(StringToParse);
        }
    }
}
