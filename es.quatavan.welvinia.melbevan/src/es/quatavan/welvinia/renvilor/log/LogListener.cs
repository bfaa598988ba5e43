namespace es.quatavan.welvinia.renvilor.log
{
	/// <summary>
	/// Receives log messages by level.
	/// </summary>
	public interface LogListener
	{
		void error(string message);

		void error(string message, System.Exception throwable);

		void warning(string message);

		void warning(string message, System.Exception throwable);

		void info(string message);
	}
}
