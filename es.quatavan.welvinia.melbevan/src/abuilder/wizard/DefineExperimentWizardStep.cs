/*
 * Shows the current project's agent types in a multi-select list and, when Next is requested with
 * a selection, builds a chain of follow-up wizard steps: an experiment-properties step if no
 * experiment exists yet, then one population-generator step per selected type. Creating the
 * experiment or a generator is applied at once as an undoable edit and recorded with addEdit. The
 * label and scroll pane are later found by child index (AGENT_TYPE_LABEL, AGENT_TYPE_SCROLL), so
 * the add order in buildEditorComponent must match those constants. Next is disabled when the step
 * is shown and enabled by a selection change.
 */
using System.Runtime.CompilerServices;
using global::java.awt;
using global::java.util;
using global::javax.swing;
using global::javax.swing.@event;
using global::es.quatavan.welvinia.renvilor.properties;
using global::es.quatavan.welvinia.renvilor.wizard;
using global::es.quatavan.welvinia.melbevan.abuilder.editor;
using global::es.quatavan.welvinia.melbevan.abuilder.undo;
using global::es.quatavan.welvinia.melbevan.common.gui;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	public class DefineExperimentWizardStep : DefaultABuilderWizardStep, ListSelectionListener
	{
		//
		// Public Instance Constructors
		//

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineExperimentWizardStep(AgentBuilder agentBuilder) : this(agentBuilder, null)
		{
		}

		/// <summary>
		/// A null experiment means getNextStep will create one. The editor must be set before
		/// localize runs, because localize reads the panel's children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineExperimentWizardStep(AgentBuilder agentBuilder, ABuilderExperiment experiment) : base(agentBuilder)
		{
			this.setABuilderExperiment(experiment);
			this.setEditorComponent(this.buildEditorComponent());
			this.localize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void localize()
		{
			DoubleResourceBundle localization;
			JLabel jLabel;
			JScrollPane jScrollPane;

			// Children are looked up by index, so these casts fail if the panel's add order
			// changes.
			localization=this.getLocalization();
			jLabel=(JLabel)this.editorComponent.getComponent(AGENT_TYPE_LABEL);
			jLabel.setText(localization.getValue("AGENT_TYPE_LABEL_TEXT"));
			jLabel.setToolTipText(localization.getValue("AGENT_TYPE_LABEL_TOOL_TIP_TEXT"));
			jScrollPane=(JScrollPane)this.editorComponent.getComponent(AGENT_TYPE_SCROLL);
			jScrollPane.setToolTipText(localization.getValue("AGENT_TYPE_SCROLL_TOOL_TIP_TEXT"));
		}

		public virtual void setABuilderExperiment(ABuilderExperiment experiment)
		{
			this.experiment=experiment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual JPanel buildEditorComponent()
		{
			DefineExperimentEditorPanel editorPanel;
			GridBagConstraints gridBagConstraints;
			JList jList;

			editorPanel=new DefineExperimentEditorPanel(this, new GridBagLayout());
			gridBagConstraints=new GridBagConstraints();
			// Five-pixel gap on every side of both rows.
			gridBagConstraints.insets=new Insets(5, 5, 5, 5);
			// The list row below switches to BOTH, so it takes the spare space.
			gridBagConstraints.fill=GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor=GridBagConstraints.WEST;
			gridBagConstraints.gridy=0;
			gridBagConstraints.gridx=0;
			gridBagConstraints.weightx=0.0f;
			gridBagConstraints.weighty=0.0f;
			// Row 0, child index 0; zero weights keep the label at its preferred height.
			editorPanel.add(new JLabel(), gridBagConstraints, AGENT_TYPE_LABEL);
			// The second row takes all spare width and height.
			gridBagConstraints.gridy++;
			gridBagConstraints.weightx=1.0f;
			gridBagConstraints.weighty=1.0f;
			gridBagConstraints.fill=GridBagConstraints.BOTH;
			// A DefaultListModel is required because getWizardStepEditor casts the model to it in
			// order to clear and refill it.
			jList=new JList(new DefaultListModel());
			jList.setCellRenderer(new NamedListCellRenderer());
			// Added at child index 1; callers unwrap the JList from this scroll pane's viewport.
			editorPanel.add(new JScrollPane(jList), gridBagConstraints, AGENT_TYPE_SCROLL);
			return editorPanel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			// The component must be a JPanel or the cast throws. The field is stored before the
			// base call, so the other methods find the panel here.
			this.editorComponent=(JPanel)component;
			base.setEditorComponent(this.editorComponent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual ABuilderExperiment buildABuilderExperiment()
		{
			ABuilderExperiment aBuilderExperiment;
			InsertABuilderExperimentUndoableEdit insertABuilderExperimentUndoableEdit;

			aBuilderExperiment=new ABuilderExperiment();
			// The edit is applied with doEdit before it is recorded with addEdit, so the
			// experiment is already in the current project when this returns.
			aBuilderExperiment.setName("Experiment");
			insertABuilderExperimentUndoableEdit=new InsertABuilderExperimentUndoableEdit(this.agentBuilder.getCurrentProject(), aBuilderExperiment);
			insertABuilderExperimentUndoableEdit.doEdit();
			this.addEdit(insertABuilderExperimentUndoableEdit);
			return aBuilderExperiment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AgentPopulationGenerator buildAgentPopulationGenerator(ABuilderExperiment experiment, ABuilderAgentType agentType)
		{
			AgentPopulationGenerator agentPopulationGenerator;
			InsertAgentPopulationGeneratorUndoableEdit insertAgentPopulationGeneratorUndoableEdit;

			// Same apply-then-record pattern: the generator is inserted into the given experiment
			// right away.
			agentPopulationGenerator=new AgentPopulationGenerator(agentType);
			insertAgentPopulationGeneratorUndoableEdit=new InsertAgentPopulationGeneratorUndoableEdit(experiment, agentPopulationGenerator);
			insertAgentPopulationGeneratorUndoableEdit.doEdit();
			this.addEdit(insertAgentPopulationGeneratorUndoableEdit);
			return agentPopulationGenerator;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			JScrollPane jScrollPane;
			JList jList;
			DefaultListModel defaultListModel;
			ABuilderProject currentProject;
			java.util.List list;
			int count;
			int i;
			ABuilderAgentType type;

			base.getWizardStepEditor(wizard);
			jScrollPane=(JScrollPane)this.editorComponent.getComponent(AGENT_TYPE_SCROLL);
			jList=(JList)jScrollPane.getViewport().getView();
			// The listener is detached before clearing and refilling, so those model changes do
			// not call valueChanged and enable Next. This also stops a second registration when it
			// is added back below.
			jList.removeListSelectionListener(this);
			defaultListModel=(DefaultListModel)jList.getModel();
			defaultListModel.clear();
			// With no agentBuilder the list stays empty and the buttons are left as the base set
			// them.
			if (this.agentBuilder!=null)
			{
				currentProject=this.agentBuilder.getCurrentProject();
				list=currentProject.getAgentTypes();
				count=list.size();
				i=0;
				while (i<count)
				{
					type=(ABuilderAgentType)list.get(i);
					defaultListModel.addElement(type);
					i++;
				}
				// Only when no next step is fixed: Next is shown but disabled until the user
				// selects something. The listener is added only when there are agent types, so an
				// empty project leaves Next disabled.
				if (this.nextStep==null)
				{
					this.visibleNext();
					this.disabledNext();
					if (count>0)
					{
						jList.addListSelectionListener(this);
					}
				}
			}
			return this.editorComponent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override WizardStep getNextStep()
		{
			JScrollPane jScrollPane;
			JList jList;
			object[] selectedValues;
			int selectedCount;
			DefaultWizardStep firstStep;
			DefaultWizardStep lastStep;
			DoubleResourceBundle localization;
			int i;
			ABuilderAgentType aBuilderAgentType;
			AgentPopulationGenerator agentPopulationGenerator;
			DefaultWizardStep generatorStep;

			jScrollPane=(JScrollPane)this.editorComponent.getComponent(AGENT_TYPE_SCROLL);
			jList=(JList)jScrollPane.getViewport().getView();
			selectedValues=jList.getSelectedValues();
			selectedCount=selectedValues.Length;
			// Without a selection the base class decides the next step.
			if (selectedCount==0)
			{
				return base.getNextStep();
			}
			firstStep=null;
			lastStep=null;
			localization=this.getLocalization();
			// The experiment and its properties step are created only on the first call. Later
			// calls reuse the experiment and start the chain with a generator step. Each call with
			// a selection inserts a new generator for every selected type.
			if (this.experiment==null)
			{
				this.experiment=this.buildABuilderExperiment();
				firstStep=new DefaultWizardStep();
				firstStep.setPreviousStep(this);
				firstStep.setEditorComponent(new ABuilderExperimentEditor(this.agentBuilder, this.experiment));
				firstStep.setStepTitle(localization.getValue("EXPERIMENT_PROPERTIES_WIZARD_TITLE"));
				lastStep=firstStep;
			}
			i=0;
			while (i<selectedCount)
			{
				aBuilderAgentType=(ABuilderAgentType)selectedValues[i];
				agentPopulationGenerator=this.buildAgentPopulationGenerator(this.experiment, aBuilderAgentType);
				generatorStep=new DefaultWizardStep();
				generatorStep.setEditorComponent(new AgentPopulationGeneratorEditor(this.agentBuilder, agentPopulationGenerator));
				generatorStep.setStepTitle(localization.getValue("AGENT_POPULATION_GENERATOR_WIZARD_TITLE", new object[]{aBuilderAgentType.getName()}));
				// Links the steps in selection order. Example: no experiment and types A, B gives
				// experiment step → A → B. With an experiment and type A alone, A is the first
				// step and gets no previous step here.
				if (lastStep==null)
				{
					lastStep=generatorStep;
					firstStep=generatorStep;
				}
				else
				{
					lastStep.setNextStep(generatorStep);
					generatorStep.setPreviousStep(lastStep);
					lastStep=generatorStep;
				}
				i++;
			}
			// lastStep is never null here because at least one type is selected. The chain loops
			// back to this step only when this step has a previous step; otherwise it ends at the
			// last generator step.
			if (this.previousStep!=null && lastStep!=null)
			{
				lastStep.setNextStep(this);
			}
			return firstStep;
		}

		//
		// ListSelectionListener Implementation
		//
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void valueChanged(ListSelectionEvent @event)
		{
			// Any selection change, including clearing the selection, enables Next; an empty
			// selection then falls through to base.getNextStep.
			this.enabledNext();
		}

		//
		// Protected Fields
		//

		protected internal JPanel editorComponent;

		/// <summary>
		/// Null until given to the constructor or setter, or built by the first getNextStep with a
		/// selection.
		/// </summary>
		protected internal ABuilderExperiment experiment;

		/// <summary>
		/// Child indices inside editorComponent; they must match the add order in
		/// buildEditorComponent.
		/// </summary>
		protected internal const int AGENT_TYPE_LABEL=0;

		protected internal const int AGENT_TYPE_SCROLL=1;
	}
}
