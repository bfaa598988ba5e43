/*
 * Adds a new dialogical framework to the open project when triggered. The action is enabled only
 * while the "islanderProject" property holds a non-null project. It starts disabled and registers
 * for that one property. propertyChange sets the enabled state from the event's new value and
 * passes every other property to the base class.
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
	public class InsertDialogicalFrameworkAction : AbstractIslanderAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42,
			137,
			135,
			145
		})]
		public InsertDialogicalFrameworkAction(Islander islander) : base(islander)
		{
			this.setEnabled(false);
			this.islander.addPropertyChangeListener("islanderProject", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			64,
			103,
			141,
			212,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			object propertyName = @event.getPropertyName();
			if (!"islanderProject".Equals(propertyName))
			{
				base.propertyChange(@event);
			}
			else
			{
				// The new value is the project itself, so a null value means no project is open
				// and the action is disabled.
				this.setEnabled(@event.getNewValue() != null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			85,
			108,
			135
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			// The project is used without a null check. This relies on the enabled state, which is
			// tied to a non-null project.
			IslanderProject islanderProject = this.islander.getIslanderProject();
			islanderProject.addNewDialogicalFramework();
		}

		[HideFromJava]
		protected InsertDialogicalFrameworkAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
