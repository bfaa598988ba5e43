/*
 * Declares a generator on top of AbstractGenerator that fixes a set of public string constants and
 * passes its properties object to the base constructor; it adds no methods or state of its own.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	using System.Runtime.CompilerServices;

	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;

	public class PerformancePackageGenerator : AbstractGenerator
	{
		/// <summary>
		/// Short string keys such as "ps" and "role"; their values are fixed here and must match
		/// whatever looks them up.
		/// </summary>
		public const string PERFORMATIVE_STRUCTURE = "ps";

		public const string SUPER_CLASS_NAME = "superClassName";

		public const string ROLE = "role";

		public const string DIALOGICAL_FRAMEWORK = "df";

		public const string ONTOLOGY = "ontology";

		public const string DATA_TYPE = "dataType";

		public const string SCENE_TYPE = "sceneType";

		public const string SCENE_PERF_UTIL = "scenePerfUtil";

		/// <summary>
		/// Hands the properties straight to AbstractGenerator unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 68, 135 })]
		public PerformancePackageGenerator(PerformanceProjectGeneratorProperties properties)
			: base(properties)
		{
		}
	}
}
