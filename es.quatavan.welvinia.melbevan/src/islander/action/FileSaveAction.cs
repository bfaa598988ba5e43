/*
 * Writes the project's electronic institution to the current project file as XML, and is enabled
 * only while a current project file is set. The constructor starts the action disabled and
 * subscribes to the islander's "currentProjectFile" property, and propertyChange turns that value
 * into the enabled state. When triggered, it ends editing, opens the file with ISO-8859-1 encoding
 * and hands the writer to XMLIslanderEInstitutionFormatter. Any exception is written to the log
 * pane instead of being thrown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.lang;

namespace es.quatavan.welvinia.melbevan.islander.action
{
	[Serializable]
	public class FileSaveAction : AbstractIslanderAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			49,
			137,
			135,
			241,
			69
		})]
		public FileSaveAction(Islander islander) : base(islander)
		{
			// Stays disabled until a "currentProjectFile" event carries a non-null file.
			this.setEnabled(false);
			this.islander.addPropertyChangeListener("currentProjectFile", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			99,
			139,
			108,
			108,
			135,
			177,
			173,
			140,
			102,
			byte.MaxValue,
			0,
			72,
			226,
			59,
			130,
			107,
			210
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			try
			{
				// Editing is ended before the project and institution are read, so the save works
				// from the model as it is after editing stops.
				this.islander.stopEditing();
				File currentProjectFile = this.islander.getCurrentProjectFile();
				IslanderProject islanderProject = this.islander.getIslanderProject();
				ElectronicInstitution eInstitution = islanderProject.getEInstitution();
				// FileOutputStream opens the file for writing and truncates any existing content.
				// The buffered writer encodes each character as one ISO-8859-1 byte.
				PrintWriter printWriter = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(currentProjectFile), "ISO-8859-1")));
				XMLIslanderEInstitutionFormatter xmlislanderEInstitutionFormatter = new XMLIslanderEInstitutionFormatter(this.islander);
				// The formatter's boolean result decides the follow-up. Only on true is the writer
				// closed, which flushes the buffered text, and the islander told that the current
				// file is saved.
				if (xmlislanderEInstitutionFormatter.save(printWriter, eInstitution, true))
				{
					printWriter.close();
					this.islander.savedCurrentFile();
				}
			}
			catch (System.Exception ex)
			{
				// Converts the caught exception to its Java-throwable form so that getMessage can
				// be called on it below.
				System.Exception mappedException = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				// The pane is cleared first, so the log then holds only this save's error message.
				this.islander.clearLogPane();
				this.islander.appendLogMessage(Throwable.instancehelper_getMessage(mappedException));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			74,
			146,
			212,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			if (!"currentProjectFile".Equals(@event.getPropertyName()))
			{
				base.propertyChange(@event);
			}
			else
			{
				// The action is enabled exactly when the new file value is non-null, so a null
				// value disables it.
				this.setEnabled(@event.getNewValue() != null);
			}
		}

		[HideFromJava]
		protected FileSaveAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
