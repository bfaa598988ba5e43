/*
 * A wizard footer panel: an editor area above a separator and a row of Previous, Next, Finish and
 * Cancel buttons, all held as children at fixed indices in a GridBagLayout. The constructor builds
 * the separator and buttons first, then applies localized text and icons from a
 * DoubleResourceBundle, then places the editor at the last index. Button clicks come back through
 * actionPerformed, which maps each source to a fire method. Each fire method calls every
 * registered WizardPanelListener from a copy of the shared listener list, under the same instance
 * lock that add and remove use.
 */
namespace es.quatavan.welvinia.renvilor.wizard {
    using System;
    using System.Runtime.CompilerServices;
    using java.awt;
    using javax.swing;
    using java.awt.@event;
    using java.util;
    using es.quatavan.welvinia.renvilor.properties;
    using org.apache.log4j;

    [Serializable]
    public class WizardPanel : JPanel, ActionListener {
        private const long serialVersionUID = 1869064525873948224L;
        /// <summary>
        /// Child indices in the order buildComponents and setEditorComponent insert them;
        /// getComponent, remove and the button accessors all rely on this order, so the editor is
        /// always the sixth child at index 5.
        /// </summary>
        protected internal const int SEPARATOR = 0;
        protected internal const int PREVIOUS_BUTTON = 1;
        protected internal const int NEXT_BUTTON = 2;
        protected internal const int FINISH_BUTTON = 3;
        protected internal const int CANCEL_BUTTON = 4;
        protected internal const int EDITOR_COMPONENT = 5;
        /// <summary>
        /// Fallback language used when no locale is given or its resource bundle cannot be loaded.
        /// </summary>
        public const String DEFAULT_LANGUAGE = "en";

        /// <summary>
        /// Stays null while no listener is registered; the fire methods treat null as "nobody to
        /// notify".
        /// </summary>
        protected internal List/*<WizardPanelListener>*/ wizardPanelListeners;

        /// <summary>
        /// Showing a button also enables it and hiding it also disables it, so a button is never
        /// left hidden but clickable.
        /// </summary>
        public virtual new void setVisible(int buttonIndex, bool isVisible) {
            int visible = isVisible ? 1 : 0;
            JButton button = (JButton) getComponent(buttonIndex);
            button.setVisible(visible != 0);
            button.setEnabled(visible != 0);
        } // end of setVisible

        
        public virtual new void setEnabled(int buttonIndex, bool isEnabled) {
            int enabled = isEnabled ? 1 : 0;
            JButton button = (JButton) getComponent(buttonIndex);
            button.setEnabled(enabled != 0);
            button.setEnabled(enabled != 0);
        } // end of setEnabled

        
        /// <summary>
        /// A button counts as enabled only if it is also visible, so a button hidden by
        /// setVisible(index, false) reports false even if its enabled flag was set again later.
        /// </summary>
        public virtual bool isEnabled(int buttonIndex) {
            JButton button = (JButton) getComponent(buttonIndex);
            return button.isVisible() && button.isEnabled();
        } // end of isEnabled

        
        public virtual bool isVisible(int buttonIndex) {
            JButton button = (JButton) getComponent(buttonIndex);
            return button.isVisible();
        } // end of isVisible

        
        /// <summary>
        /// Reloads button texts only when the language actually changes. For example, moving from
        /// "en" to "fr" tries the "fr" bundle, and if that throws MissingResourceException it logs
        /// a warning and localizes with the default bundle instead. The editor and the panel itself
        /// still receive the requested locale at the end.
        /// </summary>
        public override void setLocale(java.util.Locale locale) {
            // A null locale is treated as a request for the default language.
            if (locale == null) {
                locale = new java.util.Locale(DEFAULT_LANGUAGE);
            }
            string language = locale.getLanguage();
            // Compared by language only, so switching between two locales with the same language
            // and different countries skips reloading the bundle.
            string currentLanguage = getLocale().getLanguage();
            if (!currentLanguage.Equals(language)) {
                DoubleResourceBundle l10n;
                java.util.Locale lang;
                if (DEFAULT_LANGUAGE.Equals(language)) {
                    l10n = new DoubleResourceBundle(GetType());
                    base.setLocale(new java.util.Locale(DEFAULT_LANGUAGE));
                } else {
                    try {
                        lang = new java.util.Locale(language);
                        l10n = new DoubleResourceBundle(GetType(), lang);
                        // Set before localize, so the panel's locale already matches the bundle
                        // whose texts are about to be applied.
                        base.setLocale(lang);
                    } catch (MissingResourceException) {
                        Logger logger = org.apache.log4j.Logger.getLogger(GetType());
                        if (logger.isEnabledFor(Level.WARN)) {
                            logger.warn("Could not obtain the localization for the language '" + language + "', so it use the default.");
                        }
                        l10n = new DoubleResourceBundle(GetType());
                        base.setLocale(new java.util.Locale(DEFAULT_LANGUAGE));
                    }
                }

                localize(l10n);
            }

            Component editor = getEditorComponent();
            // The editor is null only before setEditorComponent has run, as during the
            // constructor's own setLocale call.
            if (editor != null) {
                try {
                    editor.setLocale(locale);
                } catch (MissingResourceException) {
                    Logger logger = org.apache.log4j.Logger.getLogger(GetType());
                    if (logger.isEnabledFor(Level.WARN)) {
                        logger.warn("Could not set the localization language '" + language + "' in to the editor.");
                    }
                }
            }
            
            // Runs whether or not the bundle was reloaded, so the panel's final locale is always
            // the requested one, even when the default-language bundle was used as a fallback.
            base.setLocale(locale);
        } // end of setLocale
        
