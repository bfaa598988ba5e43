/*
 * Represents one variable reference taken from an expression: its kind (agent, scene or function),
 * the bare name used for lookup and the raw text it came from.
 */
namespace Zalmetro.ConnectionServer.Expressions
{
    public struct AtomicExpression
    {
        private VariableType _type;
        private string _variable;
        private string _fullVariable;

        public VariableType VariableType
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Value
        {
            get { return _variable; }
            set { _variable = value; }
        }

        public string FullValue
        {
            get { return _fullVariable; }
            set { _fullVariable = value; }
        }

        public AtomicExpression(VariableType type, string variable)
        {
            _type = type;
            _variable = variable;
            _fullVariable = variable;

            // Value is trimmed, cut to the segment after the first dot and stripped of '!' and
            // '?'; for example " ?x.Money" gives Value "Money", while FullValue keeps " ?x.Money".
            _variable = variable.Trim();
            if (_variable.IndexOf(".") > 0)
                _variable = _variable.Split('.')[1];

            _variable = _variable.Replace("!", string.Empty);
            _variable = _variable.Replace("?", string.Empty);
            _variable = _variable.Trim();
        }

        public static AtomicExpression Parse(string variable)
        {
            // A dot after the first character wins over a leading '!' or '?', so "?x.Money" is an
            // agent variable and "!price" a function variable; anything else is a scene variable.
            if (variable.IndexOf(".") > 0)
                return new AtomicExpression(VariableType.Agent, variable);
            if (variable.StartsWith("!") || variable.StartsWith("?"))
                return new AtomicExpression(VariableType.Function, variable);

            return new AtomicExpression(VariableType.Scene, variable);
        }
    }
}
