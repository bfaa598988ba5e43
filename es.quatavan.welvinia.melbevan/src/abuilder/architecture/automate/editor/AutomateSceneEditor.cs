/*
 * Shows one scene generator in three tabs: a scene generator form, a scrollable scene type graph
 * editor, and a scene actions graph view driven by its controller. The constructor adds the tabs
 * in a fixed order. setSceneGenerator, getSceneGenerator and stopEditing then find each tab's
 * component by its position (0, 1, 2) instead of through fields, so that tab order is the state
 * every method depends on. The form and the actions controller share the agent builder's undo
 * manager. Tab titles and tooltips are localized.
 */
using System;
using System.ComponentModel;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor
{
	[global::IKVM.Attributes.Implements(new string[] {"es.quatavan.welvinia.renvilor.app.Editor"})]
	[global::System.Serializable()]
	public class AutomateSceneEditor : global::javax.swing.JTabbedPane, global::es.quatavan.welvinia.renvilor.app.Editor
	{
		// These values match the positions at which the constructor adds the tabs. The methods
		// below use literal 0, 1 and 2 instead, so reordering tabs means changing both the
		// constants and those literals.
		public const int SCENE_EDITOR = 0;
		public const int SCENE_VIEW = 1;
		public const int ACTIONS_EDITOR = 2;
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {89, 136, 173, 103, 103, 108, 102, 103, 254, 71, 255, 13, 71, 102, 104, 255, 0, 70, 109, 140})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AutomateSceneEditor(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder) : 
				base()
		{
			// The resource bundle is requested for the runtime class of this editor, and all six
			// tab texts and tooltips are read from it.
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle _2_language = agentBuilder.getLocalizationFor(global::java.lang.Object.instancehelper_getClass(this));
			// The form is built with no change listener and with the builder's undo manager, and
			// its class and package fields are hidden once it has been built.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane _3_sceneGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane(null);
			_3_sceneGeneratorPane.setChangeListener(null);
			_3_sceneGeneratorPane.setUndoManager(agentBuilder.getUndoManager());
			_3_sceneGeneratorPane.build();
			_3_sceneGeneratorPane.setClassPackageVisible(false);
			this.addTab(_2_language.getValue("SCENE_EDITOR_TAB_TEXT"), null, _3_sceneGeneratorPane, _2_language.getValue("SCENE_EDITOR_TAB_TOOL_TIP_TEXT"));
			AutomateSceneEditor _4_sceneGraphEditor = this;
			string _5_text = _2_language.getValue("SCENE_VIEW_TAB_TEXT");
			// The graph editor is wrapped in a scroll pane, so setSceneGenerator reaches it
			// through the pane's viewport rather than directly.
			global::javax.swing.JScrollPane _6_sceneTypeGraphScroll = new global::javax.swing.JScrollPane(new global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraphEditor());
			_4_sceneGraphEditor.addTab(_5_text, null, _6_sceneTypeGraphScroll, _2_language.getValue("SCENE_VIEW_TAB_TOOL_TIP_TEXT"));
			// The controller is not kept in a field; setSceneGenerator gets it back from the view
			// on the third tab.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController _7_actionsController = new global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController();
			global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView _8_actionsView = _7_actionsController.getView();
			this.addTab(_2_language.getValue("ACTIONS_EDITOR_TAB_TEXT"), null, _8_actionsView, _2_language.getValue("ACTIONS_EDITOR_TAB_TOOL_TIP_TEXT"));
			_8_actionsView.setLocale(_2_language.getLocale());
			_7_actionsController.setUndoManager(agentBuilder.getUndoManager());
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 101, 141, 135, 109, 145, 98, 131, 167, 136, 103, 103, 206, 103, 103, 167, 142, 105, 131, 104, 104, 202, 109, 109, 173})]
		public virtual void setSceneGenerator(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator sceneGenerator)
		{
			// Each cast assumes the tab order set up by the constructor; if a tab were moved, the
			// cast here would fail.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane _1_sceneGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane)this.getComponentAt(0);
			_1_sceneGeneratorPane.updatePane(sceneGenerator);
			global::javax.swing.JScrollPane _2_sceneTypeGraphScroll = (global::javax.swing.JScrollPane)this.getComponentAt(1);
			global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraphEditor _3_sceneTypeGraphEditor = (global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraphEditor)_2_sceneTypeGraphScroll.getViewport().getView();
			global::es.quatavan.welvinia.melbevan.common.model.SceneType _4_sceneType = null;
			// With a null generator the scene type stays null and falls into the hiding branch
			// below.
			if (sceneGenerator != null)
			{
				_4_sceneType = sceneGenerator.getSceneType();
			}
			// Only a SceneTypeGraph can be drawn. Any other scene type, or none, hides both the
			// scroll pane and the editor and clears the editor's graph, so a previous graph is not
			// left showing.
			if (_4_sceneType is global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraph)
			{
				_2_sceneTypeGraphScroll.setVisible(true);
				_3_sceneTypeGraphEditor.setVisible(true);
				_3_sceneTypeGraphEditor.setSceneTypeGraph((global::es.quatavan.welvinia.melbevan.islander.SceneTypeGraph)_4_sceneType);
			}
			else
			{
				_2_sceneTypeGraphScroll.setVisible(false);
				_3_sceneTypeGraphEditor.setVisible(false);
				_3_sceneTypeGraphEditor.setSceneTypeGraph(null);
			}
			global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView _5_actionsView = (global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView)this.getComponentAt(2);
			global::es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers.SceneActionsGraphController _6_actionsController = _5_actionsView.getController();
			// A null generator clears the controller's model, scene type and role and returns
			// before any getter is called on the null generator.
			if (sceneGenerator == null)
			{
				_6_actionsController.setModel(null);
				_6_actionsController.setSceneType(null);
				_6_actionsController.setRole(null);
				return ;
			}
			_6_actionsController.setModel(sceneGenerator.getFlowChart());
			_6_actionsController.setSceneType(sceneGenerator.getSceneType());
			_6_actionsController.setRole(sceneGenerator.getRole());
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 74, 137, 135})]
		public AutomateSceneEditor(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator sceneGenerator) : this(agentBuilder)
		{
			this.setSceneGenerator(sceneGenerator);
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 157, 141})]
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator getSceneGenerator()
		{
			// The result is whatever the form currently holds as its edit element, cast to
			// SceneGenerator.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane _1_sceneGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane)this.getComponentAt(0);
			return (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)_1_sceneGeneratorPane.getEditElement();
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 173, 141})]
		public virtual bool stopEditing()
		{
			// Only the form on the first tab is asked to stop editing; the graph tabs are not
			// consulted, and the form's answer is returned as is.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane _1_sceneGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SceneGeneratorPane)this.getComponentAt(0);
			return _1_sceneGeneratorPane.stopEditing();
		}
	}
}
