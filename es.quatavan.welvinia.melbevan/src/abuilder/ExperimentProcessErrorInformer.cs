/*
 * Sends a launched process's error stream to the logger at error level. The constructor hands that
 * stream to the base class together with the logger. Each line passed to appendLine is then logged
 * with logger.error.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System.Runtime.CompilerServices;

	using global::IKVM.Attributes;

	public class ExperimentProcessErrorInformer : es.quatavan.welvinia.melbevan.abuilder.AbstractExperimentProcessInformer
	{
		/// <summary>
		/// The process must be non-null, because getErrorStream is called before the base
		/// constructor runs.
		/// </summary>
		[LineNumberTable(new byte[]{23, 141}), MethodImpl(MethodImplOptions.NoInlining)]
		public ExperimentProcessErrorInformer(global::java.lang.Process experimentProcess, es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger logger)
			: base(experimentProcess.getErrorStream(), logger)
		{
		}

		[LineNumberTable(new byte[]{40, 140}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendLine(string line)
		{
			logger.error(line);
		}
	}
}
