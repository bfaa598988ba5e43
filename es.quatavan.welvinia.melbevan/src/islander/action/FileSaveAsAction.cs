/*
 * Lets the user pick a target file, makes that file the current project file and then runs the
 * islander's registered FileSaveAction to write it. It starts disabled and follows the
 * "islanderProject" property, enabling itself while a project is present.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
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
	public class FileSaveAsAction : AbstractIslanderAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			40,
			137,
			135,
			145
		})]
		public FileSaveAsAction(Islander islander) : base(islander)
		{
			this.setEnabled(false);
			this.islander.addPropertyChangeListener("islanderProject", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			83,
			108,
			131,
			108,
			107,
			150,
			167
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			File file = this.islander.chooseSaveFile();
			// A null file means no file was chosen, and the current file and project stay
			// unchanged.
			if (file != null)
			{
				// Must come before the delegation, because FileSaveAction reads the target file
				// from the islander rather than from this action.
				this.islander.setCurrentProjectFile(file);
				this.islander.modified();
				// Fetches the islander's shared FileSaveAction by its class and passes on the same
				// event. Writing, encoding and error logging therefore all happen in that action.
				FileSaveAction fileSaveAction = (FileSaveAction)this.islander.getIslanderAction(ClassLiteral<FileSaveAction>.Value);
				fileSaveAction.actionPerformed(@event);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			62,
			146,
			212,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			if (!"islanderProject".Equals(@event.getPropertyName()))
			{
				base.propertyChange(@event);
			}
			else
			{
				// Enabled when the new project value is non-null, disabled when it is null.
				this.setEnabled(@event.getNewValue() != null);
			}
		}

		[HideFromJava]
		protected FileSaveAsAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
