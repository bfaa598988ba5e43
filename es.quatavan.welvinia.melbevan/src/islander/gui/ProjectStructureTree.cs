namespace es.quatavan.welvinia.melbevan.islander.gui
{
	using javax.swing;
	using javax.swing.tree;
	using EIGraphComponent = es.quatavan.welvinia.melbevan.islander.EIGraphComponent;
	
	/// <summary> 
	/// The JTree that shows the structure of the project.  
	/// </summary>
	[System.Serializable]
	public class ProjectStructureTree:JTree, IslanderListener
	{
		public ProjectStructureTree(ProjectStructureTreeModel model):base(model)
		{
			//Only 1 element can be selected at a time
			getSelectionModel().setSelectionMode(TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);
			
			//Prepare the icons for the elements
			setCellRenderer(new ProjectStructureTreeCellRenderer());

			//Elements are not edited directly on the tree
			setEditable(false);
		}
		
		public virtual void  elementSelected(Islander islander, System.Object element)
		{
			ProjectStructureTreeModel treeModel = (ProjectStructureTreeModel) this.treeModel;
			// A null result means the element has no node in this tree, and the selection is then
			// cleared.
			ProjectTreeNode node = treeModel.search(element);
			if (node != null)
			{
					TreePath path = new TreePath(node.getPath());
					TreePath actual = getSelectionPath();
					// Setting the path only when it differs avoids firing a selection event for a
					// selection that is already current.
					if (actual == null || !actual.Equals(path))
					{
						setSelectionPath(path);
					}
			}
			else
			{
				setSelectionPath(null);
			}
			
			//Request the focus for this tree, or ask the islander for it when it can not be obtained
			if (this.requestFocusInWindow(true) == false) islander.requestFocusInTree();
		}

		/// <summary>
		/// The parent element is ignored; the search uses the element alone, so this behaves the
		/// same as the two-argument overload.
		/// </summary>
		public virtual void elementSelected(Islander islander, System.Object parentElement, System.Object element)
		{
			ProjectStructureTreeModel treeModel = (ProjectStructureTreeModel) this.treeModel;
			ProjectTreeNode node = treeModel.search(element);
			if (node != null)
			{
					TreePath path = new TreePath(node.getPath());
					TreePath actual = getSelectionPath();
					if (actual == null || !actual.Equals(path))
					{
						setSelectionPath(path);
					}
			}
			else
			{
				setSelectionPath(null);
			}
			
			//Request the focus for this tree, or ask the islander for it when it can not be obtained
			if (this.requestFocusInWindow(true) == false) islander.requestFocusInTree();
		}
	}
}
