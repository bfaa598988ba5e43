/*
 * Defines a base for wizard steps. Subclasses supply the navigation, title and editor, and this
 * base adds helpers that show, hide, enable, disable or query the Previous, Next, Finish and
 * Cancel buttons. Every helper follows the same path: from the stored wizard to its panel, then to
 * one setVisible, setEnabled, isVisible or isEnabled call. The wizard field starts null. Until
 * setWizard stores a wizard, each setter helper does nothing and each query returns false.
 * DefaultWizardStep stores the wizard in getWizardStepEditor just before it calls these helpers.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;

namespace es.quatavan.welvinia.renvilor.wizard
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.renvilor.wizard.WizardStep"
	})]
	public abstract class AbstractWizardStep : object, WizardStep
	{
		// Returns the step after this one. DefaultWizardStep returns its stored field, and a null
		// result there makes it show Finish instead of Next.
		[HideFromReflection]
		public abstract WizardStep getNextStep();

		// Returns the step before this one. In DefaultWizardStep a null result hides the Previous
		// button.
		[HideFromReflection]
		public abstract WizardStep getPreviousStep();

		[HideFromReflection]
		public abstract string getStepTitle();

		// Returns the component shown for this step in the given wizard. DefaultWizardStep also
		// stores that wizard and sets the buttons at this point.
		[HideFromReflection]
		public abstract Component getWizardStepEditor(Wizard param_0);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractWizardStep() : base()
		{
			// Starts detached, so the helpers have no effect until a wizard is stored. setWizard
			// is virtual, so a subclass override runs here before the subclass constructor body.
			setWizard(null);
		}

		// Only replaces the reference and changes no buttons. Passing null detaches the step, and
		// later helper calls are then ignored.
		protected internal virtual void setWizard(Wizard wizard)
		{
			this.wizard = wizard;
		}

		// The helpers below address panel buttons by their WizardPanel index: PREVIOUS_BUTTON,
		// NEXT_BUTTON, FINISH_BUTTON or CANCEL_BUTTON. Another index moves the effect to another button.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void visiblePrevious()
		{
			// The wizard and its panel are both checked on every call, and the panel is fetched
			// again each time, so a panel swapped in later is the one affected. If either is null,
			// the call is silently ignored.
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.PREVIOUS_BUTTON, true);
				}
			}
		}

		// Hides Previous. DefaultWizardStep does this when it has no previous step.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void invisiblePrevious()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.PREVIOUS_BUTTON, false);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void enabledPrevious()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.PREVIOUS_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void disabledPrevious()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.PREVIOUS_BUTTON, false);
				}
			}
		}

		// Falls back to false with no wizard or panel, so a false result does not tell "disabled"
		// apart from "not attached".
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isPreviousEnabled()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isEnabled(WizardPanel.PREVIOUS_BUTTON);
				}
			}
			return result;
		}

		// Uses the same false fallback as isPreviousEnabled when nothing is attached.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isPreviousVisible()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isVisible(WizardPanel.PREVIOUS_BUTTON);
				}
			}
			return result;
		}

		// Shows Next. DefaultWizardStep pairs this with invisibleFinish when a next step exists.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void visibleNext()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.NEXT_BUTTON, true);
				}
			}
		}

		// Hides Next. DefaultWizardStep pairs this with visibleFinish when there is no next step.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void invisibleNext()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.NEXT_BUTTON, false);
				}
			}
		}

		// Changes only the enabled state. Visibility is set separately, so a hidden button can
		// still be enabled.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void enabledNext()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.NEXT_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void disabledNext()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.NEXT_BUTTON, false);
				}
			}
		}

		// Returns false when no wizard or panel is attached, as the other queries do.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isNextEnabled()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isEnabled(WizardPanel.NEXT_BUTTON);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isNextVisible()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isVisible(WizardPanel.NEXT_BUTTON);
				}
			}
			return result;
		}

		// Shows Finish. DefaultWizardStep does this only for a step without a next step.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void visibleFinish()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.FINISH_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void invisibleFinish()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.FINISH_BUTTON, false);
				}
			}
		}

		// Enabling Finish does not make it visible. Call visibleFinish for that.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void enabledFinish()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.FINISH_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void disabledFinish()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.FINISH_BUTTON, false);
				}
			}
		}

		// Returns false when no wizard or panel is attached.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isFinishEnabled()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isEnabled(WizardPanel.FINISH_BUTTON);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isFinishVisible()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isVisible(WizardPanel.FINISH_BUTTON);
				}
			}
			return result;
		}

		// Shows Cancel. DefaultWizardStep calls this for every attached step, whatever its
		// neighbours are.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void visibleCancel()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.CANCEL_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void invisibleCancel()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setVisible(WizardPanel.CANCEL_BUTTON, false);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void enabledCancel()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.CANCEL_BUTTON, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void disabledCancel()
		{
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					wizardPanel.setEnabled(WizardPanel.CANCEL_BUTTON, false);
				}
			}
		}

		// Returns false when no wizard or panel is attached.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isCancelEnabled()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isEnabled(WizardPanel.CANCEL_BUTTON);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isCancelVisible()
		{
			bool result = false;
			if (this.wizard != null)
			{
				WizardPanel wizardPanel = this.wizard.getWizardPanel();
				if (wizardPanel != null)
				{
					result = wizardPanel.isVisible(WizardPanel.CANCEL_BUTTON);
				}
			}
			return result;
		}

		// Holds the hosting wizard. It is null until setWizard stores one. Subclasses read it
		// directly: DefaultWizardStep checks it right after calling setWizard.
		protected internal Wizard wizard;
	}
}
