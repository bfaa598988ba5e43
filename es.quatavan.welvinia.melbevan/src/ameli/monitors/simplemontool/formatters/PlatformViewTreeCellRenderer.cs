/*
 * Draws each node of a platform-view Swing tree as a label whose icon and text depend on the
 * node's concrete type and state. Swing calls getTreeCellRendererComponent for every visible row.
 * That method lets the base renderer apply selection and focus styling with empty text, resets the
 * foreground to black, and passes the node to the dispatching render method. The dispatcher picks
 * a typed overload by runtime type checks. Each overload sets the icon from the shared
 * ImageResource and the text, and greys the foreground for inactive nodes.
 */
using IKVM.Attributes;

using System;
using System.Text;

using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters
{
	[Serializable]
	public class PlatformViewTreeCellRenderer : javax.swing.tree.DefaultTreeCellRenderer
	{
		private const long serialVersionUID = 1L;
		/// <summary>
		/// Obtained once in the constructor from ImageResource.getInstance(); every render overload
		/// reads its icons through this instance.
		/// </summary>
		protected internal ImageResource imageResource;

		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 57, 136, 139 })]
        public PlatformViewTreeCellRenderer()
		{
			this.imageResource = ImageResource.getInstance();
		}

		/// <summary>
		/// Chooses the typed overload with a chain of is-checks, so the order of the branches
		/// matters: an is-check also matches subclasses, and a node type derived from one tested
		/// earlier would go to the earlier overload. Any unmatched node throws
		/// IllegalArgumentException with the node's string form in the message. A null node fails
		/// every is-check and ends in that exception too.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 64, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145, 136, 145,
			136, 145, 136, 145, 136, 145, 136, 145, 136, 142, 136, 142, 136, 206, 223, 16
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(PlatformViewTreeNode node)
		{
			if (node is PlatformsTreeNode)
			{
				this.render((PlatformsTreeNode)node);
			}
			else if (node is PlatformTreeNode)
			{
				this.render((PlatformTreeNode)node);
			}
			else if (node is FederationTreeNode)
			{
				this.render((FederationTreeNode)node);
			}
			else if (node is EInstitutionTreeNode)
			{
				this.render((EInstitutionTreeNode)node);
			}
			else if (node is PerformativeStructureTreeNode)
			{
				this.render((PerformativeStructureTreeNode)node);
			}
			else if (node is SceneTreeNode)
			{
				this.render((SceneTreeNode)node);
			}
			else if (node is ProtocolTreeNode)
			{
				this.render((ProtocolTreeNode)node);
			}
			else
			{
				if (node is WorldPropertiesTreeNode)
				{
					this.render((WorldPropertiesTreeNode)node);
				}
				else if (node is PropertiesTreeNode)
				{
					this.render((PropertiesTreeNode)node);
				}
				else if (node is PropertyTreeNode)
				{
					this.render((PropertyTreeNode)node);
				}
				else if (node is SceneStateTreeNode)
				{
					this.render((SceneStateTreeNode)node);
				}
				else if (node is TransitionTreeNode)
				{
					this.render((TransitionTreeNode)node);
				}
				else if (node is TransitionAgentTreeNode)
				{
					this.render((TransitionAgentTreeNode)node);
				}
				else if (node is SceneAgentTreeNode)
				{
					this.render((SceneAgentTreeNode)node);
				}
				else
				{
					string message = new java.lang.StringBuilder().append("Unknown how to render the platform node '").append(node).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
			}
		}

		/// <summary>
		/// Sets neither icon nor text, so the row keeps the base renderer's default icon and the
		/// empty text passed to it.
		/// </summary>
		protected internal virtual void render(PlatformsTreeNode node)
		{
		}

		/// <summary>
		/// An active platform shows the normal icon. An inactive one shows the disabled icon and
		/// grey text. Either way the text is the platform name.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 146, 136, 216, 150, 171, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(PlatformTreeNode node)
		{
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PLATFORM));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PLATFORM_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			this.setText(node.getPlatform());
		}

		/// <summary>
		/// Follows the same active/disabled pattern as the platform overload, labelled with the
		/// federation name.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 169, 136, 216, 150, 171, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(FederationTreeNode node)
		{
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.FEDERATION));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.FEDERATION_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			this.setText(node.getFederation());
		}

		/// <summary>
		/// Follows the same active/disabled pattern, labelled with the value of getEInstitution().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 192, 136, 216, 150, 171, 140 })]
        protected internal virtual void render(EInstitutionTreeNode node)
		{
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.EINSTITUTION));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.EINSTITUTION_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			this.setText(node.getEInstitution());
		}

		[LineNumberTable(new byte[]
		{
			160, 215, 136, 248, 69, 150, 171, 103, 102, 109,
			108, 109, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(PerformativeStructureTreeNode node)
		{
			// Inactive structures also get grey text, which stays in effect until the next row's
			// black reset.
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PERFORMATIVE_STRUCTURE));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PERFORMATIVE_STRUCTURE_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			// The label takes the form "identifier:type"; for example, identifier "ps1" and type
			// "root" give "ps1:root".
			ConversationAttribute performativeStructure = node.getPerformativeStructure();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(performativeStructure.getIdentifier());
			stringBuffer.append(":");
			stringBuffer.append(performativeStructure.getType());
			this.setText(stringBuffer.toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 244, 136, 216, 150, 171, 103, 102, 109, 108, 109, 140 })]
        protected internal virtual void render(SceneTreeNode node)
		{
			// Uses the same icon choice as the other active-aware overloads, with scene icons.
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.SCENE));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.SCENE_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			// Builds the label the same way as for performative structures, for example
			// "s2:auction".
			ConversationAttribute scene = node.getScene();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(scene.getIdentifier());
			stringBuffer.append(":");
			stringBuffer.append(scene.getType());
			this.setText(stringBuffer.toString());
		}

		/// <summary>
		/// Active/disabled icon choice as above; the text is the protocol's name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 161, 16, 136, 216, 150, 171, 140 })]
        protected internal virtual void render(ProtocolTreeNode node)
		{
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PROTOCOL));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.PROTOCOL_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			this.setText(node.getName());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 161, 53, 182, 139 })]
        protected internal virtual void render(WorldPropertiesTreeNode node)
		{
			this.setIcon(this.imageResource.getImageIcon(ImageResource.WORLD_PROPERTY_GROUP));
			// Fixed label, independent of any data held by the node.
			this.setText("World");
		}

		[LineNumberTable(new byte[]
		{
			161, 39, 150, 139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(PropertiesTreeNode node)
		{
			this.setIcon(this.imageResource.getImageIcon(ImageResource.PROPERTY_GROUP));
			// Empty text, so a plain property group is shown by its icon alone.
			this.setText("");
		}

		[LineNumberTable(new byte[]
		{
			161, 68, 182, 102, 109, 108, 109, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(PropertyTreeNode node)
		{
			// Always shows the changed-property icon with no active/disabled variant. The text is
			// "property:value", for example "price:10".
			this.setIcon(this.imageResource.getImageIcon(ImageResource.CHANGED_PROPERTY));
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(node.getProperty());
			stringBuffer.append(":");
			stringBuffer.append(node.getValue());
			this.setText(stringBuffer.toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 161, 87, 150, 140 })]
        protected internal virtual void render(SceneStateTreeNode node)
		{
			// Uses the same state icon for every state; only the text from getState() differs.
			this.setIcon(this.imageResource.getImageIcon(ImageResource.STATE));
			this.setText(node.getState());
		}

		[LineNumberTable(new byte[]
		{
			161, 101, 103, 139, 141, 155, 141, 155, 141, 219,
			255, 16, 70, 141, 187, 141, 184, 141, 248, 69, 191, 16,
			171, 102, 109, 108, 104, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(TransitionTreeNode node)
		{
			// Read once and used both to choose the icon and to build the label, so the two always
			// agree.
			string type = node.getType();
			if (node.isActive())
			{
				// Each match is case-insensitive, so "and", "And" and "AND" all choose the AND
				// icon. Matching is tried in the order AND, ORX, OR.
				if (java.lang.String.instancehelper_equalsIgnoreCase("AND", type))
				{
					this.setIcon(this.imageResource.getImageIcon(ImageResource.AND));
				}
				else if (java.lang.String.instancehelper_equalsIgnoreCase("ORX", type))
				{
					this.setIcon(this.imageResource.getImageIcon(ImageResource.ORX));
				}
				else
				{
					// Any type other than the three known ones throws before the label is set. A
					// null type also ends here, because equalsIgnoreCase returns false for null.
					if (!java.lang.String.instancehelper_equalsIgnoreCase("OR", type))
					{
						string message = new java.lang.StringBuilder().append("Unknown how to render the transition type '").append(type).append("'.").toString();
						throw new java.lang.IllegalArgumentException(message);
					}
					this.setIcon(this.imageResource.getImageIcon(ImageResource.OR));
				}
			}
			else if (java.lang.String.instancehelper_equalsIgnoreCase("AND", type))
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.AND_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			else if (java.lang.String.instancehelper_equalsIgnoreCase("ORX", type))
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.ORX_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			else
			{
				if (!java.lang.String.instancehelper_equalsIgnoreCase("OR", type))
				{
					string message = new java.lang.StringBuilder().append("Unknown how to render the transition type '").append(type).append("'.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
				this.setIcon(this.imageResource.getImageIcon(ImageResource.OR_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			// The label keeps the type's original case, so name "t1" with type "or" gives "t1:or".
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(node.getName());
			stringBuffer.append(":");
			stringBuffer.append(type);
			this.setText(stringBuffer.toString());
		}

		[LineNumberTable(new byte[]
		{
			161, 163, 136, 216, 150, 171, 102, 109, 108, 109,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(TransitionAgentTreeNode node)
		{
			if (node.isActive())
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.AGENT));
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.AGENT_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			// The label order here is instance first, then name, for example "2:buyer". This is
			// the reverse of the scene-agent overload's leading name.
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(node.getInstance());
			stringBuffer.append(":");
			stringBuffer.append(node.getName());
			this.setText(stringBuffer.toString());
		}

		[LineNumberTable(new byte[]
		{
			161, 190, 136, 136, 248, 69, 248, 69, 150, 171,
			102, 109, 108, 109, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void render(SceneAgentTreeNode node)
		{
			// Exit status is checked only for active agents. An inactive agent shows the disabled
			// icon whether or not it has exited.
			if (node.isActive())
			{
				if (node.isExited())
				{
					this.setIcon(this.imageResource.getImageIcon(ImageResource.AGENT_EXITED));
				}
				else
				{
					this.setIcon(this.imageResource.getImageIcon(ImageResource.AGENT));
				}
			}
			else
			{
				this.setIcon(this.imageResource.getImageIcon(ImageResource.AGENT_DISABLED));
				this.setForeground(java.awt.Color.gray);
			}
			// The label takes the form "name:role", for example "alice:buyer".
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(node.getName());
			stringBuffer.append(":");
			stringBuffer.append(node.getRole());
			this.setText(stringBuffer.toString());
		}

		/// <summary>
		/// Rejects any value that is not a PlatformViewTreeNode with IllegalArgumentException
		/// before touching the component. Passing "" to the base call stops the base renderer from
		/// putting the node's toString() into the text; render sets the real text afterwards.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 106, 140, 136, 255, 16, 69, 211, 171, 104,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override java.awt.Component getTreeCellRendererComponent(javax.swing.JTree tree, object value, bool isSelected, bool isExpanded, bool isLeaf, int row, bool hasFocus)
		{
			if (!(value is PlatformViewTreeNode))
			{
				string message = new java.lang.StringBuilder().append("Unknown how to render '").append(value).append("'.").toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			base.getTreeCellRendererComponent(tree, "", isSelected, isExpanded, isLeaf, row, hasFocus);
			// The same component is reused for every row, so grey left from an earlier inactive
			// row must be cleared here. This also replaces the selection text colour the base call
			// chose. The reset has to come before render so that inactive nodes can still turn
			// grey.
			this.setForeground(java.awt.Color.BLACK);
			PlatformViewTreeNode node = (PlatformViewTreeNode)value;
			this.render(node);
			// Returns the renderer itself, configured for this row, as the component Swing paints.
			return this;
		}

		/// <summary>
		/// Serialization constructor that only passes its arguments to the base class.
		/// </summary>
		[HideFromJava]
        protected PlatformViewTreeCellRenderer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
