/*
 * Base wizard step bound to an AgentBuilder. When the builder is assigned, it sets the step title
 * from a resource bundle looked up for the runtime class, and records the undo manager's current
 * edit. Edits that a step registers through addEdit go to the builder's undo manager. Moving back
 * through getPreviousStep rolls the manager back to the recorded edit, so leaving a step backwards
 * undoes what it added. With no builder, the title and the recorded edit are null and addEdit and
 * removeEdit return false.
 */
using IKVM.Runtime;
using javax.swing.undo;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary> A graphic user interface wizard step for Agent Builder.</summary>

	public class DefaultABuilderWizardStep:DefaultWizardStep
	{
		public virtual void  setAgentBuilder(AgentBuilder agentBuilder)
		{
			this.agentBuilder = agentBuilder;
			if (this.agentBuilder == null)
			{
				// No title.
				setStepTitle(null);
				previousEdit = null;
			}
			else
			{
				// Obtain the default locale.
				DoubleResourceBundle doubleBundle = getLocalization();
				setStepTitle(doubleBundle.getValue("STEP_TITLE"));
				// The edit that is current at assignment time becomes the rollback point for
				// undoAllEdits; edits added afterwards lie above it.
				previousEdit = this.agentBuilder.getUndoManager().getCurrentUndoEdit();
			}
		}

		protected internal virtual DoubleResourceBundle getLocalization()
		{
			if (agentBuilder == null)
			{
				// Without a builder the bundle is built straight from the runtime class, so each
				// subclass reads its own STEP_TITLE and tooltip keys.
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			}
			else
				return agentBuilder.getLocalizationFor(ikvm.runtime.Util.getClassFromObject(this));
		}

		/// <summary> Undo all edits of the current Agent Builder <code>ModelEditor</code>.</summary>

		public virtual void  undoAllEdits()
		{
			if (agentBuilder != null)
			{
				ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
				// Passes the mark recorded in setAgentBuilder, which may be null if the manager
				// had no current edit then.
				undoManager.undoAndRemoveTo(previousEdit);
			}
		}

		/// <summary> Constructor.</summary>
		/// <param name="agentBuilder">the parent AgentBuilder.
		/// </param>
		public DefaultABuilderWizardStep(AgentBuilder agentBuilder) : base()
		{
			setAgentBuilder(agentBuilder);
		}

		public virtual AgentBuilder getAgentBuilder()
		{
			return agentBuilder;
		}

		public override void  setEditorComponent(java.awt.Component component)
		{
			base.setEditorComponent(component);
			// Only Swing components get the localized tooltip; a plain AWT component is stored by
			// the base setter without one.
			if (editorComponent is javax.swing.JComponent)
			{
				javax.swing.JComponent comp = (javax.swing.JComponent) editorComponent;
				DoubleResourceBundle doubleBundle = getLocalization();
				comp.setToolTipText(doubleBundle.getValue("STEP_TOOL_TIP_TEXT"));
			}
		}

		protected internal virtual bool addEdit(UndoableEdit edit)
		{
			if (agentBuilder == null)
				return false;
			else
			{
				ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
				return undoManager.addEdit(edit);
			}
		}

		protected internal virtual bool removeEdit(UndoableEdit edit)
		{
			if (agentBuilder == null)
				return false;
			else
			{
				ABuilderUndoManager undoManager = agentBuilder.getUndoManager();
				return undoManager.removeEdit(edit);
			}
		}

		public override WizardStep getPreviousStep()
		{
			WizardStep returnValue = base.getPreviousStep();
			// The previous step is fetched before the rollback, so undoing cannot change which
			// step is returned.
			undoAllEdits();
			return returnValue;
		}
		protected internal AgentBuilder agentBuilder;
		/// <summary>
		/// Rollback point captured in setAgentBuilder; it is reset to null when the builder is
		/// cleared.
		/// </summary>
		protected internal UndoableEdit previousEdit;
	}
}
