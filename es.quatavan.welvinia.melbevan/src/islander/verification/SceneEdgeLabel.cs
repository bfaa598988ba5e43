using Label = es.quatavan.welvinia.renvilor.graph.Label;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
	/// <summary>
	/// Label of a scene graph edge: one arc action, with the variables its message or time-out
	/// expression uses ("?x" free, "!x" bound to an earlier value).
	/// </summary>
	public class SceneEdgeLabel : Label
	{
		protected internal java.util.Set variables;
		protected internal string label;

		public SceneEdgeLabel(string actionName, java.util.Set variables) : base(actionName)
		{
			this.variables = variables;
		}

		public virtual void setLabel(string label)
		{
			this.label = label;
		}

		public virtual java.util.Set getVariables()
		{
			return variables;
		}

		/// <summary>
		/// An action can follow a path when it is not already on it and every variable it uses
		/// bound ("!x") was given a value ("?x") by an earlier action of the path.
		/// </summary>
		public override bool compatibleWith(java.util.List context)
		{
			if (context.contains(this))
				return false;
			java.util.Iterator it = variables.iterator();
			while (it.hasNext())
			{
				string variable = (string) it.next();
				if (variable.StartsWith("!", System.StringComparison.Ordinal) && !boundIn(context, "?" + variable.Substring(1)))
					return false;
			}
			return true;
		}

		protected internal static bool boundIn(java.util.List context, string variable)
		{
			java.util.Iterator it = context.iterator();
			while (it.hasNext())
			{
				object previous = it.next();
				if (previous is SceneEdgeLabel && ((SceneEdgeLabel) previous).getVariables().contains(variable))
					return true;
			}
			return false;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append(label != null ? label : name).append(java.lang.Object.instancehelper_toString(variables)).toString();
		}
	}
}
