/*
 * Builds and maintains the root node of the project tree. Setting the project rebuilds every child
 * in three groups: platforms, then agent types, then experiments. Later edits are applied one
 * child at a time. nodeChanged applies an edit's effect and undoPerformed its reverse, each
 * inserting or removing a single child through the DefaultTreeModel so the tree view is told of
 * it. The same node also supplies the editor component, the context menu, and the label and icon
 * for the project. A null project gives an empty panel, a shorter menu and a blank cell.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.util;
using javax.swing;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[Serializable]
	public class ABuilderProjectTreeNode : AbstractABuilderTreeNode
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Typed view of the project this node shows, null when no project is open; setUserObject
		/// sets it and the inherited userObject field to the same object.
		/// </summary>
		protected internal ABuilderProject userObject;

		/// <summary>
		/// Used to look up extensions, actions and localization. The base constructor's
		/// setUserObject call runs while this is still null, but that call receives null, builds no
		/// children and so never reads it.
		/// </summary>
		protected internal AgentBuilder agentBuilder;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			76,
			110,
			135
		})]
		public ABuilderProjectTreeNode(AgentBuilder agentBuilder) : base(null)
		{
            // Must be assigned before the setUserObject call below, because building agent-type
            // children asks this field for each type's extension.
            this.agentBuilder = agentBuilder;
			// The current project, possibly null, becomes the model, and the children are built
			// from it.
			setUserObject(agentBuilder.getCurrentProject());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			97,
			108,
			140,
			134,
			139,
			108,
			103,
			134,
			109,
			136,
			232,
			59,
			230,
			73,
			109,
			105,
			137,
			112,
			143,
			132,
			139,
			232,
			55,
			232,
			78,
			109,
			105,
			137,
			112,
			137,
			232,
			59,
			232,
			74
		})]
		public override void setUserObject(object model)
		{
			// A non-null model that is not an ABuilderProject throws on this cast before any field
			// changes; null passes the cast.
			userObject = (ABuilderProject)model;
			// Keeps the inherited userObject in step, since getChildWithModel and
			// searchNodeWithModel compare against that field and not against the typed one.
			base.setUserObject(userObject);
			// Children are always rebuilt from scratch, so setting the same project twice leaves
			// one set of children, not two.
			removeAllChildren();
			if (userObject != null)
			{
				// Platforms come first, in list order, each wrapped in its own
				// PlatformPropertiesTreeNode.
				java.util.List platforms = userObject.getPlatforms();
				int size = platforms.size();
				for (int i = 0; i < size; i++)
				{
					PlatformProperties platformProperties = (PlatformProperties)platforms.@get(i);
					PlatformPropertiesTreeNode newChild = new PlatformPropertiesTreeNode(platformProperties);
					add(newChild);
				}
				// An agent type gets its node from the extension found for it; a type with no
				// extension gets no child. For example, 2 platforms, 3 agent types of which one
				// has no extension, and 1 experiment give 5 children, not 6.
				java.util.List agentTypes = userObject.getAgentTypes();
				int size2 = agentTypes.size();
				for (int j = 0; j < size2; j++)
				{
					ABuilderAgentType abuilderAgentType = (ABuilderAgentType)agentTypes.@get(j);
					ABuilderExtension extensionOf = agentBuilder.getExtensionOf(abuilderAgentType);
					if (extensionOf != null)
					{
						ABuilderAgentTypeTreeNode newChild2 = extensionOf.buildABuilderAgentTypeTreeNode(abuilderAgentType);
						add(newChild2);
					}
				}
				// Experiments are added last, so a freshly built node orders its children as
				// platforms, agent types, experiments.
				java.util.List experiments = userObject.getExperiments();
				int size3 = experiments.size();
				for (int k = 0; k < size3; k++)
				{
					ABuilderExperiment abuilderExperiment = (ABuilderExperiment)experiments.@get(k);
					ABuilderExperimentTreeNode newChild3 = new ABuilderExperimentTreeNode(abuilderExperiment);
					add(newChild3);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			88,
			136,
			200
		})]
        public override Component getEditorComponent(AgentBuilder agentBuilder)
        {
            // With no project open there is nothing to edit, so an empty panel fills the editor
            // area.
            if (userObject == null)
            {
                return new JPanel();
            }
            // The editor is built from the agentBuilder passed in, not from the field, together
            // with the current project.
            return new ABuilderProjectEditor(agentBuilder, userObject);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			111,
			102,
			139,
			103,
			136,
			178,
			146,
			102,
			114,
			146,
			114,
			114,
			102,
			210,
			114,
			114,
			146
		})]
		public override JPopupMenu buildPopupMenu(AgentBuilder agentBuilder)
		{
			// Entries are added in a fixed order. Project entries appear only when a project is
			// open, and Save appears only when the properties report the project as modified.
			JPopupMenu jPopupMenu = new JPopupMenu();
			if (userObject != null)
			{
				ABuilderProperties properties = agentBuilder.getProperties();
				if (properties.isProjectModified())
				{
					// Each entry is the action that agentBuilder returns for the given action
					// class.
					jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.SaveABuilderProjectAction>.Value));
				}
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.SaveAsABuilderProjectAction>.Value));
				jPopupMenu.addSeparator();
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.InsertPlatformAction>.Value));
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.ImportPlatformPropertiesAction>.Value));
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.InsertAgentTypeAction>.Value));
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.InsertExperimentAction>.Value));
				jPopupMenu.addSeparator();
				jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.CloseABuilderProjectAction>.Value));
			}
			// New, Open and ReOpen are appended in every case, so with no project open the menu
			// holds exactly these three entries.
			jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.NewABuilderProjectAction>.Value));
			jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.OpenABuilderProjectAction>.Value));
			jPopupMenu.add(agentBuilder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.ReOpenABuilderProjectAction>.Value));
			return jPopupMenu;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			153,
			136,
			103,
			201,
			173,
			108,
			131,
			201,
			177,
			187
		})]
        public override void renderer(DefaultTreeCellRenderer component, AgentBuilder agentBuilder)
        {
            // With no project, both text and icon are cleared so the cell shows nothing.
            if (userObject == null)
            {
                component.setText(null);
                component.setIcon(null);
            }
            else
            {
                // The bundle is chosen by this node's runtime class, so a subclass would read its
                // own texts and icon.
                DoubleResourceBundle localizationFor = agentBuilder.getLocalizationFor(java.lang.Object.instancehelper_getClass(this));
                string name = userObject.getName();
                if (name != null)
                {
                    component.setText(name);
                }
                else
                {
                    // A project whose name is null shows the localized UNNAMED_PROJECT text
                    // instead.
                    component.setText(localizationFor.getValue("UNNAMED_PROJECT"));
                }
                // The project icon is read from the same bundle as the fallback text.
                component.setIcon(new ImageIcon(localizationFor.getResource("PROJECT_TREE_ICON")));
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		[LineNumberTable(new byte[]
		{
			160,
			189,
			136,
			103,
			103,
			135,
			142,
			141,
			103,
			103,
			105,
			132,
			168,
			141,
			136,
			105,
			111,
			132,
			139,
			175,
			141,
			136,
			105,
			138,
			132,
			168,
			141,
			136,
			105,
			137,
			143,
			138,
			136,
			105,
			138,
			132,
			168,
			130,
			167
		})]
        public override void nodeChanged(ModelUndoableEdit edit, DefaultTreeModel model)
        {
            // Insert edits append a new child at the end, remove edits drop the direct child
            // holding the edit's object, and any other edit only repaints this node. Because
            // inserts always append, the order can differ from a rebuild. With 2 platforms and 1
            // agent type, an inserted platform lands at index 3, after the agent type, whereas
            // setUserObject would place it at index 2.
            if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit)
            {
                es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit insertPlatformUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit)edit;
                PlatformProperties platform = insertPlatformUndoableEdit.getPlatform();
                PlatformPropertiesTreeNode newChild = new PlatformPropertiesTreeNode(platform);
                // Going through model.insertNodeInto, rather than add, makes the model fire the
                // insertion event so the tree view updates.
                model.insertNodeInto(newChild, this, getChildCount());
            }
            else
            {
                if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit)
                {
                    es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit removePlatformUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit)edit;
                    PlatformProperties platform = removePlatformUndoableEdit.getPlatform();
                    // The match is by reference to the same PlatformProperties object; if no child
                    // holds it, the edit has no effect on the tree.
                    AbstractABuilderTreeNode childWithModel = getChildWithModel(platform);
                    if (childWithModel != null)
                    {
                        model.removeNodeFromParent(childWithModel);
                    }
                }
                else
                {
                    if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit)
                    {
                        es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit insertABuilderAgentTypeUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit)edit;
                        ABuilderAgentType aBuilderAgentType = insertABuilderAgentTypeUndoableEdit.getABuilderAgentType();
                        // Same rule as in setUserObject: an agent type whose extension is not
                        // found gets no node.
                        ABuilderExtension extensionOf = agentBuilder.getExtensionOf(aBuilderAgentType);
                        if (extensionOf != null)
                        {
                            ABuilderAgentTypeTreeNode newChild2 = extensionOf.buildABuilderAgentTypeTreeNode(aBuilderAgentType);
                            model.insertNodeInto(newChild2, this, getChildCount());
                        }
                    }
                    else
                    {
                        if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit removeABuilderAgentTypeUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit)edit;
                            ABuilderAgentType aBuilderAgentType = removeABuilderAgentTypeUndoableEdit.getABuilderAgentType();
                            AbstractABuilderTreeNode childWithModel = getChildWithModel(aBuilderAgentType);
                            if (childWithModel != null)
                            {
                                model.removeNodeFromParent(childWithModel);
                            }
                        }
                        else
                        {
                            if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit)
                            {
                                es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit insertABuilderExperimentUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit)edit;
                                ABuilderExperiment aBuilderExperiment = insertABuilderExperimentUndoableEdit.getABuilderExperiment();
                                ABuilderExperimentTreeNode newChild3 = new ABuilderExperimentTreeNode(aBuilderExperiment);
                                model.insertNodeInto(newChild3, this, getChildCount());
                            }
                            else
                            {
                                if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit)
                                {
                                    es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit removeABuilderExperimentUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit)edit;
                                    ABuilderExperiment aBuilderExperiment = removeABuilderExperimentUndoableEdit.getABuilderExperiment();
                                    AbstractABuilderTreeNode childWithModel = getChildWithModel(aBuilderExperiment);
                                    if (childWithModel != null)
                                    {
                                        model.removeNodeFromParent(childWithModel);
                                    }
                                }
                                else
                                {
                                    // Any other edit type leaves the children as they are and only
                                    // has the model redisplay this node.
                                    model.nodeChanged(this);
                                }
                            }
                        }
                    }
                }
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Les/quatavan/welvinia/renvilor/app/ModelUndoableEdit<*>;Ljavax/swing/tree/DefaultTreeModel;)V")]
		[LineNumberTable(new byte[]
		{
			161,
			15,
			136,
			103,
			103,
			104,
			131,
			167,
			141,
			103,
			103,
			136,
			143,
			141,
			136,
			105,
			105,
			131,
			167,
			141,
			136,
			105,
			111,
			132,
			139,
			175,
			141,
			136,
			105,
			137,
			131,
			167,
			138,
			136,
			105,
			137,
			143,
			130,
			167
		})]
        public override void undoPerformed(ModelUndoableEdit edit, DefaultTreeModel model)
        {
            // This mirrors nodeChanged: undoing an insert removes the matching child, undoing a
            // remove inserts a fresh node at the end, and other edits repaint this node. A
            // restored child does not return to its old index. For example, removing the first of
            // 3 children and then undoing puts the restored node at index 2.
            if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit)
            {
                es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit insertPlatformUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit)edit;
                PlatformProperties platform = insertPlatformUndoableEdit.getPlatform();
                AbstractABuilderTreeNode childWithModel = getChildWithModel(platform);
                if (childWithModel != null)
                {
                    model.removeNodeFromParent(childWithModel);
                }
            }
            else
            {
                if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit)
                {
                    es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit removePlatformUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemovePlatformUndoableEdit)edit;
                    PlatformProperties platform = removePlatformUndoableEdit.getPlatform();
                    // A new node is built for the restored platform; the node that was removed
                    // earlier is not reused.
                    PlatformPropertiesTreeNode newChild = new PlatformPropertiesTreeNode(platform);
                    model.insertNodeInto(newChild, this, getChildCount());
                }
                else
                {
                    if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit)
                    {
                        es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit insertABuilderAgentTypeUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderAgentTypeUndoableEdit)edit;
                        ABuilderAgentType aBuilderAgentType = insertABuilderAgentTypeUndoableEdit.getABuilderAgentType();
                        AbstractABuilderTreeNode childWithModel = getChildWithModel(aBuilderAgentType);
                        if (childWithModel != null)
                        {
                            model.removeNodeFromParent(childWithModel);
                        }
                    }
                    else
                    {
                        if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit)
                        {
                            es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit removeABuilderAgentTypeUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit)edit;
                            ABuilderAgentType aBuilderAgentType = removeABuilderAgentTypeUndoableEdit.getABuilderAgentType();
                            // If no extension is found, undoing the removal shows no node for the
                            // restored agent type.
                            ABuilderExtension extensionOf = agentBuilder.getExtensionOf(aBuilderAgentType);
                            if (extensionOf != null)
                            {
                                ABuilderAgentTypeTreeNode newChild2 = extensionOf.buildABuilderAgentTypeTreeNode(aBuilderAgentType);
                                model.insertNodeInto(newChild2, this, getChildCount());
                            }
                        }
                        else
                        {
                            if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit)
                            {
                                es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit insertABuilderExperimentUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.InsertABuilderExperimentUndoableEdit)edit;
                                ABuilderExperiment aBuilderExperiment = insertABuilderExperimentUndoableEdit.getABuilderExperiment();
                                AbstractABuilderTreeNode childWithModel = getChildWithModel(aBuilderExperiment);
                                if (childWithModel != null)
                                {
                                    model.removeNodeFromParent(childWithModel);
                                }
                            }
                            else
                            {
                                if (edit is es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit)
                                {
                                    es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit removeABuilderExperimentUndoableEdit = (es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit)edit;
                                    ABuilderExperiment aBuilderExperiment = removeABuilderExperimentUndoableEdit.getABuilderExperiment();
                                    ABuilderExperimentTreeNode newChild3 = new ABuilderExperimentTreeNode(aBuilderExperiment);
                                    model.insertNodeInto(newChild3, this, getChildCount());
                                }
                                else
                                {
                                    model.nodeChanged(this);
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Constructor for .NET serialization; it only forwards to the base and sets no field of
		/// its own.
		/// </summary>
		[HideFromJava]
		protected ABuilderProjectTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
