/*
 * Asks the user where to store the project, then delegates the actual writing to
 * SaveABuilderProjectAction. Like Save, it is enabled only while the "aBuilder.project" property
 * holds a project. The file chooser opens in the user's working directory and filters on a
 * localized extension. On confirm, the chosen folder becomes the new working directory, the file
 * is stored in the properties, and Save runs; a cancelled dialog changes nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.Internal;
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	[Implements(new string[] { "java.beans.PropertyChangeListener" })]
	[Serializable]
	public class SaveAsABuilderProjectAction : AbstractABuilderAction, java.beans.PropertyChangeListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 58, 105, 103, 108, 140 })]
		public SaveAsABuilderProjectAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			aBuilderProperties.addPropertyChangeListener("aBuilder.project", (java.beans.PropertyChangeListener)(object)this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			77, 108, 103, 131, 204, 140, 173, 216, 109, 254,
			69, 116, 132, 109, 110, 215, 200
		})]
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			ABuilderProject project = aBuilderProperties.getProject();
			if (project == null)
			{
				this.setEnabled(false);
			}
			else
			{
				ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
				// The bundle is looked up by the runtime class of this instance, so a subclass
				// would get its own localization.
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localizationFor = userPreferences.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
				es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser renviLorFileChooser = new es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(userPreferences.getWorkingDirectory(), userPreferences.getUserLocale());
				renviLorFileChooser.setLocale(userPreferences.getUserLocale());
				string extension = localizationFor.getValue("ABUILDER_PROJECT_EXTENSION");
				string description = localizationFor.getValue("ABUILDER_PROJECT_EXTENSION_DESCRIPTION");
				renviLorFileChooser.addFilterByExtension(extension, description);
				java.io.File file = renviLorFileChooser.showStoreDialog((java.awt.Component)@event.getSource());
				// Null means the user cancelled, and no property or preference is touched.
				if (file != null)
				{
					userPreferences.setWorkingDirectory(file.getParentFile());
					// Stored before Save runs, because Save writes only when the properties hold a
					// project file and otherwise comes back to this action.
					aBuilderProperties.put("aBuilder.project.file", file);
					es.quatavan.welvinia.melbevan.abuilder.action.SaveABuilderProjectAction saveABuilderProjectAction = (es.quatavan.welvinia.melbevan.abuilder.action.SaveABuilderProjectAction)this.agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<SaveABuilderProjectAction>.Value);
					saveABuilderProjectAction.actionPerformed(@event);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 125, 108, 141 })]
		public virtual void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			ABuilderProject aBuilderProject = (ABuilderProject)@event.getNewValue();
			this.setEnabled(aBuilderProject != null);
		}

		[HideFromJava]
		protected SaveAsABuilderProjectAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
