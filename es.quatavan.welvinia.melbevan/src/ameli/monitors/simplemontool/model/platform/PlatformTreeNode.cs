using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	using PlatformMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent;

	/// <summary>
	/// Tree node representing a platform instance.
	/// </summary>
	[Serializable]
	public class PlatformTreeNode:PlatformViewTreeNode
	{
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// platform direction.
		/// </summary>
		protected internal System.String platform;
		
		/// <summary>
		/// active platform.
		/// </summary>
		protected internal bool active;

		
		/// <summary>
		/// Constructor of a platform node.
		/// </summary>
		public PlatformTreeNode(PlatformMonitorEvent @event) : base()
		{
			this.platform = @event.getPlatform();
			// A node created from a finished event starts out inactive; any other platform event
			// makes it active.
			this.active = !(@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent);
		}
		
		/// <summary>
		/// Method used to check if a platform equals the platform represented
		/// by this node.
		/// </summary>
		/// <returns> true if both are equal and false in other case.
		/// </returns>
		public virtual bool equalsPlatform(PlatformMonitorEvent @event)
		{
			// A null platform only matches an event whose platform is also null; otherwise string
			// equality is used.
			if (this.platform == null)
				return @event.getPlatform() == null;
			else
				return this.platform.Equals(@event.getPlatform());
		}
		
		/// <summary>
		/// Method used to return the platform represented by this node.
		/// </summary>
		/// <returns> the platform represented by this node.
		/// </returns>
		public virtual System.String getPlatform()
		{
			return this.platform;
		}
		
		/// <summary>
		/// Method used to check if this platform was still active. 
		/// </summary>
		/// <returns> true if was still active and false in other case.
		/// </returns>
		public virtual bool isActive()
		{
			return this.active;
		}
		
		/// <summary>
		/// Method used to update the information of this node depending on the information
		/// represented by the MonitorEvent.
		/// </summary>
		public virtual void  upDate(PlatformMonitorEvent @event)
		{
			// Only started and finished events change the node; other event types leave it as it
			// was.
			if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent)
			{
				// The platform string is taken again from the event, so the node holds the value
				// from the latest started or finished event.
				this.platform = @event.getPlatform();
				this.active = true;
			}
			else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent)
			{
				this.platform = @event.getPlatform();
				this.active = false;
			}
		}
		
		/// <summary>
		/// Method used to return the federation child node of this node.
		/// </summary>
		/// <returns> null if any federation child has the platform as part of it or
		/// the federation child that has the platform as part of it.
		/// </returns>
		public virtual FederationTreeNode getChildOf(es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				// Each child is cast to FederationTreeNode with no type check, so this expects
				// every child of a platform node to be a federation node.
				FederationTreeNode child = (FederationTreeNode) getChildAt(i);
				if (child.equalsFederation(@event))
					return child;
			}
			// Null means no federation child matched, and also covers a node with no children.
			return null;
		}
		
		/// <summary>
		/// Method used to check if a platform equals the platform represented
		/// by this node.
		/// </summary>
		/// <returns> true if both are equal and false in other case.
		/// </returns>
		public virtual bool equalsPlatform(System.String platform)
		{
			// This overload applies the same null rule as the event overload, but to a plain
			// platform string.
			if (this.platform == null)
				return platform == null;
			else
				return this.platform.Equals(platform);
		}
		
		[HideFromJava]
		protected PlatformTreeNode(SerializationInfo si, StreamingContext context) : base(si, context)
		{
		}
	}
}