        /// <summary>
        /// Locked on the instance, like remove and the fire methods, so the list is not changed
        /// while a fire method copies it. The list is created lazily with capacity 1. Duplicates
        /// are accepted, so the same listener added twice is notified twice. A null listener
        /// returns false and is not stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool addWizardPanelListener(WizardPanelListener listener) {
            if (listener == null) {
                return false;
            }
            
            if (wizardPanelListeners == null) {
                wizardPanelListeners = new ArrayList(1);
            }
            
            return wizardPanelListeners.add(listener);
        }

        /// <summary>
        /// Matches by reference and removes only the first match. When the last listener is removed
        /// the list is set back to null, so the fire methods skip it and the next add creates a
        /// fresh list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool removeWizardPanelListener(WizardPanelListener listener) {
            if (listener == null || wizardPanelListeners == null) {
                return false;
            }
            
            int size = wizardPanelListeners.size();
            for (int i = 0; i < size; i++) {
                WizardPanelListener currentListener = (WizardPanelListener) wizardPanelListeners.get(i);
                if (currentListener == listener) {
                    wizardPanelListeners.remove(i);
                    
                    // size was read before the removal, so size - 1 == 0 means the list is now
                    // empty.
                    if (size - 1 == 0) {
                        wizardPanelListeners = null;
                    }
                    
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Passing null gives an empty placeholder JPanel as the editor.
        /// </summary>
        public WizardPanel() : this(null) {}

        /// <summary>
        /// Replaces whatever sits at index 5. Before the first call there are only five children (0
        /// to 4), so 5 &gt; 5 is false and nothing is removed. Afterwards there are six, so the old
        /// editor is removed and the new one is inserted at the same index.
        /// </summary>
        public virtual void setEditorComponent(Component editor) {
            int componentCount = getComponentCount();
            if (componentCount > EDITOR_COMPONENT) {
                remove(EDITOR_COMPONENT);
            }
            
            if (editor == null) {
                // A placeholder keeps index 5 filled, so getEditorComponent does not return null
                // after construction.
                editor = new JPanel();
            }
            
            GridBagConstraints constraints = new GridBagConstraints();
            
            constraints.insets = new Insets(5, 5, 5, 5);
            constraints.fill = GridBagConstraints.BOTH;
            constraints.anchor = GridBagConstraints.CENTER;
            
            // Row 0 spans all columns and takes all extra space (weight 1), while the separator
            // and buttons below it keep their preferred height.
            constraints.gridy = 0;
            constraints.gridx = 0;
            constraints.weightx = 1;
            constraints.weighty = 1;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            add(editor, constraints, EDITOR_COMPONENT);
            
            // Hiding and reshowing the panel invalidates it, so the swapped editor is laid out and
            // painted.
            setVisible(false);
            setVisible(true);
        } // end of setEditor
        
        /// <summary>
        /// Lets the editor veto leaving the current step. It returns the editor's own stopEditing
        /// result when index 5 holds an Editor directly, or a JScrollPane whose viewport view is an
        /// Editor. In every other case there is nothing to stop, so it returns true.
        /// </summary>
        public virtual bool stopEditing() {
            int componentCount = getComponentCount();
            if (componentCount > EDITOR_COMPONENT) {
                Component currentComponent = getComponent(EDITOR_COMPONENT);
                if (currentComponent is es.quatavan.welvinia.renvilor.app.Editor) {
                    es.quatavan.welvinia.renvilor.app.Editor editor = (es.quatavan.welvinia.renvilor.app.Editor) currentComponent;
                    return editor.stopEditing();
                } else if (currentComponent is JScrollPane) {
                    JScrollPane scrollPane = (JScrollPane) currentComponent;
                    Component currentView = scrollPane.getViewport().getView();
                    if (currentView is es.quatavan.welvinia.renvilor.app.Editor) {
                        es.quatavan.welvinia.renvilor.app.Editor editor = (es.quatavan.welvinia.renvilor.app.Editor) currentView;
                        return editor.stopEditing();
                    }
                }
            }
            return true;
        } // end of stopEditing
        
        /// <summary>
        /// Order matters here. buildComponents must run before any localize call, because localize
        /// reads the buttons by index. setEditorComponent comes last, so the editor is appended at
        /// index 5 after the five fixed children.
        /// </summary>
        public WizardPanel(Component editor) : base(new GridBagLayout()) {
            // Set first, so the getLocale() comparison in setLocale sees "en" as the current
            // language.
            base.setLocale(new java.util.Locale(DEFAULT_LANGUAGE));
            wizardPanelListeners = null;
            
            buildComponents();
            
            java.util.Locale locale = java.util.Locale.getDefault();
            // In the default language, setLocale would find no language change and skip localize.
            // The default bundle is therefore applied directly here.
            if (DEFAULT_LANGUAGE.Equals(locale.getLanguage())) {
                localize(new DoubleResourceBundle(GetType()));
            } else {
                setLocale(locale);
            }
            
            setEditorComponent(editor);
            setMinimumSize(new Dimension(400, 300));
        }
        
        /// <summary>
        /// Adds children with explicit indices matching the constants: the separator at 0 on row 1,
        /// then the four buttons at 1 to 4 on row 2 in columns 0 to 3. Every button reports to this
        /// panel's actionPerformed.
        /// </summary>
        protected internal virtual void buildComponents() {
            // Build the separator
            GridBagConstraints constraints = new GridBagConstraints();
            constraints.insets = new Insets(5, 5, 5, 5);
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.anchor = GridBagConstraints.CENTER;
            
            constraints.gridy = 1;
            constraints.gridx = 0;
            constraints.weightx = 0;
            constraints.weighty = 0;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            add(new JSeparator(SwingConstants.__Fields.HORIZONTAL), constraints, SEPARATOR);
            
            // Build the action buttons
            constraints.gridy++;
            constraints.fill = GridBagConstraints.NONE;
            // Buttons keep their preferred size and sit at the east edge of their cells, with no
            // horizontal weight.
            constraints.anchor = GridBagConstraints.EAST;
            constraints.gridwidth = 1;
            
            JButton previous = new JButton();
            previous.addActionListener(this);
            add(previous, constraints, PREVIOUS_BUTTON);
            
            constraints.gridx++;
            JButton next = new JButton();
            next.addActionListener(this);
            add(next, constraints, NEXT_BUTTON);
            
            constraints.gridx++;
            JButton finish = new JButton();
            finish.addActionListener(this);
            add(finish, constraints, FINISH_BUTTON);
            
            constraints.gridx++;
            JButton cancel = new JButton();
            cancel.addActionListener(this);
            add(cancel, constraints, CANCEL_BUTTON);
        } // end of buildComponentes
        
        /// <summary>
        /// Sets the text, tooltip and icon of each of the four buttons from the keys shown. The
        /// buttons must already exist at indices 1 to 4. Override to localize extra controls, since
        /// both setLocale and the constructor route through this method.
        /// </summary>
        public virtual void localize(DoubleResourceBundle l10n) {
            JButton previous = (JButton) getComponent(PREVIOUS_BUTTON);
            previous.setText(l10n.getValue("PREVIOUS_BUTTON_TEXT"));
            previous.setToolTipText(l10n.getValue("PREVIOUS_BUTTON_TOOL_TIP_TEXT"));
            previous.setIcon(new ImageIcon(l10n.getResource("PREVIOUS_BUTTON_ICON")));
            
            JButton next = (JButton) getComponent(NEXT_BUTTON);
            next.setText(l10n.getValue("NEXT_BUTTON_TEXT"));
            next.setToolTipText(l10n.getValue("NEXT_BUTTON_TOOL_TIP_TEXT"));
            next.setIcon(new ImageIcon(l10n.getResource("NEXT_BUTTON_ICON")));
            
            JButton finish = (JButton) getComponent(FINISH_BUTTON);
            finish.setText(l10n.getValue("FINISH_BUTTON_TEXT"));
            finish.setToolTipText(l10n.getValue("FINISH_BUTTON_TOOL_TIP_TEXT"));
            finish.setIcon(new ImageIcon(l10n.getResource("FINISH_BUTTON_ICON")));
            
            JButton cancel = (JButton) getComponent(CANCEL_BUTTON);
            cancel.setText(l10n.getValue("CANCEL_BUTTON_TEXT"));
            cancel.setToolTipText(l10n.getValue("CANCEL_BUTTON_TOOL_TIP_TEXT"));
            cancel.setIcon(new ImageIcon(l10n.getResource("CANCEL_BUTTON_ICON")));
        } // end of localize
        
        /// <summary>
        /// Returns null only while there are five or fewer children, which is before
        /// setEditorComponent has run.
        /// </summary>
        public virtual Component getEditorComponent() {
            int componentCount = getComponentCount();
            if (componentCount > EDITOR_COMPONENT) {
                return getComponent(EDITOR_COMPONENT);
            }
            return null;
        } // end of getEditorComponent
        
        /// <summary>
        /// The four fire methods share one pattern. They copy the listener list, so a listener that
        /// adds or removes listeners during its callback does not disturb this iteration. Each call
        /// sits in its own try block, so one failing listener is logged at ERROR and the rest are
        /// still notified.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void firePreviousPerformed() {
            if (wizardPanelListeners != null) {
                ArrayList auxWizardPanelListeners = new ArrayList(wizardPanelListeners);
                
                for (Iterator iter = auxWizardPanelListeners.iterator(); iter.hasNext(); ) {
                    WizardPanelListener listener = (WizardPanelListener) iter.next();
                    try {
                        listener.previousPerformed(this);
                    } catch (System.Exception ex) {
                        Logger logger = Logger.getLogger(GetType());
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error("The listener '" + listener + "' could not be informed of the previous performed, because :'" + ex.Message + "'", ex);
                        }
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void fireNextPerformed() {
            if (wizardPanelListeners != null) {
                ArrayList auxWizardPanelListeners = new ArrayList(wizardPanelListeners);
                
                for (Iterator iter = auxWizardPanelListeners.iterator(); iter.hasNext(); ) {
                    WizardPanelListener listener = (WizardPanelListener) iter.next();
                    try {
                        listener.nextPerformed(this);
                    } catch (System.Exception ex) {
                        Logger logger = Logger.getLogger(GetType());
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error("The listener '" + listener + "' could not be informed of the next performed, because :'" + ex.Message + "'", ex);
                        }
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void fireFinishPerformed() {
            if (wizardPanelListeners != null) {
                ArrayList auxWizardPanelListeners = new ArrayList(wizardPanelListeners);
                
                for (Iterator iter = auxWizardPanelListeners.iterator(); iter.hasNext(); ) {
                    WizardPanelListener listener = (WizardPanelListener) iter.next();
                    try {
                        listener.finishPerformed(this);
                    } catch (System.Exception ex) {
                        Logger logger = Logger.getLogger(GetType());
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error("The listener '" + listener + "' could not be informed of the finish performed, because :'" + ex.Message + "'", ex);
                        }
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void fireCancelPerformed() {
            if (wizardPanelListeners != null) {
                ArrayList auxWizardPanelListeners = new ArrayList(wizardPanelListeners);
                
                for (Iterator iter = auxWizardPanelListeners.iterator(); iter.hasNext(); ) {
                    WizardPanelListener listener = (WizardPanelListener) iter.next();
                    try {
                        listener.cancelPerformed(this);
                    } catch (System.Exception ex) {
                        Logger logger = Logger.getLogger(GetType());
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error("The listener '" + listener + "' could not be informed of the cancel performed, because :'" + ex.Message + "'", ex);
                        }
                    }
                }
            }
        }
        
        public virtual JButton getPreviousButton() {
            return (JButton) getComponent(PREVIOUS_BUTTON);
        }
        
        public virtual JButton getNextButton() {
            return (JButton) getComponent(NEXT_BUTTON);
        }
        
        public virtual JButton getFinishButton() {
            return (JButton) getComponent(FINISH_BUTTON);
        }
        
        public virtual JButton getCancelButton() {
            return (JButton) getComponent(CANCEL_BUTTON);
        }
        
        /// <summary>
        /// Maps the clicked button to its fire method by reference comparison with the children at
        /// indices 1 to 4. A null event or any other source does nothing.
        /// </summary>
        public virtual void actionPerformed(ActionEvent @event) {
            if (@event != null) {
                object source = @event.getSource();
                if (source == getComponent(PREVIOUS_BUTTON)) {
                    firePreviousPerformed();
                } else if (source == getComponent(NEXT_BUTTON)) {
                    fireNextPerformed();
                } else if (source == getComponent(FINISH_BUTTON)) {
                    fireFinishPerformed();
                } else if (source == getComponent(CANCEL_BUTTON)) {
                    fireCancelPerformed();
                }
            }
        }
    }
}
