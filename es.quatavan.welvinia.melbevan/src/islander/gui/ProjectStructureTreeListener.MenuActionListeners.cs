/*
 * Defines three action listeners for menu items of the project structure tree. Each one stores its
 * targets when it is constructed and, when its item fires, forwards a single call. The calls show
 * a graph component in the islander's graph pane, ask the ontology controller to add a new parent
 * to a data type, or call showAddParentDataTypeFor with the menu item and the data type. Because
 * the targets are kept in fields, a click acts on the objects given when the menu was built.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui
{
	using java.awt.@event;
	using javax.swing;
	using EIGraphComponent = es.quatavan.welvinia.melbevan.islander.EIGraphComponent;
	using OntologyController = es.quatavan.welvinia.melbevan.islander.controllers.OntologyController;
	
	using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using World = es.quatavan.welvinia.melbevan.common.model.World;

    sealed class ViewGraphActionListener : System.Object, ActionListener
	{
        internal EIGraphComponent graphComponent;

        internal ProjectStructureTreeListener treeListener;

        internal ViewGraphActionListener(ProjectStructureTreeListener treeListener, EIGraphComponent eIGraphComponent)
        {
            this.treeListener = treeListener;
            graphComponent = eIGraphComponent;
        }

		public void  actionPerformed(ActionEvent actionEvent)
		{
		    // Reaches the graph pane through the tree listener's islander field when the item is
		    // clicked, not when the listener is built.
		    treeListener.islander.getGraphPane().showGraph(graphComponent);
		}
	}

    sealed class AddNewParentActionListener : System.Object, ActionListener
	{
        internal OntologyController ontologyController;

        /// <summary>
        /// The data type given when the menu was built; the click acts on it even if the tree
        /// selection has changed since then.
        /// </summary>
        internal DataType dataType;

        internal ProjectStructureTreeListener treeListener;

        internal AddNewParentActionListener(ProjectStructureTreeListener treeListener, OntologyController ontologyController, DataType dataType)
        {
            this.treeListener = treeListener;
            this.ontologyController = ontologyController;
            this.dataType = dataType;
        }

		public void  actionPerformed(ActionEvent actionEvent)
		{
		    ontologyController.addNewParentTo(dataType);
		}
	}

    sealed class AddParentActionListener : System.Object, ActionListener
	{
        internal OntologyController ontologyController;

        internal JMenuItem menuItem;

        internal DataType dataType;

        internal ProjectStructureTreeListener treeListener;

        internal AddParentActionListener(ProjectStructureTreeListener treeListener, OntologyController ontologyController, JMenuItem jMenuItem, DataType dataType)
        {
            this.treeListener = treeListener;
            this.ontologyController = ontologyController;
            menuItem = jMenuItem;
            this.dataType = dataType;
        }

		public void  actionPerformed(ActionEvent actionEvent)
		{
		    // Passes the menu item that fired to the controller along with the data type.
		    ontologyController.showAddParentDataTypeFor(menuItem, dataType);
		}
	}
}
