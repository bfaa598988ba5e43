namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// Generates the value of one named agent property for each agent of a population.
	/// </summary>
	public interface PropertyValueGenerator : ValueGenerator, es.quatavan.welvinia.melbevan.common.model.Named, java.lang.Comparable
	{
	}
}
