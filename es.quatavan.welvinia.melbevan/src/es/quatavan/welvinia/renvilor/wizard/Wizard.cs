using System;
using System.Runtime.CompilerServices;
using awt = java.awt;
using util = java.util;
using app = es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.wizard {

	/// <summary>
	/// Drives a WizardStepCollection through a modal WizardDialog, listening to both the dialog and
	/// its panel, and keeps status as RUNNING, FINISHED or CANCELED.
	/// </summary>
	public class Wizard : java.lang.Object, WizardDialogListener, java.util.EventListener, WizardPanelListener {

		public const int RUNNING = 0;
		public const int FINISHED = 1;
		public const int CANCELED = 2;

		/// <summary>
		/// The default locale language for the wizard. If the language of the dialog is
		///  different, the wizard obtains its localization by the language.<br>
		///  Actually, the constant is "en", but we can this constant with another value
		///  to fo a default global localization. </summary>
		public const string DEFAULT_LANGUAGE = "en";

		/// <summary>
		/// The current wizard status (RUNNING, FINISHED, CANCELED) </summary>
		protected internal int status = FINISHED;

		/// <summary>
		/// The reference to the wizard dialog </summary>
		protected internal WizardDialog dialog;

		/// <summary>
		/// The reference to the steps collection </summary>
		protected internal WizardStepCollection steps = new WizardStepCollection();

		/// <summary>
		/// Gets the current panel of the wizard dialog. </summary>
		public virtual WizardPanel getWizardPanel() {
			if (dialog != null)
				return dialog.getWizardPanel();
			return null;
		}

		/// <summary>
		/// Creates a new wizard with a not yet created dialog. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Wizard()
			: this(new WizardDialog()) {
		}

		/// <summary>
		/// Gets the wizard dialog. </summary>
		public virtual WizardDialog getWizardDialog() {
			return dialog;
		}

		/// <summary>
		/// Append a wizard step to the collection of steps. </summary>
		public virtual bool appendWizardStep(WizardStep step) {
			return steps.add(step);
		}

		/// <summary>
		/// Shows the wizard.
		/// <br>Only if it was possible to move to the first step of the wizard.<br>
		/// <br>The wizard dialog is created implicitly if it was not created. </summary>
		public virtual int showWizard() {
			// A null dialog reports CANCELED without touching the steps or the status field.
			if (dialog == null)
				return CANCELED;

			WizardStep firstStep = steps.moveToFirstStep();
			// An empty step collection counts as a finished run, so no dialog is ever shown.
			if (firstStep == null) {
				status = FINISHED;
				return status;
			}

			status = RUNNING;
			setWizardStep(firstStep);
			// The dialog is modal, so this call blocks until a handler hides it; the status
			// returned below is whatever finishPerformed, cancelPerformed or wizardClosing set
			// meanwhile.
			dialog.setVisible(true);

			return status;
		}

		/// <summary>
		/// Creates an instance of 'Wizard' with the specified wizard dialog.
		/// </summary>
		/// <param name="dialog"> The new wizard dialog. </param>
		public Wizard(WizardDialog dialog)
			: base() {
			setWizardDialog(dialog);
		}

		/// <summary>
		/// Sets a new dialog for the wizard.
		/// </summary>
		/// <param name="dialog"> The new wizard dialog. </param>
		public virtual void setWizardDialog(WizardDialog dialog) {
			// Listeners must be detached from the old dialog and its panel first, or that dialog
			// would keep calling back into this wizard.
			if (this.dialog != null) {
				this.dialog.removeWizardDialogListener(this);
				// This assumes the old dialog still holds a panel; getWizardPanel returns null
				// when the content pane is empty.
				this.dialog.getWizardPanel().removeWizardPanelListener(this);
			}

			this.dialog = dialog;

			if (this.dialog != null) {
				this.dialog.addWizardDialogListener(this);
				this.dialog.getWizardPanel().addWizardPanelListener(this);
			}
		}

		/// <summary>
		/// Sets the wizard step. </summary>
		protected internal virtual void setWizardStep(WizardStep step) {
            // The step builds its editor with this wizard as the argument, and the dialog then
            // shows it in its panel.
            java.awt.Component editor = step.getWizardStepEditor(this);
			dialog.setWizardStepEditor(editor);
			dialog.setTitle(step.getStepTitle());
		}

		/// <summary>
		/// Closes the current editor.<br>
		/// If the current step is an editor, then delegates in it
		///  to close the current editor.<br>
		/// Otherwise it closes the current editor of the wizard dialog.<br> </summary>
		public virtual bool stopEditing() {
			WizardStep currentStep = steps.getCurrentStep();
			// A step that is itself an Editor decides alone; the dialog panel is not asked in that
			// case.
			if (currentStep is app.Editor)
				return ((app.Editor)currentStep).stopEditing();

			if (dialog != null)
				return dialog.stopEditing();

			// With no editor step and no dialog there is nothing to stop, so moving on is allowed.
			return true;
		}

		/// <summary>
		/// Stops current editions, gets the next step of the steps list and update the
		///  wizard dialog with the new step. </summary>
		public virtual void finishPerformed(WizardPanel panel) {
			// FINISHED is only set once editing stops; otherwise the dialog stays open with the
			// error shown.
			if (stopEditing()) {
				status = FINISHED;
                dialog.setVisible(false);
			}
			else {
                DoubleResourceBundle messages = getLocalization();
				JOptionPane.showMessageDialog(dialog, messages.getValue("STOP_EDITING_ERROR_MESSAGE"), messages.getValue("STOP_EDITING_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
		}

		/// <summary>
		/// Gets the current locale language of the wizard dialog. If the language has a
		///  localization in the application, gets this localization, otherwise it gets the
		///  localization of the default language.<br>
		///  If it can't found any localization, it uses the global localization. </summary>
		protected internal virtual DoubleResourceBundle getLocalization() {
			util.Locale locale;

			if (dialog != null)
				locale = dialog.getLocale();
			else
				locale = util.Locale.getDefault(); // get system default locale!!!

			// For any language other than DEFAULT_LANGUAGE, a bundle for that language is tried
			// first; a missing bundle is logged at WARN and the default bundle is used.
			if (locale != null) {
				string language = locale.getLanguage();
				if (!DEFAULT_LANGUAGE.Equals(language)) {
					try {
						DoubleResourceBundle res = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<Wizard>.Value, new util.Locale(language));
						return res;
					} catch (util.MissingResourceException) {
						Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<Wizard>.Value);
						if (logger.isEnabledFor(Level.WARN))
							logger.warn(new java.lang.StringBuilder().append("Could not obtain the localization for the language '").append(language).append("', so it use the default.").toString());
					}
				}
			}
			// Reached for a null locale, for the default language, or after a missing-resource
			// failure.
			return new DoubleResourceBundle(ikvm.@internal.ClassLiteral<Wizard>.Value);
		}

		/// <summary>
		/// Creates an instance of 'Wizard' with a  a not yet created dialog and the specified owner frame.
		/// </summary>
		/// <param name="owner"> The owner frame of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Wizard(awt.Frame owner)
			: this(new WizardDialog(owner)) {
		}

		/// <summary>
		/// Creates an instance of 'Wizard' with a  a not yet created dialog and the specified owner dialog. </summary>
		/// <param name="owner"> The owner dialog of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Wizard(awt.Dialog owner)
			: this(new WizardDialog(owner)) {
		}

		/// <summary>
		/// Gets the current status of the wizard. </summary>
		public virtual int getStatus() {
			return status;
		}


		/// <summary>
		/// Gets the steps collection </summary>
		public virtual WizardStepCollection getSteps() {
			return steps;
		}

		/// <summary>
		/// Appends a wizard step to the end of the collection as the next step to the
		///  current last step of it.<br>
		///  With a wizard step collection with two (begin[0] and end[1]) steps:
		///    - State 1 (current=begin[0]) appendNextStep(subStep) -> (end, end) -> new steps: [3]
		///      * [0] = begin
		///      * [1] = subStep
		///      * [2] = end
		///    - State 2 (current=subStep) appendNextStep(subsubStep) -> (end, end) -> new steps: [4]
		///      * [0] = begin
		///      * [1] = subStep
		///      * [2] = subsubStep
		///      * [3] = end
		/// </summary>
		public virtual bool appendNextStep(WizardStep step) {
			return steps.addAsNextStep(step);
		}

		/// <summary>
		/// Adds a wizard step to the collection as a previous step. </summary>
		public virtual bool appendPreviousStep(WizardStep step) {
			return steps.addAsPreviousStep(step);
		}

		/// <summary>
		/// The wizard dialog will be closing </summary>
		public virtual void wizardClosing(WizardDialog dialog) {
			// Closing the window counts as a cancel even when a finish was started earlier but the
			// dialog stayed open.
			status = CANCELED;
		}

		/// <summary>
		/// The wizard panel has performed or reacted to a previous action. </summary>
		public virtual void previousPerformed(WizardPanel panel) {
			if (stopEditing()) {
				WizardStep previousStep = steps.getPreviousStep();
				// With no previous step, going back is handled the same way as finishing.
				if (previousStep != null) {
					stopEditing();
					setWizardStep(previousStep);
				}
				else
					finishPerformed(panel);
			}
			else {
			  DoubleResourceBundle messages = getLocalization();
				JOptionPane.showMessageDialog(dialog, messages.getValue("STOP_EDITING_ERROR_MESSAGE"), messages.getValue("STOP_EDITING_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
		}

		/// <summary>
		/// The wizard panel has performed or reacted to a next action. </summary>
		public virtual void nextPerformed(WizardPanel panel) {
			if (stopEditing()) {
				WizardStep nextStep = steps.getNextStep();
				// With no next step, the last Next acts as Finish, including its own stopEditing
				// check.
				if (nextStep != null) {
					stopEditing();
					setWizardStep(nextStep);
				}
				else
					finishPerformed(panel);
			}
			else {
			  DoubleResourceBundle messages = getLocalization();
				JOptionPane.showMessageDialog(dialog, messages.getValue("STOP_EDITING_ERROR_MESSAGE"), messages.getValue("STOP_EDITING_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
		}

		/// <summary>
		/// The wizard panel has performed or reacted to an cancel action. </summary>
		public virtual void cancelPerformed(WizardPanel panel) {
			// Cancel does not ask editors to stop, so pending edits are dropped.
			status = CANCELED;

			if (dialog != null)
                dialog.setVisible(false);
		}
	}

}
