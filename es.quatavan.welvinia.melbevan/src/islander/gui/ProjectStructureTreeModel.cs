/*
 * Presents the electronic institution of an IslanderProject as a Swing tree, with an
 * EInstitutionTreeNode as root and no root while no project is set. setIslanderProject stores the
 * project and calls update, which builds a fresh root node for each call. updated(element) uses
 * search to find the node that holds a changed model object, then calls changeModel(this) on that
 * node's parent, or on the root if the node is not found. valueForPathChanged applies an in-place
 * rename to a Named model object, refreshes the tree the same way, and then asks the Islander's
 * graph and inspect panes to catch up.
 */
using System;
using vc=ikvm.runtime.Util;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing.tree;
using java.awt;
using java.lang;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable()]
    public class ProjectStructureTreeModel : DefaultTreeModel
    {
        private Islander islander;
        private es.quatavan.welvinia.melbevan.islander.IslanderProject islanderProject;

        /// <summary>
        /// Refreshes from the parent of the matching node, or from the node itself when it is the
        /// root. If no node matches, the whole tree is refreshed from the root; nothing happens
        /// while there is no root.
        /// </summary>
        public virtual void updated(object element)
        {
            if (root != null)
            {
                es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode projectTreeNode = search(element);
                if (projectTreeNode == null)
                {
                    projectTreeNode = (es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode)root;
                }
                else if (!projectTreeNode.isRoot())
                {
                    projectTreeNode = (es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode)projectTreeNode.getParent();
                }
                projectTreeNode.changeModel(this);
            }
        }

        public virtual void setIslanderProject(es.quatavan.welvinia.melbevan.islander.IslanderProject islanderProject)
        {
            this.islanderProject = islanderProject;
            update();
        }

        /// <summary>
        /// The tree starts with a null root. The islander reference is kept only to reach its graph
        /// and inspect panes after a rename.
        /// </summary>
        public ProjectStructureTreeModel(es.quatavan.welvinia.melbevan.islander.Islander islander) : base(null)
        {
            this.islander = islander;
            islanderProject = null;
        }

        /// <summary>
        /// Returns null unless the root is an EInstitutionTreeNode. This covers the period before a
        /// project is set, when the root is null.
        /// </summary>
        public virtual es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode search(object element)
        {
            if (!(root is es.quatavan.welvinia.melbevan.islander.gui.EInstitutionTreeNode))
            {
                return null;
            }
            es.quatavan.welvinia.melbevan.islander.gui.EInstitutionTreeNode eInstitutionTreeNode = (es.quatavan.welvinia.melbevan.islander.gui.EInstitutionTreeNode)root;
            return eInstitutionTreeNode.search(element);
        }

        /// <summary>
        /// Any previous node tree is dropped. The new root is installed with setRoot before
        /// changeModel runs on it, so the node sees a model whose root is already in place.
        /// </summary>
        public virtual void update()
        {
            if (islanderProject == null)
            {
                setRoot(null);
                return;
            }
            ElectronicInstitution eInstitution = islanderProject.getEInstitution();
            var projectTreeNode = new es.quatavan.welvinia.melbevan.islander.gui.EInstitutionTreeNode(eInstitution);
            setRoot(projectTreeNode);
            projectTreeNode.changeModel(this);
        }

        public virtual es.quatavan.welvinia.melbevan.islander.IslanderProject getIslanderProject()
        {
            return islanderProject;
        }

        /// <summary>
        /// Only a string value on a Named user object is applied; any other edit is ignored. The
        /// cast assumes every node in the path is a ProjectTreeNode.
        /// </summary>
        public override void valueForPathChanged(TreePath path, object newValue)
        {
            var projectTreeNode = (es.quatavan.welvinia.melbevan.islander.gui.ProjectTreeNode)path.getLastPathComponent();
            object userObject = projectTreeNode.getUserObject();
            if (userObject is Named && newValue is string)
            {
                var named = (Named)userObject;
                named.setName((string)newValue);
                if (!projectTreeNode.isRoot())
                {
                    projectTreeNode = (ProjectTreeNode)projectTreeNode.getParent();
                }
                projectTreeNode.changeModel(this);
                // A graph component's name also appears as a tab title, so that title is updated
                // here.
                if (named is EIGraphComponent)
                {
                    islander.getGraphPane().upDateTabTitle((EIGraphComponent)named);
                }
                islander.getInspectPane().reloadModels();
            }
        }
    }
}
