/*
 * Node for one scene, keyed by a conversation attribute and carrying an active flag. Its children
 * can include a state node, agent nodes and, through the base class, a properties node. upDate
 * applies the scene's start, finish and timeout events. A timeout cascades to the agent children,
 * and ProtocolTreeNode reads isActive and forwards its own timeouts here.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class SceneTreeNode : PropertyableTreeNode
	{
		/// <summary>
		/// Replaced by both start and finish events, so equalsScene compares against the most
		/// recently received attribute.
		/// </summary>
		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;

		protected internal bool active;

		[HideFromJava]
		protected SceneTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
		{
			return scene;
		}

		public virtual bool isActive()
		{
			return active;
		}

		/// <summary>
		/// Uses the base constructor without arguments, and starts active without any event having
		/// been seen.
		/// </summary>
		[LineNumberTable(new byte[] { 50, 136, 103, 135 })]
		public SceneTreeNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			scene = instance;
			active = true;
		}

		/// <summary>
		/// Returns the first SceneStateTreeNode child, or null when none has been added.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 100, 103, 134, 104, 136, 231, 59, 230, 75 })]
		public virtual SceneStateTreeNode getState()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneStateTreeNode)
				{
					return (SceneStateTreeNode)child;
				}
			}
			return null;
		}

		/// <summary>
		/// A started event replaces the scene and sets active true. A finished event replaces the
		/// scene and sets active false. A timeout event keeps the scene and runs finishedByTimeout.
		/// Any other event type is ignored.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 73, 136, 103, 108, 135, 138, 103, 108, 135,
			138, 166
		})]
		public virtual void upDate(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedSceneEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedSceneEvent startedSceneEvent =
					(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedSceneEvent)@event;
				scene = startedSceneEvent.getConversation();
				active = true;
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent finishedSceneEven =
					(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent)@event;
				scene = finishedSceneEven.getConversation();
				active = false;
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent)
			{
				finishedByTimeout();
			}
		}

		/// <summary>
		/// Returns the first agent child whose name matches under equalsAgent's null rules, or
		/// null.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 129, 103, 134, 104, 136, 103, 137, 226, 56, 230, 79 })]
		public virtual SceneAgentTreeNode getAgent(string name)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneAgentTreeNode)
				{
					SceneAgentTreeNode sceneAgentTreeNode = (SceneAgentTreeNode)child;
					if (sceneAgentTreeNode.equalsAgent(name))
					{
						return sceneAgentTreeNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Marks the scene inactive first, then each agent child. State and properties children are
		/// left untouched, and the agents keep their exited flags.
		/// </summary>
		[LineNumberTable(new byte[] { 112, 103, 103, 134, 104, 136, 235, 59, 230, 74 })]
		public virtual void finishedByTimeout()
		{
			active = false;
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneAgentTreeNode)
				{
					((SceneAgentTreeNode)child).finishedByTimeout();
				}
			}
		}

		/// <summary>
		/// A null stored scene matches only a null instance. Otherwise the result depends on the
		/// attribute's own equals method, which also receives any null instance.
		/// </summary>
		[LineNumberTable(new byte[] { 94, 136, 200 })]
		public virtual bool equalsScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			if (scene == null)
			{
				return instance == null;
			}
			return scene.equals(instance);
		}
	}
}
