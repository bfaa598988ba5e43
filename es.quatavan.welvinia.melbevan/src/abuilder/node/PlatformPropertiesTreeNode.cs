/*
 * Holds one platform configuration object and shows each of its federations as a child node in a
 * Swing tree. setUserObject rebuilds the children from the platform's federations in sorted order.
 * buildPopupMenu builds a context menu whose three actions are each bound to the held platform.
 * searchNodeWithModel decides whether a model object belongs to this subtree. nodeChanged and
 * undoPerformed keep the DefaultTreeModel in step when a federation insert or remove edit is done
 * or undone, and each handles those two edits as the mirror image of the other. All of these read
 * the userObject field, which setUserObject assigns.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[global::System.Serializable]
	public class PlatformPropertiesTreeNode : global::es.quatavan.welvinia.melbevan.abuilder.node.AbstractElementPropertiesTreeNode
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void agx()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(54, 135)]
		public PlatformPropertiesTreeNode(global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties platform) : base(platform)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(74, 108, 140, 134, 136, 108, 131, 102, 99, 134, 19, 230, 72)]
		public override void setUserObject(object model)
		{
			// The cast throws InvalidCastException for any non-null object that is not a
			// PlatformProperties. A null model passes through and leaves the node with no
			// children.
			this.userObject = (global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties) model;
			base.setUserObject(this.userObject);
			// Clearing the children first means calling this again with the same platform rebuilds
			// the list rather than appending duplicates. For example, two calls on a platform with
			// three federations still leave three children.
			this.removeAllChildren();
			if (this.userObject != null)
			{
				global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties[] trgtFed = this.userObject.getFederations();
				if (trgtFed != null)
				{
					// The returned array is sorted in place by natural ordering, so the
					// federations must be mutually comparable or the sort throws. For example,
					// federations returned as B, A become children A, B.
					global::java.util.Arrays.sort(trgtFed);
					int trgtFedLength = trgtFed.Length;
					for (int i = 0; i < trgtFedLength; i++)
					{
						this.add(new global::es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode(trgtFed[i]));
					}
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(108, 139, 102, 177, 108, 136, 177, 108, 136, 177, 108, 136, 194)]
		public override global::javax.swing.JPopupMenu buildPopupMenu(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			// Without a platform the menu has nothing to act on, so the method returns null (no
			// menu) instead of an empty popup.
			if (this.userObject != null)
			{
				global::javax.swing.JPopupMenu popup = new global::javax.swing.JPopupMenu();
				// Each action is fetched by its class from the agent builder, pointed at this
				// node's platform, and only then added. The menu therefore shows, in this order,
				// export, remove platform and add federation, all acting on this platform.
				global::es.quatavan.welvinia.melbevan.abuilder.action.ExportPlatformPropertiesAction exportPlatformPropertiesAction = (global::es.quatavan.welvinia.melbevan.abuilder.action.ExportPlatformPropertiesAction) (object) agentBuilder.getABuilderAction(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.action.ExportPlatformPropertiesAction>.Value);
				exportPlatformPropertiesAction.setPlatformProperties(this.userObject);
				popup.add(exportPlatformPropertiesAction);
				global::es.quatavan.welvinia.melbevan.abuilder.action.RemovePlatformAction removePlatformAction = (global::es.quatavan.welvinia.melbevan.abuilder.action.RemovePlatformAction) (object) agentBuilder.getABuilderAction(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.action.RemovePlatformAction>.Value);
				removePlatformAction.setPlatformProperties(this.userObject);
				popup.add(removePlatformAction);
				global::es.quatavan.welvinia.melbevan.abuilder.action.AddFederationAction addFederationAction = (global::es.quatavan.welvinia.melbevan.abuilder.action.AddFederationAction) (object) agentBuilder.getABuilderAction(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.action.AddFederationAction>.Value);
				addFederationAction.setPlatformProperties(this.userObject);
				popup.add(addFederationAction);
				return popup;
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 86, 137, 130, 136, 147, 194, 170, 176, 202)]
		public override global::es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(object model)
		{
			// This is a reference comparison, not equals, so only the very object this node wraps
			// matches here. Two nulls also match.
			if (this.userObject == model)
			{
				return this;
			}
			// A service that the platform itself contains makes this node the match. For any other
			// service the base search takes over. This branch needs userObject to be non-null.
			if (model is global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties)
			{
				if (this.userObject.containsService((global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) model))
				{
					return this;
				}
				return base.searchNodeWithModel(model);
			}
			// Only federation and institution models go on to the base search. A model of any
			// other type returns null at once without the children being visited.
			if (!(model is global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties) && !(model is global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties))
			{
				return null;
			}
			return base.searchNodeWithModel(model);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		[global::IKVM.Attributes.LineNumberTable(160, 124, 136, 135, 103, 135, 142, 138, 135, 103, 137, 132, 168, 130, 167)]
		public override void nodeChanged(global::es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, global::javax.swing.tree.DefaultTreeModel model)
		{
			global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit fedUndo;
			global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties fed;
			// When an insert is done, a node is added for the new federation. When a removal is
			// done, the node wrapping the federation is dropped. Any other edit just notifies
			// listeners that this node itself changed.
			if (edit is global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit)
			{
				fedUndo = (global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit) edit;
				fed = fedUndo.getFederation();
				global::es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode fedTreeNode = new global::es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode(fed);
				// Inserting at index getChildCount() appends at the end, so a new federation goes
				// last rather than in the sorted place setUserObject would give it. With two
				// children, the index is 2. insertNodeInto also fires the event that views need in
				// order to redraw.
				model.insertNodeInto(fedTreeNode, this, this.getChildCount());
				return;
			}
			if (edit is global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit)
			{
				global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit rmFedUndo = (global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit) edit;
				fed = rmFedUndo.getFederation();
				global::es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = this.getChildWithModel(fed);
				// If no child wraps that federation, there is nothing to remove and the tree is
				// left as it is.
				if (node == null)
				{
					return;
				}
				model.removeNodeFromParent(node);
				return;
			}
			else
			{
				model.nodeChanged(this);
				return;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		[global::IKVM.Attributes.LineNumberTable(160, 163, 136, 135, 103, 136, 131, 167, 138, 135, 103, 136, 143, 130, 167)]
		public override void undoPerformed(global::es.quatavan.welvinia.renvilor.app.ModelUndoableEdit edit, global::javax.swing.tree.DefaultTreeModel model)
		{
			global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit fedUndo;
			global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties fed;
			// Undo reverses nodeChanged. Undoing an insert removes the federation's node, and
			// undoing a removal puts a node back.
			if (edit is global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit)
			{
				fedUndo = (global::es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit) edit;
				fed = fedUndo.getFederation();
				global::es.quatavan.welvinia.melbevan.abuilder.node.AbstractABuilderTreeNode node = this.getChildWithModel(fed);
				if (node == null)
				{
					return;
				}
				model.removeNodeFromParent(node);
				return;
			}
			else if (edit is global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit)
			{
				global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit rmFedUndo = (global::es.quatavan.welvinia.melbevan.abuilder.undo.RemoveFederationUndoableEdit) edit;
				fed = rmFedUndo.getFederation();
				global::es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode fedTreeNode = new global::es.quatavan.welvinia.melbevan.abuilder.node.FederationPropertiesTreeNode(fed);
				// The restored node is appended, not put back at its old index. For example,
				// children A, B, C with B removed and then restored end up as A, C, B.
				model.insertNodeInto(fedTreeNode, this, this.getChildCount());
				return;
			}
			else
			{
				model.nodeChanged(this);
				return;
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		static PlatformPropertiesTreeNode()
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected PlatformPropertiesTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// This is the typed platform that every method here reads. Null means the node has no
		/// children, no popup menu, and a search for null matches this node.
		/// </summary>
		protected internal global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties userObject;
	}
}
