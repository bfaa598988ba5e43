/*
 * Common base for the nodes of the agent builder tree, built on Swing's DefaultMutableTreeNode.
 * Subclasses supply the editor component, the popup menu and the two edit handlers, while this
 * class gives default label and icon rendering. It also provides two lookups by model object:
 * searchNodeWithModel walks the whole subtree, and getChildWithModel checks direct children only.
 * Both lookups compare by reference against the inherited userObject field, so subclasses must
 * pass their model on to base.setUserObject.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;
using java.net;
using java.util;
using javax.swing;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[Serializable]
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode"
	})]
	public abstract class AbstractABuilderTreeNode : DefaultMutableTreeNode, ABuilderTreeNode, MutableTreeNode, TreeNode
	{
		private const long serialVersionUID = 1L;

		[HideFromReflection]
		public abstract Component getEditorComponent(AgentBuilder p0);

		[HideFromReflection]
		public abstract JPopupMenu buildPopupMenu(AgentBuilder p0);

		// Implementations change their children through the given DefaultTreeModel so the view is
		// notified; undoPerformed receives the same kinds of edit to reverse.
		[HideFromReflection]
		public abstract void nodeChanged(ModelUndoableEdit p0, DefaultTreeModel p1);

		[HideFromReflection]
		public abstract void undoPerformed(ModelUndoableEdit p0, DefaultTreeModel p1);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			103,
			137,
			194,
			103,
			134,
			104,
			136,
			103,
			105,
			132,
			227,
			55,
			230,
			80
		})]
		public virtual ABuilderTreeNode searchNodeWithModel(object model)
		{
			// The search is depth-first with children in index order, and returns the first match;
			// a node is checked before its children. Because comparison is by reference, an equal
			// but distinct object is not found, and a null model matches the first node whose user
			// object is null.
			if (model == this.userObject)
			{
				return this;
			}
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				TreeNode childAt = getChildAt(i);
				// Children that are not ABuilderTreeNode are skipped, and their subtrees are not
				// searched.
				if (childAt is ABuilderTreeNode)
				{
					ABuilderTreeNode aBuilderTreeNode = (ABuilderTreeNode)childAt;
					ABuilderTreeNode aBuilderTreeNode2 = aBuilderTreeNode.searchNodeWithModel(model);
					if (aBuilderTreeNode2 != null)
					{
						return aBuilderTreeNode2;
					}
				}
			}
            return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			37,
			105,
			135
		})]
		public AbstractABuilderTreeNode(object model) : base(model)
		{
			// setUserObject is virtual, so the subclass override runs here before the subclass
			// constructor body, with that subclass's own fields still at their default values.
			setUserObject(model);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			62,
			205,
			141,
			113,
			131,
			201,
			177,
			130,
			209,
			108,
			131,
			172
		})]
        public virtual void renderer(DefaultTreeCellRenderer component, AgentBuilder agentBuilder)
        {
            // The bundle is chosen by the node's runtime class, so each subclass can supply its
            // own UNNAMED_MODEL text and TREE_NODE_ICON.
            DoubleResourceBundle localizationFor = agentBuilder.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
            // Both a model that is not Named and a Named model with a null name fall back to
            // UNNAMED_MODEL.
            if (userObject is Named)
            {
                string name = ((Named)userObject).getName();
                if (name != null)
                {
                    component.setText(name);
                }
                else
                {
                    component.setText(localizationFor.getValue("UNNAMED_MODEL"));
                }
            }
            else
            {
                component.setText(localizationFor.getValue("UNNAMED_MODEL"));
            }
            URL resource = localizationFor.getResource("TREE_NODE_ICON");
            // When no icon resource exists, the renderer's icon is left as it was rather than
            // cleared.
            if (resource != null)
            {
                component.setIcon(new ImageIcon(resource));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			79,
			103,
			134,
			104,
			136,
			135,
			137,
			226,
			55,
			230,
			80
		})]
		protected internal virtual AbstractABuilderTreeNode getChildWithModel(object model)
		{
			// Checks direct children only and returns the first whose user object is the same
			// reference as model. The edit handlers use it to find the child to remove.
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				TreeNode childAt = getChildAt(i);
				if (childAt is AbstractABuilderTreeNode)
				{
					AbstractABuilderTreeNode abstractABuilderTreeNode = (AbstractABuilderTreeNode)childAt;
					if (abstractABuilderTreeNode.getUserObject() == model)
					{
						return abstractABuilderTreeNode;
					}
				}
			}
            return null;
		}

		// These explicit members route calls made through the TreeNode and MutableTreeNode
		// interfaces to the inherited DefaultMutableTreeNode methods or to their overrides, such
		// as setUserObject.
		[HideFromJava]
		void MutableTreeNode.insert(MutableTreeNode child, int index)
		{
            insert(child, index);
		}

		[HideFromJava]
		void MutableTreeNode.@remove(int index)
		{
            @remove(index);
        }

		[HideFromJava]
		void MutableTreeNode.@remove(MutableTreeNode node)
		{
            @remove(node);
        }

		[HideFromJava]
		void MutableTreeNode.setUserObject(object model)
		{
            setUserObject(model);
        }

		[HideFromJava]
		void MutableTreeNode.removeFromParent()
		{
            removeFromParent();
        }

		[HideFromJava]
		void MutableTreeNode.setParent(MutableTreeNode newParent)
		{
            setParent(newParent);
        }

		[HideFromJava]
		TreeNode TreeNode.getChildAt(int index)
		{
            return getChildAt(index);
        }

		[HideFromJava]
		int TreeNode.getChildCount()
		{
            return getChildCount();
        }

		[HideFromJava]
		TreeNode TreeNode.getParent()
		{
            return getParent();
        }

		[HideFromJava]
		int TreeNode.getIndex(TreeNode node)
		{
            return getIndex(node);
        }

		[HideFromJava]
		bool TreeNode.getAllowsChildren()
		{
            return getAllowsChildren();
        }

		[HideFromJava]
		bool TreeNode.isLeaf()
		{
            return isLeaf();
        }

		[HideFromJava]
		Enumeration TreeNode.children()
		{
            return children();
        }

		// Serialization constructor that only forwards to the base.
		[HideFromJava]
		protected AbstractABuilderTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
