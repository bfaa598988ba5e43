/*
 * Container that shows one editor at a time for a selected element and owns the shared Apply
 * button. It registers itself as listener on every editor except the empty one, so a change in any
 * of them enables Apply and a store or pane update disables it. editElement picks the editor by
 * the element's runtime type and places it in grid row 0, above the separator in row 1 and Apply
 * in row 2. Scene elements instead get a two-tab pane of properties editor and actions graph.
 * Apply stores the current editor's data and, for scenes, reloads the graph from the stored
 * generator.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.extensions;
using java.awt;
using java.awt.@event;
using javax.swing;
using javax.swing.border;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class EditionPane : JPanel,EditPaneListener
	{
		/// <summary>
		/// Tab indexes follow the order of the addTab calls in initEditPanes.
		/// </summary>
		public const int SCENE_PROPERTIES_EDITOR_TAB = 0;

		public const int SCENE_ACTIONS_EDITOR_TAB = 1;

		private JButton applyButton;

		private EditPane currentEditPane;

		private EmptyPane emptyPane;

		private ProjectGeneratorPane projectPane;

		private EIAgentGeneratorPane eiAgentPane;

		private TaskGeneratorPane taskPane;

		private TransitionGeneratorPane transitionPane;

		private ConstantClassGeneratorPane constantClassPane;

		protected internal DoubleResourceBundle paneProperties;

		protected internal UserPreferences userPreferences;

		protected internal JTabbedPane tabbedSceneEditor;

		
		/// <summary>
		/// The empty pane is not given this as listener, so it can never change the Apply button's
		/// state.
		/// </summary>
		private void initEditPanes()
		{
			emptyPane = new EmptyPane(userPreferences);
			projectPane = new ProjectGeneratorPane(userPreferences);
			projectPane.addListener(this);
			eiAgentPane = new EIAgentGeneratorPane(userPreferences);
			eiAgentPane.addListener(this);
			taskPane = new TaskGeneratorPane(userPreferences);
			taskPane.addListener(this);
			tabbedSceneEditor = new JTabbedPane();
			// Kept only inside the tab; later reached through getScenePropertiesEditor.
			SceneGeneratorPane scenePane = new SceneGeneratorPane(userPreferences);
			scenePane.addListener(this);
			tabbedSceneEditor.addTab(paneProperties.getValue("SCENE_PROPERTIES_EDITOR_TITLE"), scenePane);
			// Only the controller's view is stored in the tab; the controller is recovered from
			// that view in getSceneActionsEditor.
			tabbedSceneEditor.addTab(paneProperties.getValue("SCENE_ACTIONS_EDITOR_TITLE"), new es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController().getView());
			transitionPane = new TransitionGeneratorPane(userPreferences);
			transitionPane.addListener(this);
			constantClassPane = new ConstantClassGeneratorPane(userPreferences);
			constantClassPane.addListener(this);
		}


		
		private void initGUI()
		{
			setLayout(new GridBagLayout());
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.gridx = 0;
			constraints.gridy = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			add(new JSeparator(), constraints);
			applyButton = new JButton(paneProperties.getValue("APPLY_BUTTON.LABEL"));
			// Stays disabled until an editor reports dataChanged.
			applyButton.setEnabled(false);
			applyButton.addActionListener(new ApplyButtonListener(this));
			constraints = new GridBagConstraints();
			constraints.gridx = 0;
			constraints.gridy = 2;
			constraints.weightx = 1.0;
			constraints.anchor = GridBagConstraints.EAST;
			constraints.insets = new Insets(5, 5, 5, 5);
			add(applyButton, constraints);
			setBorder(new TitledBorder(""));
		}


		
		protected internal virtual SceneGeneratorPane getScenePropertiesEditor()
		{
			// The literal 0 matches SCENE_PROPERTIES_EDITOR_TAB.
			return (SceneGeneratorPane)tabbedSceneEditor.getComponentAt(0);
		}


		
		/// <summary>
		/// Called from editElement after the previous component has been removed; it adds the whole
		/// tab pane rather than the editor, so editElement returns without its own add.
		/// </summary>
		protected internal virtual void editScene(SceneGenerator sceneGenerator)
		{
			currentEditPane = getScenePropertiesEditor();
			currentEditPane.updatePane(sceneGenerator);
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.gridx = 0;
			constraints.gridy = 0;
			constraints.weightx = 1.0;
			constraints.weighty = 1.0;
			constraints.anchor = GridBagConstraints.CENTER;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.insets = new Insets(5, 5, 5, 5);
			add(tabbedSceneEditor, constraints);
			validate();
			repaint();
			// The graph editor is loaded after the properties tab, with scene type, role and flow
			// chart in the same order the Apply listener repeats after storing.
			es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController editor = getSceneActionsEditor();
			editor.setSceneType(sceneGenerator.getSceneType());
			editor.setRole(sceneGenerator.getRole());
			editor.setModel(sceneGenerator.getFlowChart());
		}


		
		protected internal virtual es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController getSceneActionsEditor()
		{
			es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView view = (es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView)tabbedSceneEditor.getComponentAt(SCENE_ACTIONS_EDITOR_TAB);
			return view.getController();
		}


		public EditionPane(UserPreferences userPreferences)
			: base()
		{
			this.userPreferences = userPreferences;
			paneProperties = new DoubleResourceBundle(this.getClass());
			initEditPanes();
			initGUI();
		}


		
		public virtual void editElement(object element)
		{
			// For scenes the component in the layout is the tab pane, not the editor, so that is
			// what must be removed. On the first call currentEditPane is null and nothing is
			// removed.
			if (currentEditPane == getScenePropertiesEditor())
			{
				remove(tabbedSceneEditor);
			}
			else
			{
				if (currentEditPane != null)
				{
					remove(currentEditPane);
				}
			}
			// A null element and an unrecognised type both fall back to emptyPane, which is added
			// without updatePane because it ignores the element.
			if (element == null)
			{
				currentEditPane = emptyPane;
			}
			else
			{
				if (element is ProjectGenerator)
				{
					currentEditPane = projectPane;
					currentEditPane.updatePane(element);
				}
				else
				{
					if (element is EIAgentGenerator)
					{
						currentEditPane = eiAgentPane;
						currentEditPane.updatePane(element);
					}
					else
					{
						if (element is TaskGenerator)
						{
							currentEditPane = taskPane;
							currentEditPane.updatePane(element);
						}
						else
						{
							if (element is SceneGenerator)
							{
								// Returns early because editScene does its own layout and repaint.
								editScene((SceneGenerator)element);
								return;
							}
							else
							{
								if (element is TransitionGenerator)
								{
									currentEditPane = transitionPane;
									currentEditPane.updatePane(element);
								}
								else
								{
									if (element is ConstantClassGenerator)
									{
										currentEditPane = constantClassPane;
										currentEditPane.updatePane(element);
									}
									else
									{
										currentEditPane = emptyPane;
									}
								}
							}
						}
					}
				}
			}
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.gridx = 0;
			constraints.gridy = 0;
			constraints.weightx = 1.0;
			constraints.weighty = 1.0;
			constraints.anchor = GridBagConstraints.CENTER;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.insets = new Insets(5, 5, 5, 5);
			// Row 0 with both weights at 1.0, so the editor fills all space above the separator.
			add(currentEditPane, constraints);
			validate();
			repaint();
		}


		
		/// <summary>
		/// Order is project, agent, task, scene properties, transition, constant class; the empty
		/// pane is left out.
		/// </summary>
		public virtual EditPane[] getEditPanes()
		{
			EditPane[] result = new EditPane[6];
			result[0] = projectPane;
			result[1] = eiAgentPane;
			result[2] = taskPane;
			result[3] = getScenePropertiesEditor();
			result[4] = transitionPane;
			result[5] = constantClassPane;
			return result;
		}


		
		/// <summary>
		/// The same generator goes to all six editors, with the scene editor reached through its
		/// tab.
		/// </summary>
		protected internal virtual void setProjectGeneratorToEditPanes(ProjectGenerator projectGenerator)
		{
			projectPane.setProjectGenerator(projectGenerator);
			eiAgentPane.setProjectGenerator(projectGenerator);
			taskPane.setProjectGenerator(projectGenerator);
			getScenePropertiesEditor().setProjectGenerator(projectGenerator);
			transitionPane.setProjectGenerator(projectGenerator);
			constantClassPane.setProjectGenerator(projectGenerator);
		}


		
		/// <summary>
		/// Both arguments are ignored, so a change reported by any registered pane enables Apply,
		/// even one not currently shown.
		/// </summary>
		public virtual void dataChanged(EditPane editPane, object @object)
		{
			applyButton.setEnabled(true);
		}


		
		public virtual void dataStored(EditPane editPane, object @object)
		{
			applyButton.setEnabled(false);
		}


		
		public virtual void paneUpdated(EditPane editPane, object @object)
		{
			applyButton.setEnabled(false);
		}


		protected EditionPane(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}


		private sealed class ApplyButtonListener : object, ActionListener
		{
			private EditionPane editionPane;

			internal ApplyButtonListener(EditionPane editionPane)
			{
				this.editionPane = editionPane;
			}


			/// <summary>
			/// Does nothing before the first editElement call, when no editor has been chosen yet.
			/// </summary>
			public void actionPerformed(ActionEvent e)
			{
				if (editionPane.currentEditPane != null)
				{
					editionPane.currentEditPane.storeData();
					// After storing, the graph is reloaded from the generator so it reflects the
					// stored scene type and role.
					if (editionPane.currentEditPane == editionPane.getScenePropertiesEditor())
					{
						SceneGenerator sceneGenerator = ((SceneGeneratorPane)editionPane.currentEditPane).getGenerator();
						es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController editor = editionPane.getSceneActionsEditor();
						editor.setSceneType(sceneGenerator.getSceneType());
						editor.setRole(sceneGenerator.getRole());
						editor.setModel(sceneGenerator.getFlowChart());
					}
				}
			}
		}
	}
}
