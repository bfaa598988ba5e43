/*
 * Adds a new ontology to the open project when triggered. The action starts disabled and tracks
 * the "islanderProject" property. It is enabled whenever a non-null project is reported, and it
 * does not check the project type. Other property events go to the base class.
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
	public class InsertOntologyAction : AbstractIslanderAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			41,
			137,
			135,
			145
		})]
		public InsertOntologyAction(Islander islander) : base(islander)
		{
			this.setEnabled(false);
			// Only the project property matters here, so there is no subscription to the project
			// type.
			this.islander.addPropertyChangeListener("islanderProject", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			63,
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
				// The event's new value is the project, so a non-null project enables the action
				// and null disables it.
				this.setEnabled(@event.getNewValue() != null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			84,
			108,
			135
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			// Relies on the enabled state to mean a project exists, since there is no null check
			// before calling addNewOntology.
			IslanderProject islanderProject = this.islander.getIslanderProject();
			islanderProject.addNewOntology();
		}

		[HideFromJava]
		protected InsertOntologyAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
