/*
 * Adds a new performative structure to the open project. The action is enabled only when a project
 * is loaded and the islander reports the electronic-institution project type. Both properties are
 * observed because either can flip on its own. Each handler recomputes the full condition instead
 * of relying on the last known state.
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
using java.lang;

namespace es.quatavan.welvinia.melbevan.islander.action
{
	[Serializable]
	public class InsertPerformativeStructureAction : AbstractIslanderAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			41,
			137,
			135,
			113,
			209
		})]
		public InsertPerformativeStructureAction(Islander islander) : base(islander)
		{
			this.setEnabled(false);
			this.islander.addPropertyChangeListener("islanderProject", this);
			// Registers for the project type as well, because that type is half of the enablement
			// condition.
			this.islander.addPropertyChangeListener("eInstitutionProjectType", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			67,
			103,
			141,
			213,
			201,
			169,
			141,
			218,
			201,
			233,
			69,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			object propertyName = @event.getPropertyName();
			if ("islanderProject".Equals(propertyName))
			{
				// A project event supplies the new project through the event itself, and the type
				// comes from the islander. Both checks must pass for the action to be enabled.
				if (@event.getNewValue() != null && this.islander.isEInstitutionProjectType())
				{
					this.setEnabled(true);
				}
				else
				{
					this.setEnabled(false);
				}
			}
			else if ("eInstitutionProjectType".Equals(propertyName))
			{
				// A type event carries no project, so the islander is asked for the current
				// project. Example: no project loaded and type true leads to disabled.
				if (this.islander.getIslanderProject() != null && this.islander.isEInstitutionProjectType())
				{
					this.setEnabled(true);
				}
				else
				{
					this.setEnabled(false);
				}
			}
			else
			{
				// Unrelated properties fall through to the base class handler.
				base.propertyChange(@event);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			110,
			108,
			135
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			IslanderProject islanderProject = this.islander.getIslanderProject();
			// No null check is made here. Enablement is what ties this call to a loaded project.
			islanderProject.addNewPerformativeStructure();
		}

		[HideFromJava]
		protected InsertPerformativeStructureAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
