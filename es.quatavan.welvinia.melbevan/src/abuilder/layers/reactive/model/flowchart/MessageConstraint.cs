namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// A message event of the scene, matched against an illocution pattern; the bindings take
	/// values out of the matched message.
	/// </summary>
	public class MessageConstraint : EventConstraint, es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveMessagePattern
	{
		protected internal es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern;

		protected internal java.util.List bindings;

		public MessageConstraint()
		{
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.IllocutionPattern getIllocutionPattern()
		{
			return pattern;
		}

		public virtual void setIllocutionPattern(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)
		{
			this.pattern = pattern;
		}

		public virtual java.util.List getBindings()
		{
			return bindings;
		}

		public virtual void setBindings(java.util.List bindings)
		{
			this.bindings = bindings;
		}
	}
}
