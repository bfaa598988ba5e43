namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// Sets a property of the agent to the value of an expression.
	/// </summary>
	public class SetPropertyAction : ReactiveAction
	{
		protected internal string property;

		protected internal string expression;

		public SetPropertyAction()
		{
		}

		public SetPropertyAction(string property, string expression)
		{
			this.property = property;
			this.expression = expression;
		}

		public SetPropertyAction(SetPropertyAction action)
		{
			copyFrom(action);
		}

		/// <summary>
		/// Takes the precondition, property and expression of another action.
		/// </summary>
		public virtual void copyFrom(SetPropertyAction action)
		{
			if (action != null)
			{
				precondition = action.getPrecondition();
				property = action.getProperty();
				expression = action.getExpression();
			}
		}

		public virtual string getProperty()
		{
			return property;
		}

		public virtual void setProperty(string property)
		{
			this.property = property;
		}

		public virtual string getExpression()
		{
			return expression;
		}

		public virtual void setExpression(string expression)
		{
			this.expression = expression;
		}

		public override string toString()
		{
			return "(SetPropertyAction " + property + "=" + expression + ")";
		}
	}
}
