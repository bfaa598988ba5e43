/*
 * Holds one property name and its latest value, both taken from a change event. The constructor
 * and upDate go through the same assignment, so a new node and a refreshed node end in the same
 * state. equalsProperty lets the parent PropertiesTreeNode locate this node by name. The explicit
 * TreeNode members forward to the inherited methods of the same name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class PropertyTreeNode : PlatformViewTreeNode, PropertyStatusTreeNode, global::javax.swing.tree.TreeNode
	{
		/// <summary>
		/// Null is allowed here; a null name then matches only events whose property name is also
		/// null.
		/// </summary>
		protected internal string property;

		/// <summary>
		/// Holds only the most recent event's value; each update replaces it, and nothing is
		/// merged.
		/// </summary>
		protected internal object value;

		[HideFromJava]
		protected PropertyTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual string getProperty()
		{
			return property;
		}

		public virtual object getValue()
		{
			return value;
		}

		[LineNumberTable(new byte[] { 47, 136, 135 })]
		public PropertyTreeNode(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent @event) : base(null)
		{
			upDate(@event);
		}

		/// <summary>
		/// Overwrites both fields from the event, so a null event throws NullReferenceException.
		/// </summary>
		[LineNumberTable(new byte[] { 113, 108, 140 })]
		public virtual void upDate(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent @event)
		{
			property = @event.getPropertyName();
			this.value = @event.getPropertyValue();
		}

		/// <summary>
		/// Only names are compared, not values. With a null stored name, only a null event name
		/// matches. Otherwise Java string equality is used, which is case-sensitive, so "load" does
		/// not match "Load".
		/// </summary>
		[LineNumberTable(new byte[] { 92, 136, 205 })]
		public virtual bool equalsProperty(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent @event)
		{
			if (property == null)
			{
				return @event.getPropertyName() == null;
			}
			return global::java.lang.String.instancehelper_equals(property, @event.getPropertyName());
		}

		/// <summary>
		/// Calls made through the javax.swing.tree.TreeNode interface end up in the same inherited
		/// implementations as direct calls.
		/// </summary>
		[HideFromJava]
		global::javax.swing.tree.TreeNode javax.swing.tree.TreeNode.getChildAt(int index)
		{
			return getChildAt(index);
		}

		[HideFromJava]
		int javax.swing.tree.TreeNode.getChildCount()
		{
			return getChildCount();
		}

		[HideFromJava]
		global::javax.swing.tree.TreeNode javax.swing.tree.TreeNode.getParent()
		{
			return getParent();
		}

		[HideFromJava]
		int javax.swing.tree.TreeNode.getIndex(global::javax.swing.tree.TreeNode node)
		{
			return getIndex(node);
		}

		[HideFromJava]
		bool javax.swing.tree.TreeNode.getAllowsChildren()
		{
			return getAllowsChildren();
		}

		[HideFromJava]
		bool javax.swing.tree.TreeNode.isLeaf()
		{
			return isLeaf();
		}

		[HideFromJava]
		global::java.util.Enumeration javax.swing.tree.TreeNode.children()
		{
			return children();
		}
	}
}
