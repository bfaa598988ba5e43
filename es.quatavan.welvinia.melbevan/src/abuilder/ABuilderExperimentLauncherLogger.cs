/*
 * Takes launcher messages as plain strings, at an info level and an error level.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder
{
	public interface ABuilderExperimentLauncherLogger
	{
		void info(string message);
		
		void error(string message);
	}
}
