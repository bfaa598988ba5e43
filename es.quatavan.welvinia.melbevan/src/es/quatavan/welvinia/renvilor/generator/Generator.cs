namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Generates its output; true when it succeeded.
	/// </summary>
	public interface Generator
	{
		bool generate();
	}
}
