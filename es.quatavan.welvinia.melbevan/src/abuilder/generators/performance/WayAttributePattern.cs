namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// A way (destination, role, scene) to leave a transition by, plus an optional expression
	/// that the agent evaluates at run time to pick the scene instances (conversation ids).
	/// </summary>
	[System.Serializable]
	public class WayAttributePattern : es.quatavan.welvinia.melbevan.ameli.content.WayAttribute
	{
		protected internal string instanceExpression;

		public WayAttributePattern()
		{
		}

		public WayAttributePattern(string destination, string role, string sceneName, string instanceExpression) : base(destination, role, sceneName, null, null)
		{
			this.instanceExpression = instanceExpression;
		}

		/// <summary>
		/// Copies a way; a pattern also passes on its instance expression.
		/// </summary>
		public WayAttributePattern(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way) : base(way)
		{
			if (way is WayAttributePattern)
			{
				instanceExpression = ((WayAttributePattern)way).getInstanceExpression();
			}
		}

		public virtual string getInstanceExpression()
		{
			return instanceExpression;
		}

		public override object clone()
		{
			return new WayAttributePattern(this);
		}

		public override bool equals(object @object)
		{
			if (!base.equals(@object) || !(@object is WayAttributePattern))
			{
				return false;
			}
			string other = ((WayAttributePattern)@object).getInstanceExpression();
			return instanceExpression == null ? other == null : instanceExpression.Equals(other);
		}

		public override int hashCode()
		{
			return base.hashCode() * 31 + (instanceExpression == null ? 0 : java.lang.String.instancehelper_hashCode(instanceExpression));
		}
	}
}
