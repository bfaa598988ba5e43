using java.awt;
using java.io;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// First step of a performance project: the basic generator settings (base folder,
	/// institution specification, project name, what to generate). The agent builder project of
	/// the generated project is the file named after the project in the base folder.
	/// </summary>
	public class PerformanceProjectGeneratorWizardStep : AbstractGeneratorWizardStep
	{
		public const string ABUILDER_PROJECT_EXTENSION = ".abp";

		public PerformanceProjectGeneratorWizardStep(PerformanceProjectGeneratorProperties properties) : base(properties)
		{
		}

		protected internal override Component buildStepEditor()
		{
			return new BasicPropertiesEditorPanel(properties);
		}

		protected internal override void localizeStepEditor(DoubleResourceBundle drb)
		{
			((BasicPropertiesEditorPanel)getEditorComponent()).setLocale(getEditorComponent().getLocale());
		}

		/// <summary>
		/// The project file in the base folder, named after the project; null until both are set.
		/// </summary>
		public virtual File getABuilderProjectFile()
		{
			File baseDir = properties.getFile("BaseDir");
			string name = properties.getString("ProjectName");
			if (baseDir == null || name == null || name.Trim().Length == 0)
			{
				return null;
			}
			return new File(baseDir, name.Trim() + ABUILDER_PROJECT_EXTENSION);
		}
	}
}
