/*
 * Shows a task generator in two tabs: a task generator form with constraints shown, and a
 * scrollable performative structure graph editor. Both tabs are reached later by position (0 and
 * 1). setTaskGenerator loads only the form. The graph tab is filled separately by
 * setPerformativeStructure. The constructors call it either with a structure passed in, or with
 * the main performative structure of the electronic institution reached from the task's project.
 */
using System;
using System.ComponentModel;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor
{
	[global::IKVM.Attributes.Implements(new string[] {"es.quatavan.welvinia.renvilor.app.Editor"})]
	[global::System.Serializable()]
	public class AutomateTaskEditor : global::javax.swing.JTabbedPane, global::es.quatavan.welvinia.renvilor.app.Editor
	{
		// These values match the tab positions, but the methods below use literal 0 and 1, so
		// reordering tabs means changing both.
		public const int TASK_EDITOR = 0;
		public const int PS_VIEW = 1;
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {76, 136, 173, 103, 103, 103, 108, 102, 103, 254, 71, 255, 13, 71})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AutomateTaskEditor(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder) : 
				base()
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle _2_language = agentBuilder.getLocalizationFor(global::java.lang.Object.instancehelper_getClass(this));
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane _3_taskGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane(null);
			// Constraints are made visible before build(), and class and package fields are hidden
			// after it.
			_3_taskGeneratorPane.setConstraintsVisible(true);
			_3_taskGeneratorPane.setChangeListener(null);
			_3_taskGeneratorPane.setUndoManager(agentBuilder.getUndoManager());
			_3_taskGeneratorPane.build();
			_3_taskGeneratorPane.setClassPackageVisible(false);
			this.addTab(_2_language.getValue("TASK_EDITOR_TAB_TEXT"), null, _3_taskGeneratorPane, _2_language.getValue("TASK_EDITOR_TAB_TOOL_TIP_TEXT"));
			AutomateTaskEditor _4_performativeStructureGraphEditor = this;
			string _5_text = _2_language.getValue("PS_VIEW_TAB_TEXT");
			// The graph editor sits inside a scroll pane; setPerformativeStructure unwraps it
			// through the viewport.
			global::javax.swing.JScrollPane _6_performativeStructureScroll = new global::javax.swing.JScrollPane(new global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraphEditor());
			_4_performativeStructureGraphEditor.addTab(_5_text, null, _6_performativeStructureScroll, _2_language.getValue("PS_VIEW_TAB_TOOL_TIP_TEXT"));
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 135, 141, 135})]
		public virtual void setTaskGenerator(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGenerator)
		{
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane _1_taskGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane)this.getComponentAt(0);
			// Only the form is updated; the performative structure tab keeps whatever it showed
			// before.
			_1_taskGeneratorPane.updatePane(taskGenerator);
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 109, 136, 109, 145, 236, 69})]
		public virtual void setPerformativeStructure(global::es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure)
		{
			// Only a PerformativeStructureGraph is passed to the editor. Any other structure, or
			// null, does nothing, so the editor keeps its previous graph instead of being cleared.
			if (performativeStructure is global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraph)
			{
				global::javax.swing.JScrollPane _1_performativeStructureGraphScroll = (global::javax.swing.JScrollPane)this.getComponentAt(1);
				global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraphEditor _2_performativeStructureGraphEditor = (global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraphEditor)_1_performativeStructureGraphScroll.getViewport().getView();
				_2_performativeStructureGraphEditor.setPerformativeStructureGraph((global::es.quatavan.welvinia.melbevan.islander.PerformativeStructureGraph)performativeStructure);
			}
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {116, 137, 135, 103, 131, 103, 131, 236, 70})]
		public AutomateTaskEditor(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGenerator) : this(agentBuilder)
		{
			// taskGenerator must not be null here, because getProject is called on it directly
			// after the form is loaded.
			this.setTaskGenerator(taskGenerator);
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator _2_projectGenerator = taskGenerator.getProject();
			// If the task has no project, or the project has no electronic institution, the graph
			// tab is left as the constructor built it.
			if (_2_projectGenerator != null)
			{
				global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution _3_electronicInstitution = _2_projectGenerator.getEInstitution();
				if (_3_electronicInstitution != null)
				{
					this.setPerformativeStructure(_3_electronicInstitution.getMainPerformativeStructure());
					return ;
				}
			}
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 85, 137, 103, 135})]
		public AutomateTaskEditor(global::es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGenerator, global::es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure) : this(agentBuilder)
		{
			// Here the caller's structure is used instead of looking one up through the task's
			// project.
			this.setTaskGenerator(taskGenerator);
			this.setPerformativeStructure(performativeStructure);
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 153, 141})]
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator getTaskGenerator()
		{
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane _1_taskGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane)this.getComponentAt(0);
			// Returns the form's current edit element cast to TaskGenerator, not the object
			// originally passed in.
			return (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)_1_taskGeneratorPane.getEditElement();
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 169, 141})]
		public virtual bool stopEditing()
		{
			// Only the form on the first tab is asked to stop editing, and its answer is returned.
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane _1_taskGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane)this.getComponentAt(0);
			return _1_taskGeneratorPane.stopEditing();
		}
	}
}
