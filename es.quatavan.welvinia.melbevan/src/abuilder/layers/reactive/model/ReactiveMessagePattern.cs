namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// A message an agent waits for or says: the illocution pattern and the bindings (Binding)
	/// of its variables to expressions.
	/// </summary>
	public interface ReactiveMessagePattern
	{
		es.quatavan.welvinia.melbevan.common.model.IllocutionPattern getIllocutionPattern();

		void setIllocutionPattern(es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern);

		java.util.List getBindings();

		void setBindings(java.util.List bindings);
	}
}
