/*
 * Adds a right-click menu to a JTree for expanding and collapsing the clicked node, its parent and
 * its siblings. The constructor registers the instance as the tree's mouse listener. Press and
 * release events both go to maybeShowPopup, which finds the nearest path and asks buildPopUpFor
 * for a menu. Item labels come from a locale-dependent resource bundle, and each item's listener
 * holds this instance and the clicked path. The expand and sibling helpers walk the tree model
 * rather than the visible rows, so they also reach collapsed branches.
 */
using System;

using javax.swing.tree;

using java.awt.@event;

using javax.swing;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
namespace es.quatavan.welvinia.renvilor.gui
{
	
	public class JTreePopupMenu : MouseAdapter
	{
		protected internal JTree tree;
		/// <summary>
		/// Swing raises the popup trigger on press on some platforms and on release on others,
		/// which is why both handlers call this. The closest path is used, so a click beside a row
		/// still targets the nearest row. A null path (no rows) or a null menu shows nothing.
		/// </summary>
		protected internal virtual void  maybeShowPopup(java.awt.@event.MouseEvent event_)
		{
			TreePath path = tree.getClosestPathForLocation(event_.getX(), event_.getY());
			if (path != null && event_.isPopupTrigger())
			{
				JPopupMenu menu = buildPopUpFor(path);
				if (menu != null)
				{
					menu.show(tree, event_.getX(), event_.getY());
				}
			}
		}
		
		/// <summary>
		/// Starts from a null menu so that further builders can be chained. The result stays null
		/// when no item applies.
		/// </summary>
		protected internal virtual JPopupMenu buildPopUpFor(TreePath path)
		{
			JPopupMenu menu = null;
			menu = buildPopUpExpandCollapseItemsFor(path, menu);
			return menu;
		}
		
		/// <summary>
		/// Items are added in groups: the first group creates the menu and each later group is
		/// preceded by a separator. A node with children gets expand and collapse items. A node
		/// whose parent has two or more children gets parent items plus sibling items. An only
		/// child gets parent items alone, and a childless root gets nothing.
		/// </summary>
		protected internal virtual JPopupMenu buildPopUpExpandCollapseItemsFor(TreePath path, JPopupMenu menu)
		{
			System.Object lastPathComponent = path.getLastPathComponent();
			if (lastPathComponent is TreeNode)
			{
				TreeNode node = (TreeNode) lastPathComponent;
				DoubleResourceBundle properties = getLocaleProperties();
				
				if (node.getChildCount() > 0)
				{
					if (menu == null)
						menu = new JPopupMenu();
					else
						menu.addSeparator();
					
					menu.add(buildExpandNodeMenu(path, properties));
					menu.add(buildCollapseNodeMenu(path, properties));
				}
				
				TreeNode parent = node.getParent();
				// getParent returns a TreeNode, so the type test acts as a null check, and the
				// root falls through both branches.
				if (parent is TreeNode && parent.getChildCount() > 1)
				{
					TreeNode myNode = parent;
					if (myNode.getChildCount() > 1)
					{
						if (menu == null)
							menu = new JPopupMenu();
						else
							menu.addSeparator();
						
						menu.add(buildExpandParentNodeMenu(path, properties));
						menu.add(buildCollapseParentNodeMenu(path, properties));
						menu.addSeparator();
						menu.add(buildExpandSiblingsNodeMenu(path, properties));
						menu.add(buildCollapseSiblingsNodeMenu(path, properties));
					}
				}
				else if (parent != null)
				{
					if (menu == null)
						menu = new JPopupMenu();
					else
						menu.addSeparator();
					
					menu.add(buildExpandParentNodeMenu(path, properties));
					menu.add(buildCollapseParentNodeMenu(path, properties));
				}
			}
			
			return menu;
		}
		
		/// <summary>
		/// Uses the tree's locale, or the default locale when the tree has none. When the localized
		/// bundle is missing, it falls back to the bundle without a locale.
		/// </summary>
		protected internal virtual DoubleResourceBundle getLocaleProperties()
		{
			java.util.Locale locale = tree.getLocale();
			locale = (locale != null)?locale:java.util.Locale.getDefault();
			try
			{
				return new DoubleResourceBundle(ClassLiteral<JTreePopupMenu>.Value, locale);
			}
			catch (java.util.MissingResourceException)
			{
				// fall back to the default bundle
			}
			return new DoubleResourceBundle(ClassLiteral<JTreePopupMenu>.Value);
		}
		
		/// <summary>
		/// Each builder below reads a text key and a tooltip key from the bundle and hands this
		/// instance and the clicked path to the item's action listener.
		/// </summary>
		protected internal virtual JMenuItem buildExpandNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem expandNode = new JMenuItem();
			expandNode.setText(properties.getValue("EXPAND_NODE_MENU_TEXT"));
			expandNode.setToolTipText(properties.getValue("EXPAND_NODE_MENU_TOOL_TIP_TEXT"));
			expandNode.addActionListener(new ExpandNodeActionListener(this, path));
			
			return expandNode;
		}
		
