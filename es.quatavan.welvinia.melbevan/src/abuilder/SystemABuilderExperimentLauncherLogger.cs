/*
 * Writes launcher messages to the process console: info goes to standard output and error goes to
 * standard error, each as its own line.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using global::java.lang;

	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger" })]
	public class SystemABuilderExperimentLauncherLogger : Object, ABuilderExperimentLauncherLogger
	{
		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			16, 134
		})]
		public SystemABuilderExperimentLauncherLogger()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			35, 139
		})]
		public virtual void info(string message)
		{
			// println adds the line separator after the message.
			global::java.lang.System.@out.println(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			49, 139
		})]
		public virtual void error(string message)
		{
			// Using standard error keeps error messages apart from the info output when the
			// streams are redirected separately.
			global::java.lang.System.err.println(message);
		}

	}
}
