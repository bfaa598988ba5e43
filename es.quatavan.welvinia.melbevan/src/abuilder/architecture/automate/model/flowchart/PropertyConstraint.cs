/*
 * An AgentStatusConstraint holding one expression string, null until set, stored without any
 * parsing or checking.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class PropertyConstraint : AgentStatusConstraint
	{
		protected internal string expression;

		public virtual string getExpression()
		{
			return expression;
		}

		public PropertyConstraint() : base()
		{
			expression = null;
		}

		public virtual void setExpression(string expression)
		{
			this.expression = expression;
		}
	}
}
