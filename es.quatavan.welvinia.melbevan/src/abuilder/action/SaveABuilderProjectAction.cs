/*
 * Writes the current project to its file as pretty-printed XML in ISO-8859-1. The action is
 * enabled only while a project is loaded, which it tracks through change events on the
 * "aBuilder.project" property. When no file has been set yet, it hands off to
 * SaveAsABuilderProjectAction, which picks a file and calls back here. A successful write clears
 * the modified flag, and any failure is shown in an error dialog.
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
	public class SaveABuilderProjectAction : AbstractABuilderAction, java.beans.PropertyChangeListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 72, 105, 103, 108, 140 })]
		public SaveABuilderProjectAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			// Disabled until propertyChange reports a project.
			this.setEnabled(false);
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			// Listens only to the project key, so enabling follows project load and unload events.
			aBuilderProperties.addPropertyChangeListener("aBuilder.project", (java.beans.PropertyChangeListener)(object)this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			91, 108, 103, 131, 204, 103, 131, 214, 135, 133,
			236, 69, 135, 109, 138, 178, 169, 167, 103, 109,
			169, 107, 135, 255, 2, 76, 226, 54, 130, 104,
			255, 25, 75
		})]
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			ABuilderProject project = aBuilderProperties.getProject();
			if (project == null)
			{
				// If the action is triggered without a project, it disables itself and saves
				// nothing.
				this.setEnabled(false);
			}
			else
			{
				java.io.File projectFile = aBuilderProperties.getProjectFile();
				if (projectFile == null)
				{
					// The action is looked up by class, and the cast requires the registered
					// instance to be of that type; Save As sets the file and calls back here only
					// if the user confirms.
					es.quatavan.welvinia.melbevan.abuilder.action.SaveAsABuilderProjectAction saveAsABuilderProjectAction = (es.quatavan.welvinia.melbevan.abuilder.action.SaveAsABuilderProjectAction)this.agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<SaveAsABuilderProjectAction>.Value);
					saveAsABuilderProjectAction.actionPerformed(@event);
				}
				else
				{
					this.agentBuilder.stopEditing();
					try
					{
						es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderProjectFormatter xMLABuilderProjectFormatter = new es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderProjectFormatter();
						xMLABuilderProjectFormatter.setAgentBuilder(this.agentBuilder);
						org.jdom.Element element = xMLABuilderProjectFormatter.toElement(project);
						// The encoding is named both on the writer and, below, on the format, so
						// the encoding declared in the XML header matches the bytes actually
						// written.
						java.io.Writer fileWriter = new java.io.OutputStreamWriter(new java.io.FileOutputStream(projectFile), "ISO-8859-1");
						java.io.BufferedWriter bufferedWriter = new java.io.BufferedWriter(fileWriter);
						java.io.PrintWriter printWriter = new java.io.PrintWriter(bufferedWriter);
						org.jdom.Document doc = new org.jdom.Document(element);
						org.jdom.output.XMLOutputter xMLOutputter = new org.jdom.output.XMLOutputter();
						org.jdom.output.Format prettyFormat = org.jdom.output.Format.getPrettyFormat();
						prettyFormat.setEncoding("ISO-8859-1");
						xMLOutputter.setFormat(prettyFormat);
						xMLOutputter.output(doc, printWriter);
						// Closing flushes the buffered writers through to the file; the modified
						// flag is cleared only after this, so a failed write leaves it unchanged.
						printWriter.close();
						aBuilderProperties.put("aBuilder.project.modified", false);
					}
					catch (Exception exception)
					{
						// Any exception, including I/O errors, ends up here; the file and the
						// exception are passed as arguments to the localized message.
						Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
						es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localizedResources = this.getLocalizedResources();
						javax.swing.JOptionPane.showMessageDialog((java.awt.Component)@event.getSource(), localizedResources.getValue("SAVE_ERROR_MESSAGE", new object[]
						{
							projectFile,
							ex
						}), localizedResources.getValue("SAVE_ERROR_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 101, 108, 141 })]
		public virtual void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			// The new value of the project property; null disables the action and any project
			// enables it.
			ABuilderProject aBuilderProject = (ABuilderProject)@event.getNewValue();
			this.setEnabled(aBuilderProject != null);
		}

		[HideFromJava]
		protected SaveABuilderProjectAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
