/*
 * Compiles an expression string once into a format mask and a list of variable references, then
 * evaluates it against a VariableManager. The constructor splits off an assignment target and
 * collects agent, function and scene variables by regular expression. It replaces each variable
 * with a numbered placeholder. Evaluate fills the placeholders with current values and runs the
 * text through ExpressionEvaluator.Parser. Without an assignment it returns the result; with one
 * it stores the result through the VariableManager and returns null.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SLog;

namespace Zalmetro.ConnectionServer.Expressions
{
    public class MixedExpression
    {
        private static ExpressionEvaluator.Parser _parser = new ExpressionEvaluator.Parser();

        /// <summary>
        /// Agent variables are '!' or '?', a word, a dot and more word characters or dots, e.g.
        /// "?x.Money".
        /// </summary>
        private static readonly Regex AgentVariableRegex = 
            new Regex(@"[!?][\w]+\.[\w|.]+");

        /// <summary>
        /// Function variables are '!' or '?' and a word not followed by a dot, e.g. "!price".
        /// </summary>
        private static readonly Regex FunctionVariableRegex =
            new Regex(@"[!?][\w]+\b(?!\.)");

        /// <summary>
        /// Scene variables are bare words of two or more characters starting with a letter, not
        /// preceded by '!', '?' or '.', and not followed by a dot.
        /// </summary>
        private static readonly Regex SceneVariableRegex =
            new Regex(@"(?<![\!\?\.])\b[a-zA-Z][\w]+\b(?!\.)");

        private List<AtomicExpression> _variables;
        private AtomicExpression _left;
        private string _mask;
        private string _originalExpression;

        public MixedExpression(string expression)
        {
            _originalExpression = expression;
            int equalsIndex = expression.IndexOf('=');
            
            _variables = new List<AtomicExpression>();
            if(equalsIndex > -1)
            {
                if(expression.Length > equalsIndex+1)
                {
                    if(expression[equalsIndex+1] != '=' && "<>!".IndexOf(expression[equalsIndex-1]) < 0)
                    {
                        // A single "=" makes this an assignment; the text before it, trimmed, is
                        // the target. "==", "<=", ">=" and "!=" are left for comparison.
                        _left = AtomicExpression.Parse(expression.Substring(0, equalsIndex).Trim());
                        expression = expression.Substring(equalsIndex+1);
                    }
                    
                }
            }
            
            MatchCollection matchCollection = AgentVariableRegex.Matches(expression);

            foreach (object match in matchCollection)
            {
                _variables.Add(new AtomicExpression(VariableType.Agent, match.ToString()));
            }

            matchCollection = FunctionVariableRegex.Matches(expression);
            foreach (object match in matchCollection)
            {
                _variables.Add(new AtomicExpression(VariableType.Function, match.ToString()));
            }

            matchCollection = SceneVariableRegex.Matches(expression);
            foreach (object match in matchCollection)
            {
               _variables.Add(new AtomicExpression(VariableType.Scene, match.ToString()));
            }

            // Example: " ?x.Money + cost" yields the variables ?x.Money and cost and the mask "{0}
            // + {1}". Replace changes every occurrence, so a name that appears twice is collected
            // twice but all its text becomes the first index.
            for (int i = 0; i < _variables.Count; i++)
            {
                expression = expression.Replace(_variables[i].FullValue, "{" + i + "}");
            }

            _mask = expression.Trim();
        }

        internal object Evaluate(VariableManager variableManager)
        {
            object[] vals = new object[_variables.Count];
            for (int i = 0; i < vals.Length; i++)
            {
                // ParseAtomicExpression turns true/false names into booleans and int or long
                // values into doubles before they are formatted into the text.
                vals[i] = variableManager.ParseAtomicExpression(_variables[i]);
            }

            try
            {
                _parser = new ExpressionEvaluator.Parser();
                _parser.StringToParse = string.Format(_mask, vals);
                object result = _parser.Eval();

                // _left keeps the struct default, with a null Value, when no assignment was found.
                if (_left.Value == null)
                {
                    return result;
                }
                else
                {
                    variableManager.SetProperty(_left, result);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return null;
        }
    }
}
