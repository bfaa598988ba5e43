/*
 * Draws each node of an agent-monitoring tree in a Swing JTree by choosing an icon and label text
 * for the node's kind. getTreeCellRendererComponent first lets the inherited label set itself up
 * with empty text, then forces black text and passes the node to render. render tests the node
 * against fourteen node classes and calls the matching overload. Most overloads pick a normal or
 * disabled icon from isPlaying, and several build "name:detail" labels. Swing reuses this one
 * renderer for every cell, so each call must reset anything an earlier cell changed.
 */
using System;

using java.awt;
using javax.swing;
using javax.swing.tree;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters
{
	[Serializable]
	public class AgentViewTreeCellRenderer : DefaultTreeCellRenderer
	{
		/// <summary>
		/// Fetched once in the constructor from getInstance; every overload takes its icons from
		/// this shared resource.
		/// </summary>
		protected internal ImageResource imageResource;

		public AgentViewTreeCellRenderer ()
		{
			imageResource = ImageResource.getInstance ();
		}

		protected internal virtual void render (AgentViewTreeNode node)
		{
			// The first matching is-test wins, so if one node class derives from another, its test
			// must come before the base class test. Any other subtype reaches the final throw,
			// which escapes from getTreeCellRendererComponent while the tree paints.
			if (node is AgentsTreeNode)
				render ((AgentsTreeNode) node);
			else if (node is AgentTreeNode)
				render ((AgentTreeNode) node);
			else if (node is PlatformTreeNode)
				render ((PlatformTreeNode) node);
			else if (node is FederationTreeNode)
				render ((FederationTreeNode) node);
			else if (node is EInstitutionTreeNode)
				render ((EInstitutionTreeNode) node);
			else if (node is RolePropertiesTreeNode)
				render ((RolePropertiesTreeNode) node);
			else if (node is PropertyTreeNode)
				render ((PropertyTreeNode) node);
			else if (node is ProtocolTreeNode)
				render ((ProtocolTreeNode) node);
			else if (node is PerformativeStructureTreeNode)
				render ((PerformativeStructureTreeNode) node);
			else if (node is SceneTreeNode)
				render ((SceneTreeNode) node);
			else if (node is SceneStateTreeNode)
				render ((SceneStateTreeNode) node);
			else if (node is ScenePlayerTreeNode)
				render ((ScenePlayerTreeNode) node);
			else if (node is TransitionTreeNode)
				render ((TransitionTreeNode) node);
			else if (node is TransitionInstanceTreeNode)
				render ((TransitionInstanceTreeNode) node);
			else
				throw new java.lang.IllegalArgumentException (("Unknown how to render the agent node \'" + node + "\'."));
		}

		protected internal virtual void render (AgentsTreeNode node)
		{
			base.setIcon (imageResource.getImageIcon (ImageResource.AGENTS));
		}

		protected internal virtual void render (AgentTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT_DISABLED));
				// Gray marks an inactive agent; getTreeCellRendererComponent sets black again
				// before the next cell, so the gray does not carry over.
				base.setForeground (Color.gray);
			}
			// The label is the agent value alone, with no role or state appended.
			base.setText (node.getAgent ());
		}

		protected internal virtual void render (PlatformTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.PLATFORM));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.PLATFORM_DISABLED));
				base.setForeground (Color.gray);
			}
			base.setText (node.getPlatform ());
		}

		protected internal virtual void render (FederationTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.FEDERATION));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.FEDERATION_DISABLED));
				base.setForeground (Color.gray);
			}
			base.setText (node.getFederation ());
		}

		protected internal virtual void render (EInstitutionTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.EINSTITUTION));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.EINSTITUTION_DISABLED));
				base.setForeground (Color.gray);
			}
			base.setText (node.getEInstitution ());
		}

		protected internal virtual void render (RolePropertiesTreeNode node)
		{
			base.setIcon (imageResource.getImageIcon (ImageResource.PROPERTY_GROUP));
			base.setText (node.getRole ());
		}

		protected internal virtual void render (PropertyTreeNode node)
		{
			// Properties get the changed-property icon without any isPlaying check; property
			// "speed" with value 3 is shown as "speed:3".
			base.setIcon (imageResource.getImageIcon (ImageResource.CHANGED_PROPERTY));
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer ();
			stringBuffer.append (node.getProperty ());
			stringBuffer.append (":");
			stringBuffer.append (node.getValue ());
			base.setText (stringBuffer.toString ());
		}

		protected internal virtual void render (ProtocolTreeNode node)
		{
			// Only the icon shows inactivity here; the text keeps the black set in
			// getTreeCellRendererComponent.
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.PROTOCOL));
			else
				base.setIcon (imageResource.getImageIcon (ImageResource.PROTOCOL_DISABLED));
			base.setText (node.getName ());
		}

		protected internal virtual void render (PerformativeStructureTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.PERFORMATIVE_STRUCTURE));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.PERFORMATIVE_STRUCTURE_DISABLED));
				base.setForeground (Color.gray);
			}
			// The label joins the attribute's identifier and type, so identifier "ps1" with type
			// "auction" shows "ps1:auction".
			ConversationAttribute conversationAttribute = node.getPerformativeStructure ();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer ();
			stringBuffer.append (conversationAttribute.getIdentifier ());
			stringBuffer.append (":");
			stringBuffer.append (conversationAttribute.getType ());
			base.setText (stringBuffer.toString ());
		}

		protected internal virtual void render (SceneTreeNode node)
		{
			// As with protocols, an inactive scene changes only its icon, and its text stays
			// black.
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.SCENE));
			else
				base.setIcon (imageResource.getImageIcon (ImageResource.SCENE_DISABLED));
			ConversationAttribute conversationAttribute = node.getScene ();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer ();
			stringBuffer.append (conversationAttribute.getIdentifier ());
			stringBuffer.append (":");
			stringBuffer.append (conversationAttribute.getType ());
			base.setText (stringBuffer.toString ());
		}

		protected internal virtual void render (SceneStateTreeNode node)
		{
			// State nodes have a single icon and show the state value as the text.
			base.setIcon (imageResource.getImageIcon (ImageResource.STATE));
			base.setText (node.getState ());
		}

		protected internal virtual void render (ScenePlayerTreeNode node)
		{
			// Scene players reuse the agent icons, and the label pairs player name and role as
			// "name:role".
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT));
			else
			{
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT_DISABLED));
				base.setForeground (Color.gray);
			}
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer ();
			stringBuffer.append (node.getName ());
			stringBuffer.append (":");
			stringBuffer.append (node.getRole ());
			base.setText (stringBuffer.toString ());
		}

		protected internal virtual void render (TransitionTreeNode node)
		{
			// The type selects the icon case-insensitively among AND, ORX and OR. Exact equality
			// is used, so ORX coming before OR does not matter. A null or other type throws in
			// either branch.
			string type = node.getType ();
			if (node.isPlaying ())
			{
				if (string.Equals ("AND", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.AND));
				else if (string.Equals ("ORX", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.ORX));
				else if (string.Equals ("OR", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.OR));
				else
					throw new java.lang.IllegalArgumentException (("Unknown how to render the transition type \'" + type + "\'."));
			}
			else
			{
				if (string.Equals ("AND", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.AND_DISABLED));
				else if (string.Equals ("ORX", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.ORX_DISABLED));
				else if (string.Equals ("OR", type, StringComparison.OrdinalIgnoreCase))
					base.setIcon (imageResource.getImageIcon (ImageResource.OR_DISABLED));
				else
					throw new java.lang.IllegalArgumentException (("Unknown how to render the transition type \'" + type + "\'."));
				// Reached only after a known type has set the disabled icon, because an unknown
				// type has already thrown.
				base.setForeground (Color.gray);
			}
			// The label keeps the type exactly as stored: a transition "t1" of type "orx" shows
			// "t1:orx" with the ORX icon.
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer ();
			stringBuffer.append (node.getName ());
			stringBuffer.append (":");
			stringBuffer.append (type);
			base.setText (stringBuffer.toString ());
		}

		protected internal virtual void render (TransitionInstanceTreeNode node)
		{
			if (node.isPlaying ())
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT));
			else
				base.setIcon (imageResource.getImageIcon (ImageResource.AGENT_DISABLED));
			// valueOf turns the instance into the label text, and the icon follows the agent
			// icons.
			base.setText (global::java.lang.String.valueOf (node.getInstance ()));
		}

		public override Component getTreeCellRendererComponent (JTree tree, object value, bool isSelected, bool isExpanded, bool isLeaf, int row, bool hasFocus)
		{
			// Values that are not agent-view nodes are rejected with an exception rather than
			// drawn as plain text.
			if (!(value is AgentViewTreeNode))
				throw new java.lang.IllegalArgumentException (("Unknown how to render \'" + value + "\'."));
			// Passing an empty string lets the base class set selection colours, border and
			// default icon without its own label text. The render overloads then replace the icon
			// and text.
			base.getTreeCellRendererComponent (tree, "", isSelected, isExpanded, isLeaf, row, hasFocus);
			// This overrides the selection-dependent foreground the base call just set, so text is
			// black whether or not the cell is selected, unless an overload turns it gray.
			base.setForeground (Color.BLACK);
			AgentViewTreeNode node = (AgentViewTreeNode) value;
			render (node);
			// Returns this same instance, which Swing paints and then reconfigures for the next
			// cell.
			return this;
		}
	}
}
