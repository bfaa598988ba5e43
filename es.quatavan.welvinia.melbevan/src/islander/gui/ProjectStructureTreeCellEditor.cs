/*
 * Edits project tree labels in place: the text field starts with the same icon and text the
 * project renderer shows, and the edit is committed as soon as the field loses focus.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui
{
	using java.awt;
	using java.awt.@event;
	using javax.swing;
	using javax.swing.tree;
	using SceneArc = es.quatavan.welvinia.melbevan.common.model.SceneArc;
	
	public class ProjectStructureTreeCellEditor:DefaultTreeCellEditor, FocusListener
	{
		public ProjectStructureTreeCellEditor(ProjectStructureTree tree):base(tree, new ProjectStructureTreeCellRenderer())
		{
		}
		
		public override Component getTreeCellEditorComponent(JTree tree, System.Object value, bool isSelected, bool expanded, bool leaf, int row)
		{
			int _isSelected = isSelected == true ? 1 : 0;
			int _expanded = expanded == true ? 1 : 0;
			int _leaf = leaf == true ? 1 : 0;
			
			base.getTreeCellEditorComponent(tree, value, _isSelected == 1, _expanded == 1, _leaf == 1, row);
			
			//We set the icon, which is provided by the renderer.
			if (editingComponent is JTextField)
			{
				JTextField textField = (JTextField) editingComponent;
				// Asks the renderer for this row's label, without focus, so the field starts with
				// the name shown in the tree rather than the text the base editor put there.
				Component label = renderer.getTreeCellRendererComponent(tree, value, _isSelected == 1, _expanded == 1, _leaf == 1, row, false);
				if (label is JLabel)
				{
					// editingIcon is the base-class field drawn beside the text field while
					// editing.
					editingIcon = ((JLabel) label).getIcon();
					textField.setText(((JLabel) label).getText());
					textField.invalidate();
				}
			}
			
			//We add a listener to notify us when the focus is lost, so we keep the changes.
			editingComponent.removeFocusListener(this);
			editingComponent.addFocusListener(this);
			
			return editingContainer;
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}
		
		public virtual void focusLost(FocusEvent @event)
		{
			// Commits the typed value, so clicking elsewhere keeps the change instead of leaving
			// the edit open.
			stopCellEditing();
		}
	}
}
