using System;
using System.Runtime.CompilerServices;
using awt = java.awt;
using event_ = java.awt.@event;
using util = java.util;
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.wizard {

	[Serializable]
	public class WizardDialog : javax.swing.JDialog {
		private const long serialVersionUID = 2559958384188195764L;

		/// <summary>
		/// Content pane index where the wizard panel sits; getWizardPanel reads component 0.
		/// </summary>
		protected internal const int WIZARD_PANEL = 0;

		/// <summary>
		/// The list of wizard dialog listeners </summary>
		protected internal java.util.List wizardDialogListeners;

		/// <summary>
		/// The default width of the dialog </summary>
		public const int DEFAULT_WIDTH = 600;

		/// <summary>
		/// The default height of the dialog </summary>
		public const int DEFAULT_HEIGHT = 400;

		/// <summary>
		/// Creates a wizard with a not yet created panel. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog()
			: this(new WizardPanel()) {
		}

		/// <summary>
		/// Creates a wizard with a not yet created panel and the specified owner frame. </summary>
		/// <param name="owner"> The owner frame of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog(awt.Frame owner)
			: this(owner, new WizardPanel()) {
		}

		/// <summary>
		/// Creates a wizard dialog with a not yet created panel and the specified owner dialog. </summary>
		/// <param name="owner"> The owner dialog of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog(awt.Dialog owner)
			: this(owner, new WizardPanel()) {
		}

		/// <summary>
		/// Removes a wizard dialog listener to the wizard dialog. </summary>
		/// <param name="listener"> The wizard dialog listener </param>
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual bool removeWizardDialogListener(WizardDialogListener listener) {
			// A null list means no listeners are registered; the list is created lazily and
			// dropped again when it empties.
			if (listener == null || wizardDialogListeners == null)
				return false;

			int size = wizardDialogListeners.size();
			for (int i = 0; i < size; i++) {
				WizardDialogListener myListener = (WizardDialogListener) wizardDialogListeners.get(i);
				// Matches by reference, so only the first occurrence of a listener added twice is
				// removed per call.
				if (myListener == listener) {
					wizardDialogListeners.remove(i);
					// size still holds the count from before the removal, so 1 means the list is
					// now empty.
					if (size - 1 == 0)
						wizardDialogListeners = null;

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the current wizard panel, if it was created. </summary>
		/// <returns> The current wizard panel, or null if it was not created. </returns>
		public virtual WizardPanel getWizardPanel() {
			// Guards calls made while JDialog is still being built, before the root pane exists.
			if (rootPane == null)
				return null;

			awt.Container container = getContentPane();
			if (container != null && container.getComponentCount() > 0)
				return (WizardPanel) container.getComponent(0);

			return null;
		}

		/// <summary>
		/// Adds a wizard dialog listener to the wizard dialog. </summary>
		/// <param name="listener"> The wizard dialog listener </param>
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual bool addWizardDialogListener(WizardDialogListener listener) {
			if (listener == null)
				return false;

			if (wizardDialogListeners == null)
				wizardDialogListeners = new util.ArrayList(1);

			return wizardDialogListeners.add(listener);
		}

		/// <summary>
		/// Sets the reference to the wizard dialog. Used to edit a wizard step with this form. </summary>
		/// <returns> True value if it can set the dialog, or false otherwise. </returns>
		public virtual bool setWizardStepEditor(awt.Component editor) {
			WizardPanel panel = getWizardPanel();
			if (panel != null) {
				panel.setEditorComponent(editor);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Close all current editions. </summary>
		public virtual bool stopEditing() {
			WizardPanel panel = getWizardPanel();
			// A dialog without a panel never blocks navigation.
			return panel != null? panel.stopEditing() : true;
		}

		/// <summary>
		/// Sets the new locale. This method calls to super method, and set the locale to internal wizard panel of the dialog. </summary>
		public override void setLocale(util.Locale locale) {
			base.setLocale(locale);
			WizardPanel panel = getWizardPanel();
			if (panel != null)
				panel.setLocale(locale);
		}

		/// <summary>
		/// Creates a wizard with the specified wizard panel. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog(WizardPanel panel) {
			// The owner constructors get modality from base(owner, true); this one has no owner,
			// so it sets it here.
			setModal(true);
			setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.HIDE_ON_CLOSE);
			setResizable(true);

			getContentPane().add(panel);

			// setSize afterwards overrides the packed size with 600 by 400.
			pack();

			wizardDialogListeners = null;
			setSize(new awt.Dimension(DEFAULT_WIDTH, DEFAULT_HEIGHT));
		}

		/// <summary>
		/// Creates a wizard with a the specified wizard panel and the specified owner frame. </summary>
		/// <param name="owner"> The owner frame of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog(awt.Frame owner, WizardPanel panel)
			: base(owner, true) {

			setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.HIDE_ON_CLOSE);
			setResizable(true);

			getContentPane().add(panel);

			pack();
			// Centering happens after pack but before the resize, so the final size is not used
			// for the placement.
			setLocationRelativeTo(owner);

			wizardDialogListeners = null;

			setSize(new awt.Dimension(DEFAULT_WIDTH, DEFAULT_HEIGHT));
		}

		/// <summary>
		/// Creates an instance of 'WizardDialog' with the specified wizard panel and the specified owner dialog.
		/// </summary>
		/// <param name="owner"> The owner dialog of the wizard. </param>
		/// <param name="panel"> The wizard panel of the wizard. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizardDialog(awt.Dialog owner, WizardPanel panel)
			: base(owner, true) {

			setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.HIDE_ON_CLOSE);
			setResizable(true);

			getContentPane().add(panel);

			pack();
			setLocationRelativeTo(owner);

			wizardDialogListeners = null;

			setSize(new awt.Dimension(DEFAULT_WIDTH, DEFAULT_HEIGHT));
		}

		/// <summary>
		/// Process the event, warning the wizard dialog listeners when the dialog is closing. </summary>
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		protected override void processWindowEvent(awt.@event.WindowEvent @event) {

			if (@event != null)
				if (@event.getID() == event_.WindowEvent.WINDOW_CLOSING)
					if (wizardDialogListeners != null) {
						// Iterates over a copy so a listener may add or remove listeners during
						// the callback.
						util.ArrayList clone = new util.ArrayList(wizardDialogListeners);
						int listenersSize = clone.size();
						for (int i = 0; i < listenersSize; i++) {
							WizardDialogListener listener = (WizardDialogListener) clone.get(i);
							try {
								listener.wizardClosing(this);
							} catch (Exception e) {
									Logger logger = Logger.getLogger(getClass());
									if (logger.isEnabledFor(Level.ERROR))
									logger.error(new java.lang.StringBuilder().append("The listener '").append(listener).append("' could not be informed of the dialog closing, because :'").append(e.Message).toString(), e);
							}
						}
					}

			// Runs after the listeners, so HIDE_ON_CLOSE takes effect only once status has been
			// set.
			base.processWindowEvent(@event);
		}

		/// <summary>
		/// Sets the new wizard panel to the wizard dialog. </summary>
		public virtual void setWizardPanel(WizardPanel panel) {
			// Replaces whatever is at index 0 so getWizardPanel keeps finding the panel there;
			// listeners on the old panel are not moved.
			if (getContentPane().getComponentCount() > 0)
				getContentPane().remove(0);
			getContentPane().add(panel, 0);
		}
	}

}
