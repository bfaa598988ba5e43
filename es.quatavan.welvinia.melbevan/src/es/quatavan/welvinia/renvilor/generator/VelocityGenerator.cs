namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Marks a generator that merges templates.
	/// </summary>
	public interface VelocityGenerator
	{
	}
}
