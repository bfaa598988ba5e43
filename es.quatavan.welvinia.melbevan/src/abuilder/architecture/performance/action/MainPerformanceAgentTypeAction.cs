/*
 * Acts as a menu-level action whose only behaviour is its enabled state. It starts disabled and
 * listens for "aBuilder.project" changes on the builder properties, enabling itself whenever a
 * current project exists.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.action;
using java.awt.@event;
using java.beans;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Implements(new string[] {"java.beans.PropertyChangeListener"})]
	[Serializable]
	public class MainPerformanceAgentTypeAction : AbstractABuilderAction, PropertyChangeListener, EventListener
	{
		[LineNumberTable(new byte[] { 44, 105, 135, 108, 140 })]
		public MainPerformanceAgentTypeAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
		}

		[LineNumberTable(new byte[] { 67, 108, 141 })]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			ABuilderProject currentProject = this.agentBuilder.getCurrentProject();
			this.setEnabled(currentProject != null);
		}

		public override void actionPerformed(ActionEvent @event)
		{
		}

		[HideFromJava]
		protected MainPerformanceAgentTypeAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
