/*
 * Sends a launched process's standard output to the logger at info level. Process.getInputStream
 * is the stream that reads what the child writes to its output. Each line passed to appendLine is
 * then logged with logger.info.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System.Runtime.CompilerServices;

	using global::IKVM.Attributes;

	public class ExperimentProcessOutputInformer : es.quatavan.welvinia.melbevan.abuilder.AbstractExperimentProcessInformer
	{
		/// <summary>
		/// The process must be non-null, because getInputStream is called before the base
		/// constructor runs.
		/// </summary>
		[LineNumberTable(new byte[]{23, 141}), MethodImpl(MethodImplOptions.NoInlining)]
		public ExperimentProcessOutputInformer(global::java.lang.Process experimentProcess, es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger logger)
			: base(experimentProcess.getInputStream(), logger)
		{
		}

		[LineNumberTable(new byte[]{40, 140}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendLine(string line)
		{
			logger.info(line);
		}
	}
}