		protected internal virtual JMenuItem buildCollapseNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem collapseNode = new JMenuItem();
			collapseNode.setText(properties.getValue("COLLAPSE_NODE_MENU_TEXT"));
			collapseNode.setToolTipText(properties.getValue("COLLAPSE_NODE_MENU_TOOL_TIP_TEXT"));
			collapseNode.addActionListener(new CollapseNodeActionListener(this, path));
			
			return collapseNode;
		}
		
		protected internal virtual JMenuItem buildExpandParentNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem expandParentNode = new JMenuItem();
			expandParentNode.setText(properties.getValue("EXPAND_PARENT_NODE_MENU_TEXT"));
			expandParentNode.setToolTipText(properties.getValue("EXPAND_PARENT_NODE_MENU_TOOL_TIP_TEXT"));
			expandParentNode.addActionListener(new ExpandParentNodeActionListener(this, path));
			
			return expandParentNode;
		}
		
		protected internal virtual JMenuItem buildCollapseParentNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem collapseParentNode = new JMenuItem();
			collapseParentNode.setText(properties.getValue("COLLAPSE_PARENT_NODE_MENU_TEXT"));
			collapseParentNode.setToolTipText(properties.getValue("COLLAPSE_PARENT_NODE_MENU_TOOL_TIP_TEXT"));
			collapseParentNode.addActionListener(new CollapseParentNodeActionListener(this, path));
			
			return collapseParentNode;
		}
		
		protected internal virtual JMenuItem buildExpandSiblingsNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem expandSiblingsNode = new JMenuItem();
			expandSiblingsNode.setText(properties.getValue("EXPAND_SIBLINGS_NODE_MENU_TEXT"));
			expandSiblingsNode.setToolTipText(properties.getValue("EXPAND_SIBLINGS_NODE_MENU_TOOL_TIP_TEXT"));
			expandSiblingsNode.addActionListener(new ExpandSiblingsActionListener(this, path));
			
			return expandSiblingsNode;
		}
		
		protected internal virtual JMenuItem buildCollapseSiblingsNodeMenu(TreePath path, DoubleResourceBundle properties)
		{
			JMenuItem collapseSiblingsNode = new JMenuItem();
			collapseSiblingsNode.setText(properties.getValue("COLLAPSE_SIBLINGS_NODE_MENU_TEXT"));
			collapseSiblingsNode.setToolTipText(properties.getValue("COLLAPSE_SIBLINGS_NODE_MENU_TOOL_TIP_TEXT"));
			collapseSiblingsNode.addActionListener(new CollapseSiblingsActionListener(this, path));
			
			return collapseSiblingsNode;
		}
		
		/// <summary>
		/// Expands the path, then recurses depth-first into every child the model reports, so the
		/// whole subtree ends up expanded. Leaves report zero children, which ends the recursion.
		/// The recursion depth equals the subtree depth.
		/// </summary>
		protected internal virtual void  expandAll(TreePath parentPath)
		{
			tree.expandPath(parentPath);
			System.Object component = parentPath.getLastPathComponent();
			int childCount = tree.getModel().getChildCount(component);
			for (int i = 0; i < childCount; i++)
			{
				System.Object child = tree.getModel().getChild(component, i);
				expandAll(parentPath.pathByAddingChild(child));
			}
		}
		
		/// <summary>
		/// Rejects null, so the other methods use tree without checks. Subscribing here means
		/// constructing the object is enough to enable the menu.
		/// </summary>
		public JTreePopupMenu(JTree tree)
		{
			if (tree == null)
			{
				System.String msg = "Can't build a pop up if you don't specify a tree.";
				throw new java.lang.IllegalArgumentException(msg);
			}
			this.tree = tree;

			this.tree.addMouseListener(this);
		}
		
		public override void  mousePressed(java.awt.@event.MouseEvent event_)
		{
			maybeShowPopup(event_);
		}
		
		public override void  mouseReleased(java.awt.@event.MouseEvent event_)
		{
			maybeShowPopup(event_);
		}
		
		/// <summary>
		/// Expands the parent, then fully expands every sibling, compared by reference, and leaves
		/// the node itself unchanged. nodePath must have a parent path.
		/// </summary>
		protected internal virtual void  expandSiblings(TreePath nodePath)
		{
			TreePath parentPath = nodePath.getParentPath();
			tree.expandPath(parentPath);
			System.Object parent = parentPath.getLastPathComponent();
			System.Object node = nodePath.getLastPathComponent();
			int childCount = tree.getModel().getChildCount(parent);
			for (int i = 0; i < childCount; i++)
			{
				System.Object sibling = tree.getModel().getChild(parent, i);
				if (sibling != node)
				{
					expandAll(parentPath.pathByAddingChild(sibling));
				}
			}
		}
		
		/// <summary>
		/// Collapses only the siblings themselves and leaves the parent and the node as they are.
		/// </summary>
		protected internal virtual void  collapseSiblings(TreePath nodePath)
		{
			TreePath parentPath = nodePath.getParentPath();
			System.Object parent = parentPath.getLastPathComponent();
			System.Object node = nodePath.getLastPathComponent();
			int childCount = tree.getModel().getChildCount(parent);
			for (int i = 0; i < childCount; i++)
			{
				System.Object sibling = tree.getModel().getChild(parent, i);
				if (sibling != node)
				{
					tree.collapsePath(parentPath.pathByAddingChild(sibling));
				}
			}
		}
	}
}
