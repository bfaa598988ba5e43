/*
 * Swing actions for the agent builder's project menu: creating, opening and reopening a project,
 * exporting and importing platform properties, inserting agent types, platforms and experiments,
 * and launching an experiment. Each action works on the shared AgentBuilder, reading the current
 * project and its file from the properties object and reaching sibling actions through
 * getABuilderAction, so opening and reopening both end in OpenABuilderProjectAction.openProject.
 * The insert and import actions start disabled and listen to the "aBuilder.project" property, so
 * they are enabled only while a project is set. Import and extension-based insertion apply their
 * change as an undoable edit and then register it with addEdit; the other insert and launch
 * actions hand the work to the wizard factory.
 */
using System;
using System.Runtime.CompilerServices;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.util;
using javax.swing;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;
using ikvm.@internal;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using IKVM.Attributes;
using IKVM.Runtime;
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	/// <summary>
	/// Starts a new project through the wizard, closing any open project first and putting the
	/// previous project back if the wizard does not finish.
	/// </summary>
	[Serializable]
	public class NewABuilderProjectAction : AbstractABuilderAction
	{
		[LineNumberTable(new byte[] {
			52,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NewABuilderProjectAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		/// <summary>
		/// The current project and its file are captured before anything changes, because both are
		/// needed to restore the state when the wizard returns something other than 1.
		/// </summary>
		[LineNumberTable(new byte[] {
			70,
			108,
			103,
			103,
			131,
			214,
			135,
			136,
			225,
			69,
			103,
			105,
			109,
			105,
			133,
			168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			ABuilderProperties properties = this.agentBuilder.getProperties();
			ABuilderProject currentProject = properties.getProject();
			File projectFile = properties.getProjectFile();
			if (currentProject != null)
			{
				// With an open project, the registered close action runs first on the same event.
				CloseABuilderProjectAction action = (CloseABuilderProjectAction)this.agentBuilder.getABuilderAction(ClassLiteral<CloseABuilderProjectAction>.Value);
				action.actionPerformed(@event);
				// If a project is still set after the close action has run, the new-project flow
				// stops here.
				if (properties.getProject() != null)
				{
					return;
				}
			}
			ABuilderProject newProject = new ABuilderProject();
			// The empty project is installed with a null file, so the wizard works on it as the
			// current project and it has no file yet.
			properties.setProject(newProject, null);
			ABuilderWizardFactory wizardFactory = this.agentBuilder.getWizardFactory();
			int exitCode = wizardFactory.showWizardForProject();
			// Any wizard result other than 1 puts back the pair captured at the start; for
			// example, a previous project P with file f is set again as (P, f).
			if (exitCode != 1)
			{
				properties.setProject(currentProject, projectFile);
			}
		}
	}

	/// <summary>
	/// Opens a project file chosen by the user, offering to save unsaved changes first; openProject
	/// is also the entry point the reopen action uses.
	/// </summary>
	[Serializable]
	public class OpenABuilderProjectAction : AbstractABuilderAction
	{
		[LineNumberTable(new byte[] {
			64,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpenABuilderProjectAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		/// <summary>
		/// Returns true after the project has been parsed and installed, and false after showing an
		/// error dialog.
		/// </summary>
		[LineNumberTable(new byte[] {
			160,
			78,
			236,
			69,
			102,
			108,
			104,
			134,
			135,
			141,
			245,
			69,
			140,
			109,
			138,
			135,
			156,
			130,
			174,
			255,
			15,
			71
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool openProject(File file)
		{
			ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
			try
			{
				// External general and parameter entities are turned off, so the parser does not
				// resolve entity references to outside resources while reading the project XML.
				SAXBuilder builder = new SAXBuilder();
				builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				// The stream is closed right after the document is built; every step after that
				// works on the in-memory JDOM tree.
				BufferedInputStream reader = new BufferedInputStream(new FileInputStream(file));
				Document document = builder.build(reader);
				reader.close();
				// Conversion happens before any preference or property is touched, so a parse or
				// conversion failure leaves the working directory, current project and opened-file
				// list unchanged.
				XMLABuilderProjectFormatter formatter = new XMLABuilderProjectFormatter();
				formatter.setAgentBuilder(this.agentBuilder);
				ABuilderProject project = formatter.toABuilderProject(document.getRootElement(), file.getParentFile());
				userPreferences.setWorkingDirectory(file.getParentFile());
				ABuilderProperties properties = this.agentBuilder.getProperties();
				// The file is stored alongside the project, unlike the new-project action, which
				// passes null.
				properties.setProject(project, file);
				// Only a successful open adds the file to the opened-project list.
				userPreferences.addOpenedProjectFile(file);
				return true;
			}
			catch (System.Exception throwable)
			{
				// Any failure in reading, parsing or converting lands here; the file and the
				// converted exception are the arguments of the localized OPEN_ERROR_MESSAGE text.
				System.Exception exception = ByteCodeHelper.MapException<System.Exception>(throwable, ByteCodeHelper.MapFlags.None);
				DoubleResourceBundle l10n = userPreferences.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
				JOptionPane.showMessageDialog(null, l10n.getValue("OPEN_ERROR_MESSAGE", new object[]
				{
					file,
					exception
				}), l10n.getValue("OPEN_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
				return false;
			}
		}

		/// <summary>
		/// The save prompt appears only when a project exists and is marked modified; otherwise the
		/// action goes straight to the file chooser.
		/// </summary>
		[LineNumberTable(new byte[] {
			80,
			140,
			173,
			108,
			103,
			142,
			255,
			12,
			72,
			132,
			215,
			136,
			233,
			69,
			225,
			69,
			216,
			109,
			222,
			116,
			132,
			169
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
			DoubleResourceBundle l10n = userPreferences.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
			ABuilderProperties properties = this.agentBuilder.getProperties();
			ABuilderProject project = properties.getProject();
			if (project != null && properties.isProjectModified())
			{
				int res = JOptionPane.showConfirmDialog((java.awt.Component)@event.getSource(), l10n.getValue("SAVE_PROJECT_BEFORE_OPEN_MESSAGE"), l10n.getValue("SAVE_PROJECT_BEFORE_OPEN_TITLE"), JOptionPane.YES_NO_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				// JOptionPane returns 0 for Yes, 1 for No, 2 for Cancel and -1 when the dialog is
				// closed; Yes runs the save action and then continues, 1 continues without saving,
				// and Cancel or closing stops here.
				if (res == JOptionPane.YES_OPTION)
				{
					SaveABuilderProjectAction action = (SaveABuilderProjectAction)this.agentBuilder.getABuilderAction(ClassLiteral<SaveABuilderProjectAction>.Value);
					action.actionPerformed(@event);
				}
				else if (res != 1)
				{
					return;
				}
			}
			// The chooser starts in the remembered working directory and filters on the localized
			// project extension.
			RENVILORFileChooser fileChooser = new RENVILORFileChooser(userPreferences.getWorkingDirectory(), userPreferences.getUserLocale());
			fileChooser.setLocale(userPreferences.getUserLocale());
			fileChooser.addFilterByExtension(l10n.getValue("ABUILDER_PROJECT_EXTENSION"), l10n.getValue("ABUILDER_PROJECT_EXTENSION_DESCRIPTION"));
			File file = fileChooser.showLoadDialog((java.awt.Component)@event.getSource());
			// A null file means the chooser was cancelled, and nothing else happens.
			if (file != null)
			{
				// openProject reports its own failures in a dialog, so nothing more is done with
				// its result.
				this.openProject(file);
			}
		}
	}

	/// <summary>
	/// Reopens a project picked from the list of previously opened files, through the same save
	/// prompt and the same openProject path as the open action.
	/// </summary>
	[Serializable]
	public class ReOpenABuilderProjectAction : AbstractABuilderAction
	{
		[LineNumberTable(new byte[] {
			51,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReOpenABuilderProjectAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] {
			67,
			140,
			173,
			108,
			103,
			142,
			255,
			12,
			72,
			132,
			215,
			136,
			233,
			69,
			225,
			69,
			104,
			137,
			255,
			3,
			73,
			255,
			26,
			73,
			137,
			215,
			207
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
			DoubleResourceBundle l10n = userPreferences.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
			ABuilderProperties properties = this.agentBuilder.getProperties();
			ABuilderProject currentProject = properties.getProject();
			if (currentProject != null && properties.isProjectModified())
			{
				// Same Yes, No and Cancel prompt as the open action: Yes saves first, No goes on,
				// anything else aborts.
				int res = JOptionPane.showConfirmDialog((java.awt.Component)@event.getSource(), l10n.getValue("SAVE_PROJECT_BEFORE_OPEN_MESSAGE"), l10n.getValue("SAVE_PROJECT_BEFORE_OPEN_TITLE"), JOptionPane.YES_NO_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
				if (res == JOptionPane.YES_OPTION)
				{
					SaveABuilderProjectAction action = (SaveABuilderProjectAction)this.agentBuilder.getABuilderAction(ClassLiteral<SaveABuilderProjectAction>.Value);
					action.actionPerformed(@event);
				}
				else if (res != JOptionPane.NO_OPTION)
				{
					return;
				}
			}
			java.util.List openedFiles = userPreferences.getOpenedProjectFiles();
			// An empty list shows an error dialog instead of the picker.
			if (openedFiles.isEmpty())
			{
				JOptionPane.showMessageDialog(null, l10n.getValue("REOPEN_ERROR_MESSAGE"), l10n.getValue("REOPEN_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
			else
			{
				// The picker lists the files with the first one preselected; it returns null when
				// cancelled or closed, and the File type check below skips that case and anything
				// that is not a File.
				object res = JOptionPane.showInputDialog((java.awt.Component)@event.getSource(), l10n.getValue("REOPEN_PROJECT_MESSAGE"), l10n.getValue("REOPEN_PROJECT_TITLE"), JOptionPane.PLAIN_MESSAGE, null, openedFiles.toArray(), openedFiles.get(0));
				if (res is File)
				{
					// Delegating to the registered open action reuses its parsing, error dialog
					// and preference updates.
					OpenABuilderProjectAction action2 = (OpenABuilderProjectAction)this.agentBuilder.getABuilderAction(ClassLiteral<OpenABuilderProjectAction>.Value);
					action2.openProject((File)res);
				}
			}
		}
	}

	/// <summary>
	/// Writes the platform held by the base action to an XML file chosen by the user.
	/// </summary>
	[Serializable]
	public class ExportPlatformPropertiesAction : AbstractPlatformPropertiesAction
	{
		[LineNumberTable(new byte[] {
			64,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExportPlatformPropertiesAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		/// <summary>
		/// Uses its own working-directory key, "aBuilder.platform.working.directory", separate from
		/// the project working directory, so the platform chooser remembers its own location.
		/// </summary>
		[LineNumberTable(new byte[] {
			81,
			103,
			172,
			252,
			70,
			108,
			253,
			69,
			104,
			134,
			242,
			70,
			141,
			178,
			169,
			167,
			103,
			109,
			169,
			107,
			251,
			75,
			226,
			55,
			130,
			255,
			13,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doPlatformAction()
		{
			DoubleResourceBundle l10n = this.getLocalizedResources();
			ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
			RENVILORFileChooser fileChooser = new RENVILORFileChooser(userPreferences.getWorkingDirectoryOf("aBuilder.platform.working.directory"), l10n.getLocale());
			fileChooser.setLocale(userPreferences.getUserLocale());
			fileChooser.addFilterByExtension(l10n.getValue("PLATFORM_PROPERTIES_EXTENSION"), l10n.getValue("PLATFORM_PROPERTIES_EXTENSION_DESCRIPTION"));
			File file = fileChooser.showStoreDialog(null);
			if (file != null)
			{
				// The directory is remembered before writing, so it is kept even if the write
				// below fails.
				userPreferences.put("aBuilder.platform.working.directory", file.getParentFile());
				try
				{
					// The platform's element becomes the root of a new document, which is written
					// pretty-printed.
					Element propsElement = this.platform.toElement();
					PrintWriter output = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(file), "ISO-8859-1")));
					Document document = new Document(propsElement);
					XMLOutputter xmlOutputter = new XMLOutputter();
					Format prettyFormat = Format.getPrettyFormat();
					// The declared encoding is the one the writer above writes in.
					prettyFormat.setEncoding("ISO-8859-1");
					xmlOutputter.setFormat(prettyFormat);
					xmlOutputter.output(document, output);
					// Closing the PrintWriter flushes the buffered output to the file.
					output.close();
				}
				catch (System.Exception throwable)
				{
					// A failure while building or writing shows SAVE_ERROR_MESSAGE with the file
					// and the exception.
					System.Exception exception = ByteCodeHelper.MapException<System.Exception>(throwable, ByteCodeHelper.MapFlags.None);
					JOptionPane.showMessageDialog(null, l10n.getValue("SAVE_ERROR_MESSAGE", new object[]
					{
						file,
						exception
					}), l10n.getValue("SAVE_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
		}
	}

	/// <summary>
	/// Loads platform properties from an XML file into the current project as an undoable
	/// insertion; the action is enabled only while a project is set.
	/// </summary>
	[Implements(new string[] {
		"java.beans.PropertyChangeListener"
	})]
	[Serializable]
	public class ImportPlatformPropertiesAction : AbstractABuilderAction, PropertyChangeListener
	{
		[LineNumberTable(new byte[] {
			70,
			105,
			135,
			108,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ImportPlatformPropertiesAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			// Starts disabled and listens only to the "aBuilder.project" property, so
			// propertyChange decides the enabled state from then on.
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		// A non-null new project enables the action, and clearing the project disables it.
		[LineNumberTable(new byte[]
		{
			93,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			this.setEnabled(@event.getNewValue() != null);
		}

		[LineNumberTable(new byte[] {
			105,
			213,
			204,
			103,
			172,
			252,
			70,
			108,
			221,
			104,
			198,
			103,
			109,
			107,
			135,
			103,
			104,
			146,
			255,
			10,
			73,
			210,
			212,
			103,
			253,
			76,
			226,
			55,
			130,
			255,
			13,
			77
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			// Without an agent builder or a current project, the action disables itself instead of
			// opening a chooser.
			if (this.agentBuilder == null || this.agentBuilder.getCurrentProject() == null)
			{
				this.setEnabled(false);
			}
			else
			{
				DoubleResourceBundle l10n = this.getLocalizedResources();
				ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
				RENVILORFileChooser fileChooser = new RENVILORFileChooser(userPreferences.getWorkingDirectoryOf("aBuilder.platform.working.directory"), l10n.getLocale());
				fileChooser.setLocale(userPreferences.getUserLocale());
				fileChooser.addFilterByExtension(l10n.getValue("PLATFORM_PROPERTIES_EXTENSION"), l10n.getValue("PLATFORM_PROPERTIES_EXTENSION_DESCRIPTION"));
				File file = fileChooser.showLoadDialog(null);
				if (file != null)
				{
					try
					{
						// Same entity settings as project loading, so platform files are parsed
						// under the same restrictions.
						SAXBuilder builder = new SAXBuilder();
						builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
						builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
						BufferedInputStream reader = new BufferedInputStream(new FileInputStream(file));
						Document document = builder.build(reader);
						reader.close();
						PlatformProperties platformProperties = new PlatformProperties();
						File directory = file.getParentFile();
						// On a false result the user sees BAD_FILE_CONTENT_MESSAGE, and neither
						// the remembered directory nor the project is changed.
						if (!platformProperties.setProperties(document.getRootElement(), directory))
						{
							JOptionPane.showMessageDialog(null, l10n.getValue("BAD_FILE_CONTENT_MESSAGE", new object[]
							{
								file
							}), l10n.getValue("BAD_FILE_CONTENT_TITLE"), JOptionPane.ERROR_MESSAGE);
						}
						else
						{
							userPreferences.put("aBuilder.platform.working.directory", file.getParentFile());
							// The edit is applied with doEdit before addEdit registers it, so the
							// project already holds the platform when the edit becomes available
							// to undo.
							InsertPlatformUndoableEdit edit = new InsertPlatformUndoableEdit(this.agentBuilder.getCurrentProject(), platformProperties);
							edit.doEdit();
							this.addEdit(edit);
						}
					}
					catch (System.Exception throwable)
					{
						// Covers I/O and parse failures; content that parses but is rejected takes
						// the BAD_FILE_CONTENT path above instead.
						System.Exception exception = ByteCodeHelper.MapException<System.Exception>(throwable, ByteCodeHelper.MapFlags.None);
						JOptionPane.showMessageDialog(null, l10n.getValue("OPEN_ERROR_MESSAGE", new object[]
						{
							file,
							exception
						}), l10n.getValue("OPEN_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens the add-agent-type wizard for the current project; enablement follows the project
	/// property as in the other insert actions.
	/// </summary>
	[Implements(new string[] {
		"java.beans.PropertyChangeListener"
	})]
	[Serializable]
	public class InsertAgentTypeAction : AbstractABuilderAction, PropertyChangeListener
	{
		[LineNumberTable(new byte[] {
			46,
			105,
			135,
			108,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsertAgentTypeAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		[LineNumberTable(new byte[]
		{
			69,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			this.setEnabled(@event.getNewValue() != null);
		}

		[LineNumberTable(new byte[] {
			81,
			213,
			201,
			140,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			// Without an agent builder or a current project, the action disables itself and shows
			// no wizard.
			if (this.agentBuilder == null || this.agentBuilder.getCurrentProject() == null)
			{
				this.setEnabled(false);
			}
			else
			{
				ABuilderWizardFactory wizardFactory = this.agentBuilder.getWizardFactory();
				wizardFactory.showWizardForAddAgentType();
			}
		}
	}

	/// <summary>
	/// Inserts an agent type built by a given extension and lets the extension's wizard step edit
	/// it, undoing the insertion if the wizard does not finish.
	/// </summary>
	[Implements(new string[] {
		"java.beans.PropertyChangeListener"
	})]
	[Serializable]
	public class InsertAgentTypeByExtensionAction : AbstractABuilderAction, PropertyChangeListener
	{
		// May be null; then no extension-specific name is set and actionPerformed only disables
		// the action.
		public ABuilderExtension @extension;

		[LineNumberTable(new byte[] {
			74,
			105,
			103,
			136,
			140,
			135,
			108,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsertAgentTypeByExtensionAction(AgentBuilder agentBuilder, ABuilderExtension @extension)
			: base(agentBuilder)
		{
			// The field is assigned before localize runs, because the override reads it to build
			// the name and tool tip.
			this.@extension = @extension;
			if (this.@extension != null)
			{
				this.localize(this.getLocalizedResources());
			}
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		[LineNumberTable(new byte[] {
			103,
			135,
			136,
			255,
			11,
			71,
			255,
			11,
			73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			// Base values are set first, so the extension-specific values under "Name" and
			// "ShortDescription", the standard Swing Action keys for label and tool tip, replace
			// them.
			base.localize(l10n);
			if (this.@extension != null)
			{
				// The architecture name fills INSERT_AGENT_TYPE_TEXT, and the architecture
				// description fills the tool-tip text.
				object[] args = new object[]
				{
					this.@extension.getAgentTypeArchitectureName()
				};
				this.putValue("Name", l10n.getValue("INSERT_AGENT_TYPE_TEXT", args));
				args = new object[]
				{
					this.@extension.getAgentTypeArchitectureDescription()
				};
				this.putValue("ShortDescription", l10n.getValue("INSERT_AGENT_TYPE_TOOL_TIP_TEXT", args));
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			71,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			this.setEnabled(@event.getNewValue() != null);
		}

		[LineNumberTable(new byte[] {
			160,
			83,
			253,
			69,
			204,
			172,
			207,
			242,
			69,
			102,
			168,
			140,
			138,
			104,
			136,
			230,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			// A missing extension is treated like a missing project: the action disables itself.
			if (this.agentBuilder == null || this.agentBuilder.getCurrentProject() == null || this.@extension == null)
			{
				this.setEnabled(false);
			}
			else
			{
				// The new type is inserted and registered as an edit before the wizard opens, so
				// the wizard step works on a type that is already in the project.
				ABuilderAgentType abuilderType = this.@extension.buildAgentType();
				WizardStep wizardStep = this.@extension.getAgentTypeWizardStep(null, abuilderType, null);
				InsertABuilderAgentTypeUndoableEdit edit = new InsertABuilderAgentTypeUndoableEdit(this.agentBuilder.getCurrentProject(), abuilderType);
				edit.doEdit();
				this.addEdit(edit);
				ABuilderWizardFactory factory = this.agentBuilder.getWizardFactory();
				// Any result other than 1 first removes the edit from the history and then undoes
				// it if it can still be undone, reverting the insertion.
				int res = factory.showWizardWith(wizardStep);
				if (res != 1)
				{
					this.removeEdit(edit);
					if (edit.canUndo())
					{
						edit.undo();
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens the add-platform wizard while a project is open, using the same enable-on-project
	/// pattern.
	/// </summary>
	[Implements(new string[] {
		"java.beans.PropertyChangeListener"
	})]
	[Serializable]
	public class InsertPlatformAction : AbstractABuilderAction, PropertyChangeListener
	{
		[LineNumberTable(new byte[] {
			46,
			105,
			135,
			108,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsertPlatformAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		[LineNumberTable(new byte[]
		{
			69,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			this.setEnabled(@event.getNewValue() != null);
		}

		[LineNumberTable(new byte[] {
			81,
			213,
			201,
			140,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			// Same guard as the other insert actions: no builder or no project disables the
			// action.
			if (this.agentBuilder == null || this.agentBuilder.getCurrentProject() == null)
			{
				this.setEnabled(false);
			}
			else
			{
				ABuilderWizardFactory wizardFactory = this.agentBuilder.getWizardFactory();
				wizardFactory.showWizardForAddPlatform();
			}
		}
	}

	/// <summary>
	/// Opens the add-experiment wizard for the current project, enabled only while a project is
	/// set.
	/// </summary>
	[Implements(new string[] {
		"java.beans.PropertyChangeListener"
	})]
	[Serializable]
	public class InsertExperimentAction : AbstractABuilderAction, PropertyChangeListener
	{
		[LineNumberTable(new byte[] {
			46,
			105,
			135,
			108,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsertExperimentAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		[LineNumberTable(new byte[]
		{
			69,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			this.setEnabled(@event.getNewValue() != null);
		}

		[LineNumberTable(new byte[] {
			81,
			213,
			201,
			140,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			if (this.agentBuilder == null || this.agentBuilder.getCurrentProject() == null)
			{
				this.setEnabled(false);
			}
			else
			{
				ABuilderWizardFactory wizardFactory = this.agentBuilder.getWizardFactory();
				wizardFactory.showWizardForAddExperiment();
			}
		}
	}

	/// <summary>
	/// Launches an experiment through the wizard factory, using the experiment held in the
	/// inherited field.
	/// </summary>
	[Serializable]
	public class LaunchExperimentAction : AbstractABuilderExperimentAction
	{
		[LineNumberTable(new byte[] {
			34,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LaunchExperimentAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		/// <summary>
		/// The inherited experiment is handed unchanged to the launch wizard; this class does no
		/// checks of its own.
		/// </summary>
		[LineNumberTable(new byte[] {
			48,
			140,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doExperimentAction()
		{
			ABuilderWizardFactory wizardFactory = this.agentBuilder.getWizardFactory();
			wizardFactory.showWizardForLaunchExperiment(this.@experiment);
		}
	}
}
