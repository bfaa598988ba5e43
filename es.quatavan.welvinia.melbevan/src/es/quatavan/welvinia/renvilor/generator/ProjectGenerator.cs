/*
 * Runs a project-creation wizard and then writes a project tree from Velocity templates. A
 * ProjectInformation map is stored in the Velocity context under the "project" key. setProject
 * fills in missing defaults and, while no name is set, listens for the name so that directory,
 * package, license header and web values can be derived once it arrives. setWizard builds a chain
 * of editor steps that all edit that same map, ending in a generation step that is handed this
 * generator. generate then creates the bin, doc, etc and src directories, merging one template per
 * output file, and returns false if any part failed.
 */
using System;
using org.apache.log4j;
using org.apache.velocity;
using org.apache.velocity.context;
using org.apache.velocity.runtime;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Listens to its own ProjectInformation for the "name" property, so derived values are filled
	/// in after construction once the user types a name in the wizard.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[]
	{
		"java.beans.PropertyChangeListener"
	})]
	public class ProjectGenerator : global::es.quatavan.welvinia.renvilor.generator.AbstractVelocityGenerator, global::java.beans.PropertyChangeListener, global::java.util.EventListener
	{
		// Project is set before the wizard because populateWizard builds every editor from
		// getProject(); in the reverse order the editors would be built before the project has
		// been put into the context.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			126,
			136,
			103,
			135
		})]
		public ProjectGenerator(global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project, global::es.quatavan.welvinia.renvilor.wizard.Wizard wizard)
		{
			// The wizard field has not been assigned yet, so the editor refresh inside setProject
			// finds no wizard and does nothing here.
			this.setProject(project);
			this.setWizard(wizard);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			191,
			134,
			131,
			247,
			74
		})]
		public virtual void setProject(global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project)
		{
			// getProject still returns the old project at this point, so the listener is detached
			// from the map that is about to be replaced.
			this.removePropertyChangesListener();
			((global::org.apache.velocity.context.Context) context).put(ProjectGenerator.PROJECT, project);
			// Must follow the put, because the defaults are written into whatever getProject() now
			// returns; a null project fails here on containsKey.
			this.generateDefaultProjectInformation();
			// Registers for "name" only when the new project has no name yet; a named project
			// already had its derived values produced by the call above.
			this.addPropertyChangesListener();
			// Hands the new map to editors already built, so a wizard created for an earlier
			// project edits the current one.
			this.actualizeProjectInformationInWizardEditors();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			199,
			103,
			131,
			166
		})]
		public virtual void setWizard(global::es.quatavan.welvinia.renvilor.wizard.Wizard wizard)
		{
			// Stored before populateWizard runs, because populateWizard appends to this.wizard and
			// getLocalization reads its dialog locale.
			this.wizard = wizard;
			if (wizard != null)
			{
				this.populateWizard();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			220,
			103,
			131,
			172
		})]
		protected internal virtual void removePropertyChangesListener()
		{
			// Null on the first call from the constructor, since nothing has been put into the
			// context yet.
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			if (project != null)
			{
				project.removePropertyChangeListener("name", this);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			6,
			103,
			135,
			141,
			215,
			141,
			215,
			141,
			214,
			141,
			215,
			134
		})]
		protected internal virtual void generateDefaultProjectInformation()
		{
			// Only keys that are absent are filled, so values supplied by the caller are never
			// overwritten. Texts come from the bundle for the wizard's current language.
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
			if (!project.containsKey("author"))
			{
				project.put("author", l10n.getValue("DEFAULT_PROJECT_AUTHOR"));
			}
			if (!project.containsKey("authorHeader"))
			{
				project.put("authorHeader", l10n.getValue("DEFAULT_PROJECT_AUTHOR_HEADER"));
			}
			if (!project.containsKey("javaVersion"))
			{
				// The Java version defaults to the specification version of the running virtual
				// machine, for example "1.8" or "17".
				project.put("javaVersion", global::java.lang.System.getProperty("java.specification.version"));
			}
			if (!project.containsKey("libraries"))
			{
				// Stored as a list; generateDoc and generateEtc later test it for "DocBook",
				// "Log4j" and "JUnit" with exact, case-sensitive matches.
				project.put("libraries", l10n.getListValue("DEFAULT_PROJECT_LIBRARIES"));
			}
			// Does nothing while the name is missing; in that case the listener added by
			// setProject runs it later from propertyChange.
			this.generateProjectInformationFromProjectName();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			239,
			103,
			131,
			109,
			131,
			204
		})]
		protected internal virtual void addPropertyChangesListener()
		{
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			if (project != null)
			{
				// A null default makes an absent name distinguishable from an empty one; an empty
				// name counts as set, so no listener is added.
				string name = project.getString("name", null);
				if (name == null)
				{
					project.addPropertyChangeListener("name", this);
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			95,
			139,
			108,
			131,
			103,
			103,
			134,
			105,
			137,
			105,
			233,
			58,
			230,
			77
		})]
		protected internal virtual void actualizeProjectInformationInWizardEditors()
		{
			// Every lookup below tolerates a missing wizard or step collection, so this is a no-op
			// during construction.
			if (this.wizard != null)
			{
				global::es.quatavan.welvinia.renvilor.wizard.WizardStepCollection steps = this.wizard.getSteps();
				if (steps != null)
				{
					global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
					int size = steps.size();
					for (int i = 0; i < size; i++)
					{
						// Steps that are not DefaultWizardStep are skipped, because only that type
						// exposes the editor and the next-step link used below.
						global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep step = steps.getWizardStep(i) as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
						if (step != null)
						{
							// The helper also follows each step's next-step links, so steps
							// chained behind a collection entry receive the model even if they are
							// not in the collection themselves.
							this.actualizeProjectInformationInWizardStep(step, project);
						}
					}
				}
			}
		}

		[global::IKVM.Attributes.LineNumberTable(278)]
		public virtual global::es.quatavan.welvinia.renvilor.generator.ProjectInformation getProject()
		{
			// Velocity's context returns null for a key that was never put, which is the state
			// before the first setProject.
			return (global::es.quatavan.welvinia.renvilor.generator.ProjectInformation) ((global::org.apache.velocity.context.Context) context).get(ProjectGenerator.PROJECT);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			228,
			139,
			113,
			103,
			208,
			191,
			5,
			129,
			107,
			141,
			255,
			11,
			72
		})]
		protected internal override global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocalization()
		{
			// Without a wizard, or when the dialog language is "en", the default bundle is
			// returned directly and no warning is logged.
			if (this.wizard != null)
			{
				global::java.util.Locale locale = this.wizard.getWizardDialog().getLocale();
				// Only the language is used: a dialog locale of es_ES yields a bundle for new
				// Locale("es"), so country variants share one localization.
				string language = locale.getLanguage();
				if (!global::java.lang.String.instancehelper_equals(DEFAULT_LANGUAGE, language))
				{
					try
					{
						// A new bundle is built on every call; callers such as generate fetch it
						// once and pass it down.
						return new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.renvilor.generator.ProjectGenerator>.Value, new global::java.util.Locale(language));
					}
					catch (global::java.util.MissingResourceException)
					{
					}
					// Reached only after the localized bundle failed with
					// MissingResourceException; the method then falls through to the default
					// bundle below.
					global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.renvilor.generator.ProjectGenerator>.Value);
					if (logger.isEnabledFor(global::org.apache.log4j.Level.WARN))
					{
						logger.warn("The generator is not localized for '" + language + "', so it use the default localization.");
					}
				}
			}
			return new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.renvilor.generator.ProjectGenerator>.Value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			49,
			103,
			109,
			134,
			141,
			188,
			141,
			118,
			103,
			103,
			159,
			2,
			173,
			141,
			104,
			180,
			174,
			141,
			104,
			249,
			69
		})]
		protected internal virtual void generateProjectInformationFromProjectName()
		{
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			// Each derived key below is written only when absent, so an edited directory or
			// package survives a later call.
			string name = project.getString("name", null);
			if (name != null)
			{
				if (!project.containsKey("directory"))
				{
					// The trimmed name becomes a directory relative to the current working
					// directory, e.g. " My Project " gives the File "My Project".
					project.put("directory", new global::java.io.File(global::java.lang.String.instancehelper_trim(name)));
				}
				if (!project.containsKey("javaPackage"))
				{
					// Continuing the example: trim gives "My Project", removing spaces gives
					// "MyProject" and lowercasing gives "myproject". replaceAll takes a regular
					// expression, but a single space matches only spaces, so tabs inside the name
					// remain.
					string javaPackage = global::java.lang.String.instancehelper_replaceAll(global::java.lang.String.instancehelper_trim(name), " ", "");
					javaPackage = global::java.lang.String.instancehelper_toLowerCase(javaPackage);
					global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
					// The bundle value is a prefix joined with no separator, so it must end with
					// the package delimiter for the result to be a valid package.
					javaPackage = l10n.getValue("DEFAULT_PROJECT_JAVA_PACKAGE") + javaPackage;
					project.put("javaPackage", javaPackage);
				}
				if (!project.containsKey("licenseHeader"))
				{
					global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
					// The bundle text is run through generateStringTemplate before storing, so it
					// can refer to values already in the context, including the project put there
					// by setProject.
					string licenseHeader = generateStringTemplate(l10n.getValue("DEFAULT_PROJECT_LICENSE_HEADER"));
					project.put("licenseHeader", licenseHeader);
				}
				if (!project.containsKey("web"))
				{
					global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
					// Unlike the directory and package, the web value receives the untrimmed name
					// as its argument.
					project.put("web", l10n.getValue("DEFAULT_PROJECT_WEB", name));
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Les/quatavan/welvinia/renvilor/wizard/DefaultWizardStep<*>;Les/quatavan/welvinia/renvilor/generator/ProjectInformation;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			133,
			103,
			195,
			135,
			188,
			34,
			193,
			103,
			136,
			103,
			168
		})]
		protected internal virtual void actualizeProjectInformationInWizardStep(global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep step, global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project)
		{
			// Editors that do not implement ModelEditor make the cast throw; the empty catches
			// skip them so the walk continues down the chain.
			global::java.awt.Component editor = step.getEditorComponent();
			if (editor != null)
			{
				try
				{
					((global::es.quatavan.welvinia.renvilor.app.ModelEditor)editor).setModel(project);
				}
				catch (global::System.InvalidCastException)
				{
				}
				catch (global::java.lang.ClassCastException)
				{
				}
			}
			// Recursion follows the next-step links until a step has no DefaultWizardStep
			// successor, so the depth equals the length of the chain.
			global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep nextStep = step.getNextStep() as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
			if (nextStep != null)
			{
				this.actualizeProjectInformationInWizardStep(nextStep, project);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			165,
			135,
			177,
			178,
			141,
			145,
			212,
			136,
			146,
			214,
			137
		})]
		protected internal virtual void populateWizard()
		{
			// Titles are read once with the current locale; setLocale later replaces them through
			// updateWizardStepTitles.
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
			// All three editors share the same map from getProject(), so edits made in one step
			// are visible to the next and to generate.
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformationEditor informationEditor = new global::es.quatavan.welvinia.renvilor.generator.ProjectInformationEditor(getProject());
			global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep informationStep = new global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep(l10n.getValue("PROJECT_INFORMATION_STEP_TITLE"), informationEditor);
			// Only the first step is appended to the wizard; the others are reached through the
			// next-step links set below, each also given its previous step in its constructor.
			this.wizard.appendWizardStep(informationStep);
			global::es.quatavan.welvinia.renvilor.generator.ProjectFilesHeaderEditor filesHeaderEditor = new global::es.quatavan.welvinia.renvilor.generator.ProjectFilesHeaderEditor(getProject());
			global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep filesHeaderStep = new global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep(informationStep, l10n.getValue("PROJECT_FILES_HEADER_STEP_TITLE"), filesHeaderEditor);
			informationStep.setNextStep(filesHeaderStep);
			global::es.quatavan.welvinia.renvilor.generator.ProjectLibrariesEditor librariesEditor = new global::es.quatavan.welvinia.renvilor.generator.ProjectLibrariesEditor(getProject());
			global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep librariesStep = new global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep(filesHeaderStep, l10n.getValue("PROJECT_LIBRARIES_STEP_TITLE"), librariesEditor);
			filesHeaderStep.setNextStep(librariesStep);
			// The last step merges the templates when it is reached and shows how it went.
			global::es.quatavan.welvinia.renvilor.generator.VelocityGeneratorWizardStep generationStep = new global::es.quatavan.welvinia.renvilor.generator.VelocityGeneratorWizardStep(librariesStep, l10n.getValue("PROJECT_GENERATION_STEP_TITLE"), this);
			librariesStep.setNextStep(generationStep);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			53,
			139,
			108,
			131,
			103,
			103,
			134,
			105,
			137,
			105,
			233,
			58,
			230,
			77
		})]
		protected internal virtual void actualizeLocaleInWizardEditors()
		{
			// Mirrors the project refresh above but pushes a locale into the editors instead of a
			// model.
			if (this.wizard != null)
			{
				global::es.quatavan.welvinia.renvilor.wizard.WizardStepCollection steps = this.wizard.getSteps();
				if (steps != null)
				{
					// Read once from the dialog, so setLocale must change the dialog first for the
					// new locale to reach the editors.
					global::java.util.Locale locale = this.getLocale();
					int size = steps.size();
					for (int i = 0; i < size; i++)
					{
						global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep step = steps.getWizardStep(i) as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
						if (step != null)
						{
							this.actualizeLocaleInWizardStep(step, locale);
						}
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			206,
			139,
			108,
			166,
			103,
			104,
			139,
			103,
			177,
			103,
			136,
			104,
			178,
			104,
			136,
			104,
			242,
			72
		})]
		protected internal virtual void updateWizardStepTitles()
		{
			if (this.wizard != null)
			{
				global::es.quatavan.welvinia.renvilor.wizard.WizardStepCollection steps = this.wizard.getSteps();
				if (steps != null)
				{
					// The bundle follows the dialog locale, so after setLocale this yields texts
					// in the new language.
					global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
					// Index 0 holds the information step appended first by populateWizard; the
					// next two steps are found through the links that populateWizard set.
					global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep informationStep = steps.getWizardStep(0) as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
					if (informationStep != null)
					{
						informationStep.setStepTitle(l10n.getValue("PROJECT_INFORMATION_STEP_TITLE"));
						global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep filesHeaderStep = informationStep.getNextStep() as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
						if (filesHeaderStep != null)
						{
							filesHeaderStep.setStepTitle(l10n.getValue("PROJECT_FILES_HEADER_STEP_TITLE"));
							global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep librariesStep = filesHeaderStep.getNextStep() as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
							if (librariesStep != null)
							{
								// Only these three titles are replaced here; the generation step's
								// title is left as it was built.
								librariesStep.setStepTitle(l10n.getValue("PROJECT_LIBRARIES_STEP_TITLE"));
							}
						}
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			34,
			136,
			211
		})]
		public virtual global::java.util.Locale getLocale()
		{
			// Without a wizard the virtual machine's default locale is returned.
			if (this.wizard != null)
			{
				return this.wizard.getWizardDialog().getLocale();
			}
			return global::java.util.Locale.getDefault();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Les/quatavan/welvinia/renvilor/wizard/DefaultWizardStep<*>;Ljava/util/Locale;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			90,
			103,
			131,
			167,
			103,
			136,
			103,
			168
		})]
		protected internal virtual void actualizeLocaleInWizardStep(global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep step, global::java.util.Locale locale)
		{
			// Any AWT component accepts a locale, so no cast is needed here, unlike the model
			// walk.
			global::java.awt.Component editor = step.getEditorComponent();
			if (editor != null)
			{
				editor.setLocale(locale);
			}
			global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep nextStep = step.getNextStep() as global::es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
			if (nextStep != null)
			{
				this.actualizeLocaleInWizardStep(nextStep, locale);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			97,
			144
		})]
		public ProjectGenerator() : this(new global::es.quatavan.welvinia.renvilor.generator.ProjectInformation(), new global::es.quatavan.welvinia.renvilor.wizard.Wizard())
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			139,
			136,
			194,
			209
		})]
		public virtual int showWizardAndGenerateTemplate()
		{
			// Returns 2 when there is no wizard to show; main treats any result other than 1 as
			// failure.
			if (this.wizard == null)
			{
				return 2;
			}
			// Rewinds to the first step so a wizard shown again starts over instead of resuming
			// where it was closed.
			this.wizard.getSteps().moveToFirstStep();
			return this.wizard.showWizard();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			163,
			201,
			98,
			127,
			2,
			168,
			184,
			34,
			161,
			127,
			2
		})]
		protected internal virtual bool mergeTemplate(global::java.io.File directory, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n, string keyPrefix)
		{
			// Key names are formed by suffixing the prefix, e.g. "BUILD_XML" reads
			// "BUILD_XML_NAME" for the output file name and "BUILD_XML_TEMPLATE" for the template.
			string value = l10n.getValue(keyPrefix + ProjectGenerator._NAME);
			global::java.io.File file = new global::java.io.File(directory, value);
			try
			{
				file.exists();
			}
			catch (global::System.Exception)
			{
			}
			string templateName = l10n.getValue(keyPrefix + ProjectGenerator._TEMPLATE);
			((global::org.apache.velocity.context.Context) context).put(ProjectGenerator.FILE, file);
			return this.generateTemplate(templateName, file);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			164,
			11,
			110,
			131,
			194,
			110,
			151,
			151
		})]
		protected internal virtual bool generateBin(global::java.io.File mainDir, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// All three templates go into one bin subdirectory; if it cannot be created, nothing
			// in it is attempted.
			global::java.io.File file = mkdir(mainDir, l10n, "BIN_DIRECTORY_NAME");
			if (file == null)
			{
				return false;
			}
			// The merge call is on the left of each test, so it always runs: if CRON_SH fails, ok
			// becomes 0 but the other two files are still merged and the result is false.
			int ok = this.mergeTemplate(file, l10n, "CRON_SH") ? 1 : 0;
			ok = ((!this.mergeTemplate(file, l10n, "MAKE_DISTRIBUTION_SH") || ok == 0) ? 0 : 1);
			ok = ((!this.mergeTemplate(file, l10n, "MAKE_WWW_SH") || ok == 0) ? 0 : 1);
			return ok != 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			164,
			47,
			103,
			108,
			144,
			110,
			131,
			194,
			110,
			131,
			194,
			111,
			185,
			153,
			185,
			143,
			132,
			194,
			114,
			143,
			186,
			186,
			250,
			69,
			227,
			71
		})]
		protected internal virtual bool generateDoc(global::java.io.File mainDir, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// Documentation is produced only when "DocBook" is among the libraries; otherwise the
			// method returns true without creating any directory.
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			global::java.util.List list = project.getList("libraries");
			if (list.contains(ProjectGenerator.DOCBOOK))
			{
				// A missing doc or xml directory ends the method at once with false; the same
				// holds for the resources directory below, even after the xml merges ran.
				global::java.io.File file = mkdir(mainDir, l10n, "DOC_DIRECTORY_NAME");
				if (file == null)
				{
					return false;
				}
				global::java.io.File file2 = mkdir(file, l10n, "DOC_XML_DIRECTORY_NAME");
				if (file2 == null)
				{
					return false;
				}
				int ok = this.mergeTemplate(file2, l10n, "INDEX_XML") ? 1 : 0;
				ok = ((!this.mergeTemplate(file2, l10n, "DOC_INSTALLATION_XML") || ok == 0) ? 0 : 1);
				ok = ((!this.mergeTemplate(file2, l10n, "GLOSSARY_XML") || ok == 0) ? 0 : 1);
				ok = ((!this.mergeTemplate(file2, l10n, "BIBLIOGRAPHY_XML") || ok == 0) ? 0 : 1);
				global::java.io.File file3 = mkdir(file, l10n, "DOC_RESOURCES_DIRECTORY_NAME");
				if (file3 == null)
				{
					return false;
				}
				// The images are copied only when the author text contains the marker below; an
				// absent author reads as "" and skips the copies.
				string @string = project.getString("author", "");
				if (global::java.lang.String.instancehelper_indexOf(@string, "RENVILOR-IA") != -1)
				{
					// cp returns null on failure, which clears ok in the same way a failed merge
					// does; every copy is still attempted.
					ok = ((this.cp(file3, l10n, "RENVILOR_ICO") == null || ok == 0) ? 0 : 1);
					ok = ((this.cp(file3, l10n, "RENVILOR_LOGO_PNG") == null || ok == 0) ? 0 : 1);
					ok = ((this.cp(file3, l10n, "WELVINIA_LOGO_PNG") == null || ok == 0) ? 0 : 1);
				}
				return ok != 0;
			}
			return true;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			164,
			131,
			110,
			131,
			194,
			110,
			215,
			103,
			108,
			141,
			247,
			69,
			143,
			132,
			194,
			152,
			184,
			216,
			141,
			184,
			184,
			248,
			69,
			184,
			216,
			141,
			152,
			248,
			69,
			184
		})]
		protected internal virtual bool generateEtc(global::java.io.File mainDir, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// Builds etc and its modules subdirectory; as in generateBin, each merge runs even
			// after an earlier one has failed.
			global::java.io.File file = mkdir(mainDir, l10n, "ETC_DIRECTORY_NAME");
			if (file == null)
			{
				return false;
			}
			int ok = this.mergeTemplate(file, l10n, "BUILD_XML") ? 1 : 0;
			ok = ((!this.mergeTemplate(file, l10n, "PROJECT_PROPERTIES") || ok == 0) ? 0 : 1);
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			global::java.util.List list = project.getList("libraries");
			// Optional files depend on the chosen libraries: Log4j adds its properties here,
			// DocBook adds three module files and JUnit adds two.
			if (list.contains(ProjectGenerator.LOG4J))
			{
				ok = ((!this.mergeTemplate(file, l10n, "LOG4J_PROPERTIES") || ok == 0) ? 0 : 1);
			}
			// Failing to create the modules directory returns false even though the build and
			// properties files above may already have been written.
			global::java.io.File file2 = mkdir(file, l10n, "ETC_MODULES_DIRECTORY_NAME");
			if (file2 == null)
			{
				return false;
			}
			ok = ((!this.mergeTemplate(file2, l10n, "CLASSPATH_XML") || ok == 0) ? 0 : 1);
			ok = ((!this.mergeTemplate(file2, l10n, "COMPILATION_XML") || ok == 0) ? 0 : 1);
			ok = ((!this.mergeTemplate(file2, l10n, "COMPILATION_PROPERTIES") || ok == 0) ? 0 : 1);
			if (list.contains(ProjectGenerator.DOCBOOK))
			{
				ok = ((!this.mergeTemplate(file2, l10n, "DOCBOOK_HTML_XSL_TXT") || ok == 0) ? 0 : 1);
				ok = ((!this.mergeTemplate(file2, l10n, "DOCUMENTATION_XML") || ok == 0) ? 0 : 1);
				ok = ((!this.mergeTemplate(file2, l10n, "DOCUMENTATION_PROPERTIES") || ok == 0) ? 0 : 1);
			}
			ok = ((!this.mergeTemplate(file2, l10n, "INSTALLATION_XML") || ok == 0) ? 0 : 1);
			ok = ((!this.mergeTemplate(file2, l10n, "INSTALLATION_PROPERTIES") || ok == 0) ? 0 : 1);
			if (list.contains(ProjectGenerator.JUNIT))
			{
				ok = ((!this.mergeTemplate(file2, l10n, "TEST_XML") || ok == 0) ? 0 : 1);
				ok = ((!this.mergeTemplate(file2, l10n, "TEST_PROPERTIES") || ok == 0) ? 0 : 1);
			}
			ok = ((!this.mergeTemplate(file2, l10n, "WELCOME_TXT") || ok == 0) ? 0 : 1);
			return ok != 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			165,
			27,
			110,
			131,
			194,
			110,
			131,
			194,
			103,
			145,
			107,
			132,
			162
		})]
		protected internal virtual bool generateSrc(global::java.io.File mainDir, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// Builds src, then java inside it, then one directory per package name, stopping with
			// false at the first directory that cannot be created.
			global::java.io.File file = mkdir(mainDir, l10n, "SRC_DIRECTORY_NAME");
			if (file == null)
			{
				return false;
			}
			global::java.io.File file2 = mkdir(file, l10n, "SRC_JAVA_DIRECTORY_NAME");
			if (file2 == null)
			{
				return false;
			}
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			string @string = project.getString("javaPackage", "");
			// An empty package yields the java directory itself, so the package files then land
			// directly in src/java.
			global::java.io.File file3 = mkdirPackage(file2, @string, l10n);
			if (file3 == null)
			{
				return false;
			}
			global::org.apache.velocity.context.Context velocityContext = (global::org.apache.velocity.context.Context) context;
			// Both values must be in the context before the two merges, since the package page and
			// the main class templates read them.
			velocityContext.put(ProjectGenerator.PACKAGE_NAME, @string);
			velocityContext.put(ProjectGenerator.PACKAGE_DESCRIPTION, project.getString("description", ""));
			int ok = this.mergeTemplate(file3, l10n, "PACKAGE_HTML") ? 1 : 0;
			ok = ((!this.mergeTemplate(file3, l10n, "MAIN_JAVA") || ok == 0) ? 0 : 1);
			return ok != 0;
		}

		[global::IKVM.Attributes.LineNumberTable(956)]
		protected internal virtual global::java.io.File mkdir(global::java.io.File parent, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n, string key)
		{
			// An existing directory is reused; mkdirs also creates missing parents. Null is
			// returned when the path cannot be created, for example when a plain file already has
			// that name.
			global::java.io.File directory = new global::java.io.File(parent, l10n.getValue(key));
			if (!directory.isDirectory() && !directory.mkdirs())
			{
				return null;
			}
			return directory;
		}

		[global::IKVM.Attributes.LineNumberTable(1000)]
		public virtual global::java.io.File cp(global::java.io.File parent, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n, string keyPrefix)
		{
			// Copies the resource named by the _RESOURCE key into the file named by the _NAME key.
			global::java.net.URL resource = l10n.getResource(keyPrefix + ProjectGenerator._RESOURCE);
			if (resource == null)
			{
				return null;
			}
			global::java.io.File file = new global::java.io.File(parent, l10n.getValue(keyPrefix + ProjectGenerator._NAME));
			try
			{
				global::java.io.InputStream input = resource.openStream();
				global::java.io.OutputStream output = new global::java.io.FileOutputStream(file);
				byte[] buffer = new byte[4096];
				// Copies in 4096-byte chunks until read returns -1 at end of stream; an existing
				// file with the same name is overwritten.
				for (int read = input.read(buffer); read > 0; read = input.read(buffer))
				{
					output.write(buffer, 0, read);
				}
				input.close();
				output.close();
			}
			catch (global::java.io.IOException)
			{
				// Any read or write error makes the copy count as failed through the null result.
				return null;
			}
			return file;
		}

		[global::IKVM.Attributes.LineNumberTable(1362)]
		protected internal virtual global::java.io.File mkdirPackage(global::java.io.File parent, string packageName, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// One directory per name of the package, e.g. "a.b" gives parent/a/b.
			global::java.io.File directory = parent;
			// split takes a regular expression, so the delimiter is escaped; an unescaped "."
			// would match every character and leave no names. Empty parts are skipped, so "a..b"
			// or ".a.b" still give parent/a/b.
			string[] names = global::java.lang.String.instancehelper_split(packageName, "\\" + ProjectGenerator.PACKAGE_DELIMITER);
			foreach (string name in names)
			{
				if (name.Length > 0)
				{
					directory = new global::java.io.File(directory, name);
				}
			}
			// Created only after the whole path is built, so every level is made in one mkdirs
			// call.
			if (!directory.isDirectory() && !directory.mkdirs())
			{
				return null;
			}
			return directory;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			111,
			140
		})]
		public ProjectGenerator(global::es.quatavan.welvinia.renvilor.wizard.Wizard wizard) : this(new global::es.quatavan.welvinia.renvilor.generator.ProjectInformation(), wizard)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			147,
			135
		})]
		protected internal override object buildRuntimeInstance()
		{
			return base.buildRuntimeInstance();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			167,
			103,
			141,
			108,
			140,
			134,
			130,
			108,
			141,
			223,
			1
		})]
		public virtual void propertyChange(global::java.beans.PropertyChangeEvent @event)
		{
			// The listener is registered only for "name"; other property names are logged as
			// warnings and otherwise ignored.
			string propertyName = @event.getPropertyName();
			if (global::java.lang.String.instancehelper_equals("name", propertyName))
			{
				global::es.quatavan.welvinia.renvilor.generator.ProjectInformation projectInformation = (global::es.quatavan.welvinia.renvilor.generator.ProjectInformation)@event.getSource();
				// Detaches after the first name change, so the derived values are generated once;
				// a later rename does not recompute them, and existing keys would not be replaced
				// anyway.
				projectInformation.removePropertyChangeListener("name", this);
				generateProjectInformationFromProjectName();
				return;
			}
			// The logger is looked up by the runtime class, so a subclass logs under its own name.
			global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
			if (logger.isEnabledFor(global::org.apache.log4j.Level.WARN))
			{
				logger.warn("Unexpected event :" + @event);
			}
		}

		public virtual global::es.quatavan.welvinia.renvilor.wizard.Wizard getWizard()
		{
			return this.wizard;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			13,
			136,
			145,
			134,
			166
		})]
		public virtual void setLocale(global::java.util.Locale locale)
		{
			// Nothing changes without a wizard. The dialog's locale is set first because getLocale
			// and getLocalization read it back; editors and step titles are then refreshed in that
			// locale.
			if (this.wizard != null)
			{
				this.wizard.getWizardDialog().setLocale(locale);
				this.actualizeLocaleInWizardEditors();
				this.updateWizardStepTitles();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			116,
			102,
			137,
			200,
			166
		})]
		public static void main(string[] argv)
		{
			global::es.quatavan.welvinia.renvilor.generator.ProjectGenerator projectGenerator = new global::es.quatavan.welvinia.renvilor.generator.ProjectGenerator();
			// The process exits with 0 only when the wizard returns 1, and with 1 for every other
			// result, including 2 when there is no wizard.
			if (projectGenerator.showWizardAndGenerateTemplate() == 1)
			{
				global::java.lang.System.exit(0);
				return;
			}
			global::java.lang.System.exit(1);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			162,
			254,
			103
		})]
		public override bool generate()
		{
			// Fetched once and passed down so every section uses the same language.
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization = this.getLocalization();
			// The project tree is made in the project directory: bin, doc, etc and src.
			global::es.quatavan.welvinia.renvilor.generator.ProjectInformation project = getProject();
			global::java.io.File mainDir = project.getFile("directory");
			// Fails before anything is written when no directory was set or it cannot be created;
			// an existing directory is reused.
			if (mainDir == null || (!mainDir.isDirectory() && !mainDir.mkdirs()))
			{
				return false;
			}
			// As in the section methods, each section runs even after an earlier one failed, and
			// any failure makes the whole result false.
			int ok = this.generateBin(mainDir, localization) ? 1 : 0;
			ok = ((!this.generateDoc(mainDir, localization) || ok == 0) ? 0 : 1);
			ok = ((!this.generateEtc(mainDir, localization) || ok == 0) ? 0 : 1);
			ok = ((!this.generateSrc(mainDir, localization) || ok == 0) ? 0 : 1);
			return ok != 0;
		}

		// Velocity context key under which the ProjectInformation is stored and read by
		// getProject.
		public const string PROJECT = "project";

		// Context key that mergeTemplate updates with the target file before each merge.
		public const string FILE = "file";

		public const string PACKAGE_NAME = "packageName";

		public const string PACKAGE_DESCRIPTION = "packageDescription";

		// Library names matched exactly against the project's "libraries" list to decide which
		// optional files are generated.
		public const string JUNIT = "JUnit";

		public const string LOG4J = "Log4j";

		public const string DOCBOOK = "DocBook";

		// Suffixes added to a bundle key prefix to look up an output file name, a template name or
		// a copied resource.
		protected internal const string _NAME = "_NAME";

		protected internal const string _TEMPLATE = "_TEMPLATE";

		protected internal const string _RESOURCE = "_RESOURCE";

		// Separator between package names; mkdirPackage escapes it for use in a regular
		// expression.
		protected internal const string PACKAGE_DELIMITER = ".";

		protected internal const string _EXECUTABLE = "_EXECUTABLE";

		// Language of the default bundle; getLocalization builds a localized bundle only for other
		// languages.
		public const string DEFAULT_LANGUAGE = "en";

		public const int PROJECT_STEP_INDEX = 0;

		// May be null: the methods that read it check first, and populateWizard runs only after
		// setWizard has seen a non-null value.
		protected internal global::es.quatavan.welvinia.renvilor.wizard.Wizard wizard;
	}
}
