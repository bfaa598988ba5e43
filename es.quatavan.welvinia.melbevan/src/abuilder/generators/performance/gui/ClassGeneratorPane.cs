/*
 * Edits the package and name of a ClassGenerator in a two-row form and turns each committed change
 * into an undoable edit. The fields are created lazily on the first updatePane call that receives
 * a non-null object, and each such call then loads the generator's values into them. The pane
 * listens for Enter and focus loss on both fields. Through stopEditingClassName and
 * stopEditingClassPackage it compares the trimmed text with the model, applies a change edit,
 * records it with addEdit and reports it with fireModelChanged. An optional external change
 * listener is attached to the name field only, and the package field starts read-only.
 */
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ClassGeneratorPane : global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.EditPane, global::java.awt.@event.ActionListener, global::java.util.EventListener, global::java.awt.@event.FocusListener
    {
        /// <summary>
        /// The generator is edited from the start, but the fields are still built only on the first
        /// updatePane call.
        /// </summary>
        public ClassGeneratorPane(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator generator, es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences)
        : base(userPreferences)
        {
            this.generator = generator;
        }

        /// <summary>
        /// Starts with no generator, so stopEditing does nothing until updatePane supplies one.
        /// </summary>
        public ClassGeneratorPane(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences)
        : base(userPreferences)
        {
            this.generator = null;
        }

        /// <summary>
        /// The old listener is detached before the field is replaced, otherwise it would stay
        /// registered on the name field. Before build the text fields do not exist, so only the
        /// field is set and updateData attaches it later.
        /// </summary>
        public override void setChangeListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.EditPaneChangeListener changeListener)
        {
            if (isBuilt())
            {
                removeChangeListeners();
            }
            this.changeListener = changeListener;
            if (isBuilt())
            {
                addChangeListeners();
            }
        }

        /// <summary>
        /// Order matters: the components must exist before setLayout adds them and before
        /// updateProperties sets their texts. No listeners are attached here; that first happens in
        /// updateData.
        /// </summary>
        public virtual void build()
        {
            buildComponents();
            setLayout();
            updateProperties();
        }

        /// <summary>
        /// Switches the locale of the pane's property source, then reloads label texts and tooltips
        /// in the new language.
        /// </summary>
        public override void setLocale(global::java.util.Locale locale)
        {
            base.setLocale(locale);
            paneProperties.setLocale(locale);
            updateProperties();
        }

        /// <summary>
        /// Hides or shows the package label and its field together.
        /// </summary>
        public virtual void setClassPackageVisible(bool visible)
        {
            classPackageLabel.setVisible(visible);
            classPackage.setVisible(visible);
        }

        /// <summary>
        /// A null object only clears the edited generator and leaves the text in the fields as it
        /// was.
        /// </summary>
        public override void updatePane(object @object)
        {
            // setEditElement casts the object, so an object that is not a ClassGenerator fails
            // here before anything is built.
            setEditElement(@object);
            if (@object != null)
            {
                if (!isBuilt())
                {
                    build();
                }
                // updateData detaches the listeners while it fills the fields, so loading data is
                // not reported as a user edit.
                updateData();
                informListenersPaneUpdated(generator);
            }
        }

        public override object getEditElement()
        {
            return generator;
        }

        /// <summary>
        /// Pending text in both fields is committed before listeners hear that the data was stored.
        /// </summary>
        public override void storeData()
        {
            stopEditing();
            informListenersDataStored(generator);
        }

        /// <summary>
        /// Returns false when no generator is set, because there is nothing to commit.
        /// </summary>
        public override bool stopEditing()
        {
            if (generator != null)
            {
                stopEditingClassName();
                stopEditingClassPackage();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The package field stays read-only after buildComponents until this is called with true.
        /// </summary>
        public virtual void setClassPackageEditable(bool editable)
        {
            classPackage.setEditable(editable);
        }

        /// <summary>
        /// Pressing Enter in a field commits just that field.
        /// </summary>
        public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
        {
            object source = @event.getSource();
            if (source == className)
            {
                stopEditingClassName();
            }
            else if (source == classPackage)
            {
                stopEditingClassPackage();
            }
            else
            {
                Logger log = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                if (log.isEnabledFor(Level.WARN))
                {
                    log.warn(new global::java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
                }
            }
        }

        public virtual void focusGained(global::java.awt.@event.FocusEvent @event)
        {
        }

        /// <summary>
        /// Leaving a field commits it, so a change is kept even without pressing Enter.
        /// </summary>
        public virtual void focusLost(global::java.awt.@event.FocusEvent @event)
        {
            object source = @event.getSource();
            if (source == className)
            {
                stopEditingClassName();
            }
            else if (source == classPackage)
            {
                stopEditingClassPackage();
            }
            else
            {
                Logger log = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                if (log.isEnabledFor(Level.WARN))
                {
                    log.warn(new global::java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
                }
            }
        }

        /// <summary>
        /// isBuilt treats a non-null classPackageLabel as proof that these components exist. The
        /// labels start empty and get their text from updateProperties.
        /// </summary>
        protected internal virtual void buildComponents()
        {
            javax.swing.JLabel jLabel = new javax.swing.JLabel("");
            classPackageLabel = jLabel;
            javax.swing.JTextField jTextField = new javax.swing.JTextField("");
            classPackage = jTextField;
            classPackage.setEditable(false);
            jLabel = new javax.swing.JLabel("");
            classNameLabel = jLabel;
            jTextField = new javax.swing.JTextField("");
            className = jTextField;
        }

        /// <summary>
        /// Two rows of label and field, with the package in row 0 and the name in row 1, and
        /// 5-pixel insets around each cell. The name field's weightx of 1.0 gives column 1 all
        /// extra width, so both fields stretch while the labels keep their size.
        /// </summary>
        protected internal virtual void setLayout()
        {
            setLayout(new java.awt.GridBagLayout());
            java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
            gridBagConstraints.gridx = 0;
            gridBagConstraints.gridy = 0;
            // Labels are left-aligned.
            gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
            gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
            add(classPackageLabel, gridBagConstraints);
            gridBagConstraints = new java.awt.GridBagConstraints();
            gridBagConstraints.gridx = 1;
            gridBagConstraints.gridy = 0;
            gridBagConstraints.fill = java.awt.GridBagConstraints.BOTH;
            gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
            add(classPackage, gridBagConstraints);
            gridBagConstraints = new java.awt.GridBagConstraints();
            gridBagConstraints.gridx = 0;
            gridBagConstraints.gridy = 1;
            gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
            gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
            add(classNameLabel, gridBagConstraints);
            gridBagConstraints = new java.awt.GridBagConstraints();
            gridBagConstraints.gridx = 1;
            gridBagConstraints.gridy = 1;
            gridBagConstraints.fill = java.awt.GridBagConstraints.BOTH;
            gridBagConstraints.weightx = 1.0;
            gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
            add(className, gridBagConstraints);
        }

        /// <summary>
        /// The external listener is removed only from the name field, matching where
        /// addChangeListeners attaches it; the pane's own action and focus listeners are removed
        /// from both fields.
        /// </summary>
        protected internal virtual void removeChangeListeners()
        {
            if (changeListener != null)
            {
                className.removeActionListener(changeListener);
                className.getDocument().removeDocumentListener(changeListener);
            }
            classPackage.removeActionListener(this);
            classPackage.removeFocusListener(this);
            className.removeActionListener(this);
            className.removeFocusListener(this);
        }

        /// <summary>
        /// The external listener sees Enter and every document change in the name field only.
        /// </summary>
        protected internal virtual void addChangeListeners()
        {
            if (changeListener != null)
            {
                className.addActionListener(changeListener);
                className.getDocument().addDocumentListener(changeListener);
            }
            classPackage.addActionListener(this);
            classPackage.addFocusListener(this);
            className.addActionListener(this);
            className.addFocusListener(this);
        }

        /// <summary>
        /// Texts come from paneProperties by key, so the current locale decides the language.
        /// </summary>
        protected internal virtual void updateProperties()
        {
            classPackageLabel.setText(paneProperties.getValue("CLASS_PACKAGE"));
            classPackageLabel.setToolTipText(paneProperties.getValue("CLASS_PACKAGE_HELP"));
            classPackage.setToolTipText(paneProperties.getValue("CLASS_PACKAGE_HELP"));
            classNameLabel.setText(paneProperties.getValue("CLASS_NAME"));
            classNameLabel.setToolTipText(paneProperties.getValue("CLASS_NAME_HELP"));
            className.setToolTipText(paneProperties.getValue("CLASS_NAME_HELP"));
        }

        /// <summary>
        /// Besides storing the generator, this hands its project to setProjectGenerator; null
        /// leaves the project as it was.
        /// </summary>
        protected internal virtual void setEditElement(object @object)
        {
            generator = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)@object;
            if (generator != null)
            {
                setProjectGenerator(generator.getProject());
            }
        }

        protected internal virtual bool isBuilt()
        {
            return classPackageLabel != null;
        }

        /// <summary>
        /// This is also where listeners are attached for the first time, since build adds none.
        /// </summary>
        protected internal virtual void updateData()
        {
            removeChangeListeners();
            classPackage.setText(generator.getClassPackage());
            className.setText(generator.getClassName());
            addChangeListeners();
        }

        public virtual void stopEditingClassName()
        {
            if (generator != null)
            {
                // Surrounding blanks are trimmed, and a blank field means no name (null) rather
                // than an empty string.
                string text = className.getText().Trim();
                if ("".Equals(text))
                {
                    text = null;
                }

                string oldName = generator.getClassName();
                // The first test skips equal references, including both null; the second compares
                // by content. Old "Intro" with field "Intro " trims to equal text and makes no
                // edit, while old "Intro" with an empty field gives a null name and one edit.
                if (text != (object)oldName)
                {
                    if (text == null || !text.Equals(oldName))
                    {
                        global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeClassNameUndoableEdit changeClassNameUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeClassNameUndoableEdit(generator, text);
                        // The edit is applied first, then handed to addEdit so it can be undone,
                        // then reported with the old and new names.
                        changeClassNameUndoableEdit.doEdit();
                        addEdit(changeClassNameUndoableEdit);
                        fireModelChanged("className", oldName, text);
                    }
                }
            }
        }

        public virtual void stopEditingClassPackage()
        {
            if (generator != null)
            {
                // Same rule as for the name: the text is trimmed, and a blank field becomes null.
                string text = classPackage.getText().Trim();
                if ("".Equals(text))
                {
                    text = null;
                }

                string oldPackage = generator.getClassPackage();
                // Only a real difference creates an edit; old package demo with field
                // "demo.scenes" produces one change edit whose old value is demo.
                if (text != (object)oldPackage)
                {
                    if (text == null || !text.Equals(oldPackage))
                    {
                        global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeClassPackageUndoableEdit changeClassPackageUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeClassPackageUndoableEdit(generator, text);
                        changeClassPackageUndoableEdit.doEdit();
                        addEdit(changeClassPackageUndoableEdit);
                        fireModelChanged("classPackage", oldPackage, text);
                    }
                }
            }
        }

        /// <summary>
        /// The generator being edited; it is null before updatePane receives an object and after
        /// updatePane(null).
        /// </summary>
        protected internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator generator;

        protected internal global::javax.swing.JLabel classPackageLabel;

        protected internal global::javax.swing.JTextField classPackage;

        protected internal global::javax.swing.JLabel classNameLabel;

        protected internal global::javax.swing.JTextField className;

		/// <summary>
		/// Deserialization constructor, hidden from Java callers; it passes the stored state to the
		/// base and sets nothing of its own.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		protected ClassGeneratorPane(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
