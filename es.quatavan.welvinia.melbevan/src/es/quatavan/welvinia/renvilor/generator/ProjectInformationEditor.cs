/*
 * Edits the seven string properties of a ProjectInformation model (name, description, author, web,
 * javaVersion, javaPackage, directory) in a grid-bag Swing panel of labels, text fields, a
 * scrolled text area and a directory chooser button. The constructor builds the components, then
 * either localizes them or sets the locale, and finally binds the model through setModel, which
 * fills the fields and subscribes the panel to each property's change events. Edits flow back to
 * the model when a text field fires its action or loses focus, through stopEditingProperty, which
 * trims the text and stores null for blank input. stopEditing commits every field at once. Model
 * changes flow the other way through propertyChange, and every component is found by its position
 * in the panel's child list, so the position constants and the add calls in buildComponents must
 * agree.
 */
using System;
using System.ComponentModel;

namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// The panel is its own action, focus and property-change listener, so each handler tells
	/// sources apart by comparing the event source with the component found at a known child
	/// position.
	/// </summary>
	[Serializable()]
	public class ProjectInformationEditor : es.quatavan.welvinia.renvilor.i18n.LocalizedJPanel, es.quatavan.welvinia.renvilor.app.ModelEditor, es.quatavan.welvinia.renvilor.app.Editor, java.awt.@event.ActionListener, java.util.EventListener, java.awt.@event.FocusListener, java.beans.PropertyChangeListener
	{
		private const long serialVersionUID = 1L;
		/// <summary>
		/// Positions in the panel's child list, used both as the insertion index in buildComponents
		/// and with getComponent everywhere else; the casts in localize and setModel throw if a
		/// position holds a different kind of component.
		/// </summary>
		protected internal const int NAME_LABEL = 0;
		protected internal const int NAME_TEXT_FIELD = 1;
		/// <summary>
		/// Lookups by this position expect a JScrollPane whose viewport view is the description
		/// JTextArea; the text area itself has no position of its own.
		/// </summary>
		protected internal const int DESCRIPTION_SCROLL = 2;
		protected internal const int AUTHOR_LABEL = 3;
		protected internal const int AUTHOR_TEXT_FIELD = 4;
		protected internal const int WEB_LABEL = 5;
		protected internal const int WEB_TEXT_FIELD = 6;
		protected internal const int JAVA_VERSION_LABEL = 7;
		protected internal const int JAVA_VERSION_TEXT_FIELD = 8;
		protected internal const int JAVA_PACKAGE_LABEL = 9;
		protected internal const int JAVA_PACKAGE_TEXT_FIELD = 10;
		protected internal const int DIRECTORY_LABEL = 11;
		protected internal const int DIRECTORY_TEXT_FIELD = 12;
		protected internal const int DIRECTORY_BUTTON = 13;
		/// <summary>
		/// Model being edited, or null; while it is null the fields are empty and read-only.
		/// Property listeners are registered on it only while it is non-null, which is what lets
		/// setModel remove them whenever the old value is non-null.
		/// </summary>
		protected internal ProjectInformation model;
		
		public ProjectInformationEditor(ProjectInformation model)
		{
			// The grid-bag layout must be installed before buildComponents, because every add call
			// there passes GridBagConstraints.
			this.setLayout(new java.awt.GridBagLayout());
			buildComponents();
			java.util.Locale locale = java.util.Locale.getDefault();
			// When the default locale's language equals DEFAULT_LANGUAGE, the texts are applied
			// directly from getLocalization(); otherwise only the panel's locale is set here.
			if (java.lang.String.instancehelper_equals(DEFAULT_LANGUAGE, locale.getLanguage()))
			{
				localize(getLocalization());
			}
			else
			{
				this.setLocale(locale);
			}
			// Runs last because setModel looks up the components built above. As the model field
			// starts null, passing null returns at once, leaving the fields as built: empty,
			// editable and with the button visible.
			this.setModel(model);
		}
		
		/// <summary>
		/// Builds one row per property, with a label in column 0 and its editor taking the rest of
		/// the row. The shared constraints object is mutated between adds, so each add uses the
		/// values set just before it.
		/// </summary>
		protected internal virtual void buildComponents()
		{
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.anchor = java.awt.GridBagConstraints.WEST;
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			// The third argument of add is the insertion position in the child list, not a grid
			// cell; the label gets its text later in localize.
			this.add(new javax.swing.JLabel(), constraints, NAME_LABEL);
			javax.swing.JTextField nameField = new javax.swing.JTextField();
			nameField.addActionListener(this);
			nameField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			// REMAINDER makes the field the last cell of its row, and weightx 1 with HORIZONTAL
			// fill lets it absorb extra width.
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(nameField, constraints, NAME_TEXT_FIELD);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, DESCRIPTION_SCROLL);
			javax.swing.JTextArea descriptionArea = new javax.swing.JTextArea();
			descriptionArea.addFocusListener(this);
			// The text area gets no action listener, so its edits reach the model only through
			// focusLost or stopEditing.
			javax.swing.JScrollPane descriptionScroll = new javax.swing.JScrollPane(descriptionArea);
			// createTitledBorder returns a TitledBorder with no title yet; localize casts this
			// border back to TitledBorder to set its title.
			descriptionScroll.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			// weighty 1 and BOTH fill give the description area all extra vertical space, while
			// the other rows keep weighty 0.
			constraints.weighty = 1.0f;
			constraints.gridwidth = 3;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(descriptionScroll, constraints, DESCRIPTION_SCROLL);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			// REMAINDER is 0, so this advances gridy by exactly one row.
			constraints.gridy += constraints.gridwidth + 1;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, AUTHOR_LABEL);
			javax.swing.JTextField authorField = new javax.swing.JTextField();
			authorField.addActionListener(this);
			authorField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(authorField, constraints, AUTHOR_TEXT_FIELD);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, WEB_LABEL);
			javax.swing.JTextField webField = new javax.swing.JTextField();
			webField.addActionListener(this);
			webField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(webField, constraints, WEB_TEXT_FIELD);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, JAVA_VERSION_LABEL);
			javax.swing.JTextField javaVersionField = new javax.swing.JTextField();
			javaVersionField.addActionListener(this);
			javaVersionField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(javaVersionField, constraints, JAVA_VERSION_TEXT_FIELD);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, JAVA_PACKAGE_LABEL);
			javax.swing.JTextField javaPackageField = new javax.swing.JTextField();
			javaPackageField.addActionListener(this);
			javaPackageField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(javaPackageField, constraints, JAVA_PACKAGE_TEXT_FIELD);
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, DIRECTORY_LABEL);
			javax.swing.JTextField directoryField = new javax.swing.JTextField();
			directoryField.addActionListener(this);
			directoryField.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			// -1 is GridBagConstraints.RELATIVE, which makes the directory field next to last in
			// its row and leaves the final cell for the chooser button.
			constraints.gridwidth = -1;
			this.add(directoryField, constraints, DIRECTORY_TEXT_FIELD);
			// The button has neither text nor icon until localize sets its icon.
			javax.swing.JButton directorySelectionButton = new javax.swing.JButton();
			directorySelectionButton.addActionListener(this);
			constraints.gridx++;
			constraints.weightx = 0.0f;
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridwidth = 1;
			this.add(directorySelectionButton, constraints, DIRECTORY_BUTTON);
		}
		
		/// <summary>
		/// Fills in the texts the built components lack, looking each one up by position: label
		/// texts and tool tips come from the bundle's getValue, and the button icon from
		/// getResource.
		/// </summary>
		protected internal override void localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			javax.swing.JLabel nameLabel = (javax.swing.JLabel) this.getComponent(NAME_LABEL);
			nameLabel.setText(l10n.getValue("NAME_TEXT"));
			nameLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			javax.swing.JScrollPane descriptionScroll = (javax.swing.JScrollPane) this.getComponent(DESCRIPTION_SCROLL);
			javax.swing.border.TitledBorder border = (javax.swing.border.TitledBorder) descriptionScroll.getBorder();
			border.setTitle(l10n.getValue("DESCRIPTION_TITLE"));
			descriptionScroll.setToolTipText(l10n.getValue("DESCRIPTION_TOOL_TIP_TEXT"));
			javax.swing.JLabel authorLabel = (javax.swing.JLabel) this.getComponent(AUTHOR_LABEL);
			authorLabel.setText(l10n.getValue("AUTHOR_TEXT"));
			authorLabel.setToolTipText(l10n.getValue("AUTHOR_TOOL_TIP_TEXT"));
			javax.swing.JLabel webLabel = (javax.swing.JLabel) this.getComponent(WEB_LABEL);
			webLabel.setText(l10n.getValue("WEB_TEXT"));
			webLabel.setToolTipText(l10n.getValue("WEB_TOOL_TIP_TEXT"));
			javax.swing.JLabel javaVersionLabel = (javax.swing.JLabel) this.getComponent(JAVA_VERSION_LABEL);
			javaVersionLabel.setText(l10n.getValue("JAVA_VERSION_TEXT"));
			javaVersionLabel.setToolTipText(l10n.getValue("JAVA_VERSION_TOOL_TIP_TEXT"));
			javax.swing.JLabel javaPackageLabel = (javax.swing.JLabel) this.getComponent(JAVA_PACKAGE_LABEL);
			javaPackageLabel.setText(l10n.getValue("JAVA_PACKAGE_TEXT"));
			javaPackageLabel.setToolTipText(l10n.getValue("JAVA_PACKAGE_TOOL_TIP_TEXT"));
			javax.swing.JLabel directoryLabel = (javax.swing.JLabel) this.getComponent(DIRECTORY_LABEL);
			directoryLabel.setText(l10n.getValue("DIRECTORY_TEXT"));
			directoryLabel.setToolTipText(l10n.getValue("DIRECTORY_TOOL_TIP_TEXT"));
			javax.swing.JButton directorySelectionButton = (javax.swing.JButton) this.getComponent(DIRECTORY_BUTTON);
			directorySelectionButton.setIcon(new javax.swing.ImageIcon(l10n.getResource("DIRECTORY_BUTTON_ICON")));
			directorySelectionButton.setToolTipText(l10n.getValue("DIRECTORY_BUTTON_TOOL_TIP_TEXT"));
		}
		
		
		/// <summary>
		/// Passing the same reference as the current model does nothing, so it does not reload the
		/// fields from that model.
		/// </summary>
		public virtual void  setModel(ProjectInformation model)
		{
			if (this.model != model)
			{
				if (this.model != null)
				{
					// Detaches from the previous model before replacing it, so that model no
					// longer pushes its changes into these fields.
					removePropertyChangesListener();
				}
				this.model = model;
				javax.swing.JTextField nameField = (javax.swing.JTextField) this.getComponent(NAME_TEXT_FIELD);
				javax.swing.JScrollPane descriptionScroll = (javax.swing.JScrollPane) this.getComponent(DESCRIPTION_SCROLL);
				javax.swing.JTextArea descriptionArea = (javax.swing.JTextArea) descriptionScroll.getViewport().getView();
				javax.swing.JTextField authorField = (javax.swing.JTextField) this.getComponent(AUTHOR_TEXT_FIELD);
				javax.swing.JTextField webField = (javax.swing.JTextField) this.getComponent(WEB_TEXT_FIELD);
				javax.swing.JTextField javaVersionField = (javax.swing.JTextField) this.getComponent(JAVA_VERSION_TEXT_FIELD);
				javax.swing.JTextField javaPackageField = (javax.swing.JTextField) this.getComponent(JAVA_PACKAGE_TEXT_FIELD);
				javax.swing.JTextField directoryField = (javax.swing.JTextField) this.getComponent(DIRECTORY_TEXT_FIELD);
				javax.swing.JButton directorySelectionButton = (javax.swing.JButton) this.getComponent(DIRECTORY_BUTTON);
				// With no model, every field is cleared and made read-only, and the description
				// scroll pane and chooser button are hidden.
				if (this.model == null)
				{
					nameField.setText("");
					nameField.setEditable(false);
					descriptionArea.setText("");
					descriptionArea.setEditable(false);
					descriptionScroll.setVisible(false);
					authorField.setText("");
					authorField.setEditable(false);
					webField.setText("");
					webField.setEditable(false);
					javaVersionField.setText("");
					javaVersionField.setEditable(false);
					javaPackageField.setText("");
					javaPackageField.setEditable(false);
					directoryField.setText("");
					directoryField.setEditable(false);
					directorySelectionButton.setVisible(false);
				}
				else
				{
					nameField.setEditable(true);
					// getString may return null; an absent value is shown as an empty field.
					System.String name = this.model.getString("name");
					if (name == null)
					{
						nameField.setText("");
					}
					else
					{
						nameField.setText(name);
					}
					descriptionScroll.setVisible(true);
					descriptionArea.setEditable(true);
					System.String description = this.model.getString("description");
					if (description == null)
					{
						descriptionArea.setText("");
					}
					else
					{
						descriptionArea.setText(description);
					}
					authorField.setEditable(true);
					System.String author = this.model.getString("author");
					if (author == null)
					{
						authorField.setText("");
					}
					else
					{
						authorField.setText(author);
					}
					webField.setEditable(true);
					System.String web = this.model.getString("web");
					if (web == null)
					{
						webField.setText("");
					}
					else
					{
						webField.setText(web);
					}
					javaVersionField.setEditable(true);
					System.String javaVersion = this.model.getString("javaVersion");
					if (javaVersion == null)
					{
						javaVersionField.setText("");
					}
					else
					{
						javaVersionField.setText(javaVersion);
					}
					javaPackageField.setEditable(true);
					System.String javaPackage = this.model.getString("javaPackage");
					if (javaPackage == null)
					{
						javaPackageField.setText("");
					}
					else
					{
						javaPackageField.setText(javaPackage);
					}
					directoryField.setEditable(true);
					System.String directory = this.model.getString("directory");
					if (directory == null)
					{
						directoryField.setText("");
					}
					else
					{
						directoryField.setText(directory);
					}
					directorySelectionButton.setVisible(true);
					// Listeners are attached only after all fields are filled, and only in this
					// non-null branch, matching the guarded removal above.
					addPropertyChangesListener();
				}
			}
		}
		
		/// <summary>
		/// Must be called while model is non-null; it detaches the same seven per-property
		/// subscriptions that addPropertyChangesListener makes.
		/// </summary>
		protected internal virtual void  removePropertyChangesListener()
		{
			model.removePropertyChangeListener("name", this);
			model.removePropertyChangeListener("description", this);
			model.removePropertyChangeListener("author", this);
			model.removePropertyChangeListener("web", this);
			model.removePropertyChangeListener("javaVersion", this);
			model.removePropertyChangeListener("javaPackage", this);
			model.removePropertyChangeListener("directory", this);
		}
		
		protected internal virtual void  addPropertyChangesListener()
		{
			model.addPropertyChangeListener("name", this);
			model.addPropertyChangeListener("description", this);
			model.addPropertyChangeListener("author", this);
			model.addPropertyChangeListener("web", this);
			model.addPropertyChangeListener("javaVersion", this);
			model.addPropertyChangeListener("javaPackage", this);
			model.addPropertyChangeListener("directory", this);
		}
		
		/// <summary>
		/// Synchronized on the editor instance, so a focus loss, an action and stopEditing cannot
		/// interleave their remove, put and add steps.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal virtual void  stopEditingProperty(System.String property, int componentIndex)
		{
			if (model == null)
			{
				return;
			}
			// Unsubscribes this one property while writing, so any change notification raised by
			// put is not delivered back to propertyChange to overwrite the field the user is
			// typing in.
			model.removePropertyChangeListener(property, this);
			java.awt.Component component = this.getComponent(componentIndex);
			if (component is javax.swing.JScrollPane)
			{
				// The description is stored by position as its scroll pane; the text lives in the
				// viewport's view.
				component = ((javax.swing.JScrollPane) component).getViewport().getView();
			}
			System.String text = null;
			if (component is javax.swing.text.JTextComponent)
			{
				// Trims surrounding whitespace, so "  abc " is stored as "abc" and "   " becomes
				// empty and then null. A component that is not a text component also leaves text
				// as null.
				text = java.lang.String.instancehelper_trim(((javax.swing.text.JTextComponent) component).getText());
				if (java.lang.String.instancehelper_length(text) == 0)
				{
					text = null;
				}
			}
			this.model.put(property, text);
			// Re-subscribes after the put, so later changes from elsewhere refresh this field
			// again.
			model.addPropertyChangeListener(property, this);
		}
		
		
		public virtual ProjectInformation getModel()
		{
			return model;
		}
		
		/// <summary>
		/// Commits all seven fields in order and returns true. It returns false and writes nothing
		/// when there is no model.
		/// </summary>
		public virtual bool stopEditing()
		{
			if (model != null)
			{
				stopEditingProperty("name", NAME_TEXT_FIELD);
				stopEditingProperty("description", DESCRIPTION_SCROLL);
				stopEditingProperty("author", AUTHOR_TEXT_FIELD);
				stopEditingProperty("web", WEB_TEXT_FIELD);
				stopEditingProperty("javaVersion", JAVA_VERSION_TEXT_FIELD);
				stopEditingProperty("javaPackage", JAVA_PACKAGE_TEXT_FIELD);
				stopEditingProperty("directory", DIRECTORY_TEXT_FIELD);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A JTextField fires its action when Enter is pressed, which commits that field alone. The
		/// description area has no action listener, so it never reaches this method.
		/// </summary>
		public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			System.Object eventSource = @event.getSource();
			if (eventSource == this.getComponent(NAME_TEXT_FIELD))
			{
				stopEditingProperty("name", NAME_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(AUTHOR_TEXT_FIELD))
			{
				stopEditingProperty("author", AUTHOR_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(WEB_TEXT_FIELD))
			{
				stopEditingProperty("web", WEB_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(JAVA_VERSION_TEXT_FIELD))
			{
				stopEditingProperty("javaVersion", JAVA_VERSION_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(JAVA_PACKAGE_TEXT_FIELD))
			{
				stopEditingProperty("javaPackage", JAVA_PACKAGE_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(DIRECTORY_TEXT_FIELD))
			{
				stopEditingProperty("directory", DIRECTORY_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(DIRECTORY_BUTTON))
			{
				// The chooser starts from the model's current directory and uses the panel's
				// locale. The directory listener stays registered, so any notification from the
				// put below reaches propertyChange, which refreshes the directory field.
				java.io.File currentDirectory = model.getFile("directory");
				es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser fileChooser = new es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(currentDirectory, this.getLocale());
				currentDirectory = fileChooser.showDirectoryDialog((javax.swing.JButton) eventSource);
				// A null result from the dialog leaves the model unchanged. Otherwise the File
				// itself, not its path text, is stored under "directory".
				if (currentDirectory != null)
				{
					model.put("directory", currentDirectory);
				}
			}
			else
			{
				// Any other source is only logged at WARN level; nothing in the model changes.
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(GetType().FullName);
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Unexpected event :" + @event);
				}
			}
		}
		
		/// <summary>
		/// Required by FocusListener; values are committed only when focus is lost.
		/// </summary>
		public virtual void  focusGained(java.awt.@event.FocusEvent @event)
		{
		}
		
		/// <summary>
		/// Commits the field that lost focus, so values reach the model even without Enter; this is
		/// also the only per-field commit path for the description.
		/// </summary>
		public virtual void  focusLost(java.awt.@event.FocusEvent @event)
		{
			System.Object eventSource = @event.getSource();
			if (eventSource == this.getComponent(NAME_TEXT_FIELD))
			{
				stopEditingProperty("name", NAME_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(AUTHOR_TEXT_FIELD))
			{
				stopEditingProperty("author", AUTHOR_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(WEB_TEXT_FIELD))
			{
				stopEditingProperty("web", WEB_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(JAVA_VERSION_TEXT_FIELD))
			{
				stopEditingProperty("javaVersion", JAVA_VERSION_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(JAVA_PACKAGE_TEXT_FIELD))
			{
				stopEditingProperty("javaPackage", JAVA_PACKAGE_TEXT_FIELD);
			}
			else if (eventSource == this.getComponent(DIRECTORY_TEXT_FIELD))
			{
				stopEditingProperty("directory", DIRECTORY_TEXT_FIELD);
			}
			else
			{
				// The text area is not a direct child, so it is compared after reaching it through
				// the scroll pane's viewport, and only once every direct-child field has been
				// ruled out.
				javax.swing.JScrollPane descriptionScroll = (javax.swing.JScrollPane) this.getComponent(DESCRIPTION_SCROLL);
				javax.swing.JTextArea descriptionArea = (javax.swing.JTextArea) descriptionScroll.getViewport().getView();
				if (eventSource == descriptionArea)
				{
					stopEditingProperty("description", DESCRIPTION_SCROLL);
				}
				else
				{
					org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(GetType().FullName);
					if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					{
						logger.warn("Unexpected event :" + @event);
					}
				}
			}
		}
		
		/// <summary>
		/// Copies the changed property from the model into its field. Unlike setModel, a null value
		/// is passed straight to setText. Properties other than the seven edited here are logged at
		/// WARN level.
		/// </summary>
		public virtual void  propertyChange(java.beans.PropertyChangeEvent @event)
		{
			System.String property = @event.getPropertyName();
			if (java.lang.String.instancehelper_equals("name", property))
			{
				javax.swing.JTextField nameField = (javax.swing.JTextField) this.getComponent(NAME_TEXT_FIELD);
				nameField.setText(model.getString("name"));
			}
			else if (java.lang.String.instancehelper_equals("description", property))
			{
				javax.swing.JScrollPane descriptionScroll = (javax.swing.JScrollPane) this.getComponent(DESCRIPTION_SCROLL);
				javax.swing.JTextArea descriptionArea = (javax.swing.JTextArea) descriptionScroll.getViewport().getView();
				descriptionArea.setText(model.getString("description"));
			}
			else if (java.lang.String.instancehelper_equals("author", property))
			{
				javax.swing.JTextField authorField = (javax.swing.JTextField) this.getComponent(AUTHOR_TEXT_FIELD);
				authorField.setText(model.getString("author"));
			}
			else if (java.lang.String.instancehelper_equals("web", property))
			{
				javax.swing.JTextField webField = (javax.swing.JTextField) this.getComponent(WEB_TEXT_FIELD);
				webField.setText(model.getString("web"));
			}
			else if (java.lang.String.instancehelper_equals("javaVersion", property))
			{
				javax.swing.JTextField javaVersionField = (javax.swing.JTextField) this.getComponent(JAVA_VERSION_TEXT_FIELD);
				javaVersionField.setText(model.getString("javaVersion"));
			}
			else if (java.lang.String.instancehelper_equals("javaPackage", property))
			{
				javax.swing.JTextField javaPackageField = (javax.swing.JTextField) this.getComponent(JAVA_PACKAGE_TEXT_FIELD);
				javaPackageField.setText(model.getString("javaPackage"));
			}
			else if (java.lang.String.instancehelper_equals("directory", property))
			{
				javax.swing.JTextField directoryField = (javax.swing.JTextField) this.getComponent(DIRECTORY_TEXT_FIELD);
				directoryField.setText(model.getString("directory"));
			}
			else
			{
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(GetType().FullName);
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Unexpected event :" + @event);
				}
			}
		}
		
		/// <summary>
		/// Untyped bridge for the editor interfaces. The cast throws for an object that is not a
		/// ProjectInformation, while null passes through and clears the editor.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void setModel(object model)
		{
			setModel((es.quatavan.welvinia.renvilor.generator.ProjectInformation) model);
		}
		
		/// <summary>
		/// Explicit interface implementation that returns the typed model as an object.
		/// </summary>
		object es.quatavan.welvinia.renvilor.app.ModelEditor.getModel()
		{
			return getModel();
		}
	}
}
