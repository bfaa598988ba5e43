/*
 * Edits the project-generation settings of a performance agent type through a Swing form with five
 * text fields: name, constant-class package, base directory, license path and license header path,
 * the last three with a browse button each. buildComponents creates the widgets under integer
 * keys, localize fills in their texts and icons, and setModel copies the ProjectGenerator values
 * into the fields or disables them when there is no model. Enter, loss of focus or a chosen file
 * leads to the matching stopEditing method. That method trims the text, turns empty text into
 * null, stores the value only when it differs, and fires a change event.
 */
using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.editor{
	/// <summary>
	/// <para>PerformanceProjectGeneratorEditor is the editor of PerformanceAgentType.</para> 
	/// </summary>
	/// <since>
	/// 
	/// <para>1.3</para> 
	/// 
	/// </since>
	[Serializable]
	public class PerformanceProjectGeneratorEditor : es.quatavan.welvinia.melbevan.abuilder.editor.AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.util.EventListener, java.awt.@event.FocusListener{
		/// <summary>
		/// Integer keys under which buildComponents registers each widget and under which the other
		/// methods fetch it back with getComponent; the casts made on lookup expect a JLabel,
		/// JTextField or JButton under the matching key.
		/// </summary>
		public const int NAME_LABEL = 0;

		public const int NAME_TEXT_FIELD = 1;

		public const int PACKAGE_LABEL = 2;

		public const int PACKAGE_TEXT_FIELD = 3;

		protected internal const int BASE_DIR_LABEL = 4;

		protected internal const int BASE_DIR_TEXT_FIELD = 5;

		protected internal const int BASE_DIR_BUTTON = 6;

		protected internal const int LICENSE_LABEL = 7;

		protected internal const int LICENSE_TEXT_FIELD = 8;

		protected internal const int LICENSE_BUTTON = 9;

		protected internal const int LICENSE_HEADER_LABEL = 10;

		protected internal const int LICENSE_HEADER_TEXT_FIELD = 11;

		protected internal const int LICENSE_HEADER_BUTTON = 12;

		/// <summary>
		/// Preference key for the last chosen base directory; the next base directory dialog opens
		/// there.
		/// </summary>
		public const string LAST_BASE_DIR = "aBuilder.performance.extension.last.base.dir";

		/// <summary>
		/// Preference key read and written by both the license and the license header choosers, so
		/// whichever was used last decides where the other opens.
		/// </summary>
		public const string LAST_LICENSE_DIR = "aBuilder.performance.extension.last.license.dir";

		/// <summary>
		/// Agent type being edited, cast from the object given to setModel; while it is null every
		/// stopEditing method returns false without reading the fields.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType model;

		/// <summary>
		///          Stop edit the name of the agent extension.
		///          </summary>
		/// <returns>
		///          true if the model has changed or false if not
		///          </returns>
		public virtual bool stopEditingName()
		{
			if(this.model != null)
			{
				// Surrounding blanks are trimmed and blank input becomes null, so clearing the
				// field clears the name instead of storing an empty string; "  Foo " is stored as
				// "Foo".
				global::javax.swing.JTextField nameTextField = (global::javax.swing.JTextField)getComponent(NAME_TEXT_FIELD);
				string name = global::java.lang.String.instancehelper_trim(nameTextField.getText());
				if(global::java.lang.String.instancehelper_equals("", name)){
					name = null;
				}
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = model.getProjectGenerator();
				string oldName = projectGenerator.getName();
				// The reference test skips the update when both values are null or the same
				// instance, and the equals test then skips text equal to the stored name, so
				// retyping the same name fires no event; a null new value with a non-null old one
				// falls through to the update.
				if(name != (object)oldName){
					if(name == null || !global::java.lang.String.instancehelper_equals(name, oldName)){
						projectGenerator.setName(name);
						// Listeners get the property "name" with old and new values after the
						// generator already holds the new one.
						fireModelChanged("name", oldName, name);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		///          Stop edit the package of the agent extension.
		///          </summary>
		/// <returns>
		///          true if the model has changed or false if not
		///          </returns>
		public virtual bool stopEditingPackage()
		{
			if(this.model != null)
			{
				global::javax.swing.JTextField packageTextField = (global::javax.swing.JTextField)getComponent(PACKAGE_TEXT_FIELD);
				string pakage = global::java.lang.String.instancehelper_trim(packageTextField.getText());
				if(global::java.lang.String.instancehelper_equals("", pakage)){
					pakage = null;
				}
				// The package typed here is kept on the constant class generator, not on the
				// project itself, so the current value is read from that generator and counts as
				// null when there is none.
				string constantPackage = null;
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = model.getProjectGenerator();
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator constantClassGenerator = projectGenerator.getConstantClass();
				if(constantClassGenerator != null){
					constantPackage = constantClassGenerator.getClassPackage();
				}
				if(pakage != (object)constantPackage){
					if(pakage == null || !global::java.lang.String.instancehelper_equals(pakage, constantPackage)){
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator newConstantClassGenerator = null;
						// A non-null package reuses the existing constant class generator or
						// creates one named EInstitutionConstants, then sets its package; a null
						// package removes the constant class altogether, so clearing a field that
						// held "a.b" drops the generator.
						if(pakage != null){
							if(constantClassGenerator == null){
								newConstantClassGenerator = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator();
								newConstantClassGenerator.setClassName("EInstitutionConstants");
							}else{
								newConstantClassGenerator = constantClassGenerator;
							}
							newConstantClassGenerator.setClassPackage(pakage);
							projectGenerator.setConstantClass(newConstantClassGenerator);
						}else{
							projectGenerator.setConstantClass(null);
						}
						// When an existing generator is reused, old and new values of this event
						// are the same object, whose package has already changed; only creation or
						// removal gives two distinct values.
						fireModelChanged("constantClass", constantClassGenerator, newConstantClassGenerator);
						// The ontology objects package always follows the constant package with
						// ".onto" appended, so "org.example" gives "org.example.onto", and is null
						// when the constant package is null; the event carries the old and new
						// derived names built the same way.
						string oldOntologyObjects = constantPackage == null ? null : new global::java.lang.StringBuilder().append(constantPackage).append(".onto").toString();
						string ontologyObjects = pakage == null ? null : new global::java.lang.StringBuilder().append(pakage).append(".onto").toString();
						projectGenerator.setOntologyObjects(ontologyObjects);
						fireModelChanged("ontologyObjects", oldOntologyObjects, ontologyObjects);
						// One package edit fires two events, constantClass first and
						// ontologyObjects second.
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		///          Stop edit the base directory of the agent extension.
		///          </summary>
		/// <returns>
		///          true if the model has changed or false if not
		///          </returns>
		public virtual bool stopEditingBaseDir()
		{
			if(this.model != null)
			{
				global::javax.swing.JTextField baseDirTextField = (global::javax.swing.JTextField)getComponent(BASE_DIR_TEXT_FIELD);
				string baseDir = global::java.lang.String.instancehelper_trim(baseDirTextField.getText());
				if(global::java.lang.String.instancehelper_equals("", baseDir)){
					baseDir = null;
				}
				// A missing directory structure or a null root both count as no base directory,
				// and an existing root is compared in its String.valueOf form against the typed
				// text.
				string currentBaseDir = null;
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = model.getProjectGenerator();
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectDirectoryStructure projectDirectoryStructure = projectGenerator.getDirectories();
				if(projectDirectoryStructure != null){
					global::java.io.File dir = projectDirectoryStructure.getRoot();
					if(dir != null){
						currentBaseDir = global::java.lang.String.valueOf(dir);
					}
				}
				if(baseDir != (object)currentBaseDir){
					if(baseDir == null || !global::java.lang.String.instancehelper_equals(baseDir, currentBaseDir)){
						es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectDirectoryStructure dirStructure = null;
						// A non-empty path builds a fresh ProjectDirectoryStructure from the text
						// and an empty one removes the structure; the event carries the old and
						// new structure objects, not the path strings.
						if(baseDir != null){
							dirStructure = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectDirectoryStructure(baseDir);
						}
						projectGenerator.setDirectories(dirStructure);
						fireModelChanged("directories", projectDirectoryStructure, dirStructure);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		///          Stop edit the license of the agent extension.
		///          </summary>
		/// <returns>
		///          true if the model has changed or false if not
		///          </returns>
		public virtual bool stopEditingLicense()
		{
			if(this.model != null)
			{
				global::javax.swing.JTextField licenseTextField = (global::javax.swing.JTextField)getComponent(LICENSE_TEXT_FIELD);
				string license = global::java.lang.String.instancehelper_trim(licenseTextField.getText());
				if(global::java.lang.String.instancehelper_equals("", license)){
					license = null;
				}
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = model.getProjectGenerator();
				// Same commit rule as the name, applied to the license path, which is kept as the
				// trimmed text with no conversion to a File, unlike the base directory.
				string oldLicense = projectGenerator.getLicensePath();
				if(license != (object)oldLicense){
					if(license == null || !global::java.lang.String.instancehelper_equals(license, oldLicense)){
						projectGenerator.setLicensePath(license);
						fireModelChanged("licensePath", oldLicense, license);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		///          Stop edit the license header of the agent extension.
		///          </summary>
		/// <returns>
		///          true if the model has changed or false if not
		///          </returns>
		public virtual bool stopEditingLicenseHeader()
		{
			if(this.model != null)
			{
				global::javax.swing.JTextField licenseHeaderTextField = (global::javax.swing.JTextField)getComponent(LICENSE_HEADER_TEXT_FIELD);
				string licenseHeader = global::java.lang.String.instancehelper_trim(licenseHeaderTextField.getText());
				if(global::java.lang.String.instancehelper_equals("", licenseHeader)){
					licenseHeader = null;
				}
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = model.getProjectGenerator();
				// Mirrors the license commit but targets the header path and fires
				// "licenseHeaderPath".
				string oldLicenseHeader = projectGenerator.getLicenseHeaderPath();
				if(licenseHeader != (object)oldLicenseHeader){
					if(licenseHeader == null || !global::java.lang.String.instancehelper_equals(licenseHeader, oldLicenseHeader)){
						projectGenerator.setLicenseHeaderPath(licenseHeader);
						fireModelChanged("licenseHeaderPath", oldLicenseHeader, licenseHeader);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		///          Puts a FileChooser to show the directories of the computer, in order to select the base directory.
		///          </summary>
		public virtual void showBaseDirectoryFileChooser()
		{
			es.quatavan.welvinia.melbevan.abuilder.ABuilderUserPreferences userPref = agentBuilder.getUserPreferences();
			// The chooser starts in the directory that the user preferences resolve for
			// LAST_BASE_DIR.
			global::javax.swing.JFileChooser fileChooser = new global::javax.swing.JFileChooser(userPref.getWorkingDirectoryOf(LAST_BASE_DIR));
			// Mode 1 is JFileChooser.DIRECTORIES_ONLY, so only folders can be picked.
			fileChooser.setFileSelectionMode(1);
			int state = fileChooser.showOpenDialog(getComponent(BASE_DIR_BUTTON));
			// 0 is JFileChooser.APPROVE_OPTION; cancelling or closing the dialog leaves the
			// preference, the field and the model unchanged.
			if(state == 0){
				global::java.io.File file = fileChooser.getSelectedFile();
				// The chosen folder itself is remembered, so the next dialog opens inside it.
				userPref.put(LAST_BASE_DIR, file);
				global::javax.swing.JTextField baseDirTextField = (global::javax.swing.JTextField)getComponent(BASE_DIR_TEXT_FIELD);
				// The path is written into the field first and then committed through
				// stopEditingBaseDir, which reads it back, so field and model agree and the usual
				// change event fires.
				baseDirTextField.setText(global::java.lang.String.valueOf(file));
				stopEditingBaseDir();
			}
		}

		/// <summary>
		///          Puts a FileChooser to show the directories of the computer, in order to select the license file.
		///          </summary>
		public virtual void showLicenseFileChooser()
		{
			es.quatavan.welvinia.melbevan.abuilder.ABuilderUserPreferences userPref = agentBuilder.getUserPreferences();
			global::es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser fileChooser = new global::es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(userPref.getWorkingDirectoryOf(LAST_LICENSE_DIR), userPref.getUserLocale());
			// A null result means the dialog was dismissed without a file, and nothing changes.
			global::java.io.File selectedFile = fileChooser.showLoadDialog(getComponent(LICENSE_BUTTON));
			if(selectedFile != null){
				// Unlike the base directory, the folder holding the chosen file is remembered, not
				// the file.
				userPref.put(LAST_LICENSE_DIR, selectedFile.getParentFile());
				global::javax.swing.JTextField licenseTextField = (global::javax.swing.JTextField)getComponent(LICENSE_TEXT_FIELD);
				licenseTextField.setText(global::java.lang.String.valueOf(selectedFile));
				// Committing through stopEditingLicense treats the chosen path exactly like typed
				// text, including the no-change check.
				stopEditingLicense();
			}
		}

		/// <summary>
		///          Puts a FileChooser to show the directories of the computer, in order to select the license header file.
		///          </summary>
		public virtual void showLicenseHeaderFileChooser()
		{
			es.quatavan.welvinia.melbevan.abuilder.ABuilderUserPreferences userPref = agentBuilder.getUserPreferences();
			global::es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser fileChooser = new global::es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(userPref.getWorkingDirectoryOf(LAST_LICENSE_DIR), userPref.getUserLocale());
			global::java.io.File selectedFile = fileChooser.showLoadDialog(getComponent(LICENSE_HEADER_BUTTON));
			if(selectedFile != null){
				userPref.put(LAST_LICENSE_DIR, selectedFile.getParentFile());
				global::javax.swing.JTextField licenseHeaderTextField = (global::javax.swing.JTextField)getComponent(LICENSE_HEADER_TEXT_FIELD);
				licenseHeaderTextField.setText(global::java.lang.String.valueOf(selectedFile));
				// Committed through stopEditingLicenseHeader, exactly as typed text would be.
				stopEditingLicenseHeader();
			}
		}

		/// <summary>
		/// Hands the builder and agent type to the base editor; the widgets are created in
		/// buildComponents, not here.
		/// </summary>
		public PerformanceProjectGeneratorEditor(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType agentType) : 
				base(agentBuilder, agentType)
		{
		}

		/// <summary>
		///          Construct the Editor.
		///          </summary>
		protected internal override void buildComponents()
		{
			// All five rows share one GridBagConstraints object, so each add first resets gridx,
			// weightx, fill and gridwidth; a value left from the previous widget would otherwise
			// carry into the next.
			global::java.awt.GridBagConstraints c = new global::java.awt.GridBagConstraints();
			c.insets = new global::java.awt.Insets(5, 5, 5, 5);
			c.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			c.anchor = global::java.awt.GridBagConstraints.WEST;
			c.gridy = 0;
			c.gridx = 0;
			c.weightx = 0.0f;
			c.weighty = 0.0f;
			// In the first two rows the label takes RELATIVE width and the text field REMAINDER,
			// so the field fills the rest of a row that has no button.
			c.gridwidth = global::java.awt.GridBagConstraints.RELATIVE;
			// Labels start empty; their text and tooltip are set in localize.
			@add(new global::javax.swing.JLabel(), c, NAME_LABEL);
			global::javax.swing.JTextField nameTextField = new global::javax.swing.JTextField();
			// Each text field reports Enter to actionPerformed and loss of focus to focusLost, and
			// both commit its value.
			nameTextField.addActionListener(this);
			nameTextField.addFocusListener(this);
			c.gridx++;
			// Only text fields get horizontal weight, so extra width goes to them while labels and
			// buttons keep their preferred size.
			c.weightx = 1.0f;
			c.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			@add(nameTextField, c, NAME_TEXT_FIELD);
			c.gridy++;
			c.gridx = 0;
			c.weightx = 0.0f;
			c.weighty = 0.0f;
			c.gridwidth = global::java.awt.GridBagConstraints.RELATIVE;
			@add(new global::javax.swing.JLabel(), c, PACKAGE_LABEL);
			global::javax.swing.JTextField packageTextField = new global::javax.swing.JTextField();
			packageTextField.addActionListener(this);
			packageTextField.addFocusListener(this);
			c.gridx++;
			c.weightx = 1.0f;
			c.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			@add(packageTextField, c, PACKAGE_TEXT_FIELD);
			c.gridy++;
			c.gridx = 0;
			c.weightx = 0.0f;
			// From the third row on, labels are not stretched and take a single column, leaving
			// room for a browse button at the end of the row.
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(new global::javax.swing.JLabel(), c, BASE_DIR_LABEL);
			global::javax.swing.JTextField baseDirTextField = new global::javax.swing.JTextField();
			baseDirTextField.addActionListener(this);
			baseDirTextField.addFocusListener(this);
			c.gridx++;
			c.weightx = 1.0f;
			c.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			// RELATIVE marks the field as next to last in its row, with the button placed after it
			// in width 1.
			c.gridwidth = global::java.awt.GridBagConstraints.RELATIVE;
			@add(baseDirTextField, c, BASE_DIR_TEXT_FIELD);
			global::javax.swing.JButton baseDirButton = new global::javax.swing.JButton();
			// Buttons get only an action listener; actionPerformed tells them from the text fields
			// by source.
			baseDirButton.addActionListener(this);
			c.gridx++;
			c.weightx = 0.0f;
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(baseDirButton, c, BASE_DIR_BUTTON);
			c.gridy++;
			c.gridx = 0;
			c.weightx = 0.0f;
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(new global::javax.swing.JLabel(), c, LICENSE_LABEL);
			global::javax.swing.JTextField licenseTextField = new global::javax.swing.JTextField();
			licenseTextField.addActionListener(this);
			licenseTextField.addFocusListener(this);
			c.gridx++;
			c.weightx = 1.0f;
			c.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			c.gridwidth = global::java.awt.GridBagConstraints.RELATIVE;
			@add(licenseTextField, c, LICENSE_TEXT_FIELD);
			global::javax.swing.JButton licenseButton = new global::javax.swing.JButton();
			licenseButton.addActionListener(this);
			c.gridx++;
			c.weightx = 0.0f;
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(licenseButton, c, LICENSE_BUTTON);
			c.gridy++;
			c.gridx = 0;
			c.weightx = 0.0f;
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(new global::javax.swing.JLabel(), c, LICENSE_HEADER_LABEL);
			global::javax.swing.JTextField licenseHeaderTextField = new global::javax.swing.JTextField();
			licenseHeaderTextField.addActionListener(this);
			licenseHeaderTextField.addFocusListener(this);
			c.gridx++;
			c.weightx = 1.0f;
			c.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			c.gridwidth = global::java.awt.GridBagConstraints.RELATIVE;
			@add(licenseHeaderTextField, c, LICENSE_HEADER_TEXT_FIELD);
			global::javax.swing.JButton licenseHeaderButton = new global::javax.swing.JButton();
			licenseHeaderButton.addActionListener(this);
			c.gridx++;
			c.weightx = 0.0f;
			c.fill = global::java.awt.GridBagConstraints.NONE;
			c.gridwidth = 1;
			@add(licenseHeaderButton, c, LICENSE_HEADER_BUTTON);
		}

		/// <summary>
		/// Fills labels and buttons from the resource bundle by fixed keys; text fields get no
		/// localized text, since their content comes from the model.
		/// </summary>
		protected internal override void localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			global::javax.swing.JLabel nameLabel = (global::javax.swing.JLabel)getComponent(NAME_LABEL);
			nameLabel.setText(l10n.getValue("NAME_TEXT"));
			nameLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			global::javax.swing.JLabel packageLabel = (global::javax.swing.JLabel)getComponent(PACKAGE_LABEL);
			packageLabel.setText(l10n.getValue("PACKAGE_TEXT"));
			packageLabel.setToolTipText(l10n.getValue("PACKAGE_TOOL_TIP_TEXT"));
			global::javax.swing.JLabel baseDirLabel = (global::javax.swing.JLabel)getComponent(BASE_DIR_LABEL);
			baseDirLabel.setText(l10n.getValue("BASE_DIR_TEXT"));
			baseDirLabel.setToolTipText(l10n.getValue("BASE_DIR_TOOL_TIP_TEXT"));
			global::javax.swing.JButton baseDirButton = (global::javax.swing.JButton)getComponent(BASE_DIR_BUTTON);
			global::javax.swing.ImageIcon baseDirIcon = null;
			// Button icons are loaded as bundle resources rather than values, and the buttons get
			// no text, only the icon and a tooltip.
			baseDirIcon = new global::javax.swing.ImageIcon(l10n.getResource("BASE_DIR_BUTTON_ICON"));
			baseDirButton.setIcon(baseDirIcon);
			baseDirButton.setToolTipText(l10n.getValue("BASE_DIR_BUTTON_TOOL_TIP_TEXT"));
			global::javax.swing.JLabel licenseLabel = (global::javax.swing.JLabel)getComponent(LICENSE_LABEL);
			licenseLabel.setText(l10n.getValue("LICENSE_TEXT"));
			licenseLabel.setToolTipText(l10n.getValue("LICENSE_TOOL_TIP_TEXT"));
			global::javax.swing.JButton licenseButton = (global::javax.swing.JButton)getComponent(LICENSE_BUTTON);
			global::javax.swing.ImageIcon licenseIcon = null;
			licenseIcon = new global::javax.swing.ImageIcon(l10n.getResource("LICENSE_BUTTON_ICON"));
			licenseButton.setIcon(licenseIcon);
			licenseButton.setToolTipText(l10n.getValue("LICENSE_BUTTON_TOOL_TIP_TEXT"));
			global::javax.swing.JLabel licenseHeaderLabel = (global::javax.swing.JLabel)getComponent(LICENSE_HEADER_LABEL);
			licenseHeaderLabel.setText(l10n.getValue("LICENSE_HEADER_TEXT"));
			licenseHeaderLabel.setToolTipText(l10n.getValue("LICENSE_HEADER_TOOL_TIP_TEXT"));
			global::javax.swing.JButton licenseHeaderButton = (global::javax.swing.JButton)getComponent(LICENSE_HEADER_BUTTON);
			global::javax.swing.ImageIcon licenseHeaderIcon = null;
			licenseHeaderIcon = new global::javax.swing.ImageIcon(l10n.getResource("LICENSE_HEADER_BUTTON_ICON"));
			licenseHeaderButton.setIcon(licenseHeaderIcon);
			licenseHeaderButton.setToolTipText(l10n.getValue("LICENSE_HEADER_BUTTON_TOOL_TIP_TEXT"));
		}

		/// <summary>
		///          Sets the model.
		///          </summary>
		public override void setModel(object model)
		{
			// The cast throws if the object is not a PerformanceAgentType; null passes through and
			// leads to the read-only branch.
			this.model = (es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType)model;
			base.setModel(model);
			global::javax.swing.JTextField nameTextField = (global::javax.swing.JTextField)getComponent(NAME_TEXT_FIELD);
			global::javax.swing.JTextField constantPackageTextField = (global::javax.swing.JTextField)getComponent(PACKAGE_TEXT_FIELD);
			global::javax.swing.JTextField baseDirTextField = (global::javax.swing.JTextField)getComponent(BASE_DIR_TEXT_FIELD);
			global::javax.swing.JTextField licenseTextField = (global::javax.swing.JTextField)getComponent(LICENSE_TEXT_FIELD);
			global::javax.swing.JTextField licenseHeaderTextField = (global::javax.swing.JTextField)getComponent(LICENSE_HEADER_TEXT_FIELD);
			if(this.model != null)
			{
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = this.model.getProjectGenerator();
				// Each field is made editable and filled from the ProjectGenerator; license,
				// header and name are passed to setText as stored, while a missing directory
				// structure or root shows as empty text.
				baseDirTextField.setEditable(true);
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectDirectoryStructure projectDirectoryStructure = projectGenerator.getDirectories();
				if(projectDirectoryStructure == null){
					baseDirTextField.setText("");
				}else{
					global::java.io.File dir = projectDirectoryStructure.getRoot();
					if(dir == null){
						baseDirTextField.setText("");
					}else{
						baseDirTextField.setText(global::java.lang.String.valueOf(dir));
					}
				}
				licenseHeaderTextField.setEditable(true);
				licenseHeaderTextField.setText(projectGenerator.getLicenseHeaderPath());
				licenseTextField.setEditable(true);
				licenseTextField.setText(projectGenerator.getLicensePath());
				nameTextField.setEditable(true);
				nameTextField.setText(projectGenerator.getName());
				constantPackageTextField.setEditable(true);
				// The package field shows the constant class generator's package, the same value
				// stopEditingPackage writes, and empty text when either is missing.
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator constantClassGenerator = projectGenerator.getConstantClass();
				if(constantClassGenerator != null){
					string pakage = constantClassGenerator.getClassPackage();
					if(pakage != null){
						constantPackageTextField.setText(pakage);
					}else{
						constantPackageTextField.setText("");
					}
				}else{
					constantPackageTextField.setText("");
				}
			}else{
				// Without a model every field is cleared and made read-only, matching the
				// stopEditing methods, which store nothing while the model is null.
				baseDirTextField.setEditable(false);
				baseDirTextField.setText("");
				licenseHeaderTextField.setEditable(false);
				licenseHeaderTextField.setText("");
				licenseTextField.setEditable(false);
				licenseTextField.setText("");
				nameTextField.setEditable(false);
				nameTextField.setText("");
				constantPackageTextField.setEditable(false);
				constantPackageTextField.setText("");
			}
		}

		/// <summary>
		///          Stop editing.
		///          </summary>
		/// <returns>
		///          true if the model has changed
		///          </returns>
		public override bool stopEditing()
		{
			// Commits the five fields in this order, so a package change and its two events come
			// before a base directory change. It returns true whenever a model is set, whatever
			// the single commits report, and false otherwise.
			if(this.model != null)
			{
				stopEditingName();
				stopEditingPackage();
				stopEditingBaseDir();
				stopEditingLicense();
				stopEditingLicenseHeader();
				return true;
			}
			return false;
		}

		/// <summary>
		///          Receive action events for the text fields.
		///          </summary>
		/// <param name="event">
		///          action event
		///          </param>
		public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
		{
			// Sources are matched by identity against the registered widgets: Enter in a text
			// field commits that field, and a click on a browse button opens its chooser.
			object eventSource = @event.getSource();
			if(eventSource == getComponent(NAME_TEXT_FIELD)){
				stopEditingName();
			}else{
				if(eventSource == getComponent(PACKAGE_TEXT_FIELD)){
					stopEditingPackage();
				}else{
					if(eventSource == getComponent(BASE_DIR_TEXT_FIELD)){
						stopEditingBaseDir();
					}else{
						if(eventSource == getComponent(BASE_DIR_BUTTON)){
							showBaseDirectoryFileChooser();
						}else{
							if(eventSource == getComponent(LICENSE_TEXT_FIELD)){
								stopEditingLicense();
							}else{
								if(eventSource == getComponent(LICENSE_BUTTON)){
									showLicenseFileChooser();
								}else{
									if(eventSource == getComponent(LICENSE_HEADER_TEXT_FIELD)){
										stopEditingLicenseHeader();
									}else{
										if(eventSource == getComponent(LICENSE_HEADER_BUTTON)){
											showLicenseHeaderFileChooser();
										}else{
											// Any other source is only logged at WARN level and
											// otherwise ignored.
											global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(getClass());
											if(logger.isEnabledFor(global::org.apache.log4j.Level.WARN)){
												logger.warn(new global::java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Required by FocusListener; values are committed only when focus leaves a field, never
		/// when it arrives.
		/// </summary>
		public virtual void focusGained(global::java.awt.@event.FocusEvent @event)
		{
		}

		/// <summary>
		///          Receive focus events for the text fields.
		///          </summary>
		/// <param name="event">
		///          focus event
		///          </param>
		public virtual void focusLost(global::java.awt.@event.FocusEvent @event)
		{
			// Only the five text fields register this listener, so each loss of focus commits that
			// field's value, which also covers tabbing away without pressing Enter.
			object eventSource = @event.getSource();
			if(eventSource == getComponent(NAME_TEXT_FIELD)){
				stopEditingName();
			}else{
				if(eventSource == getComponent(PACKAGE_TEXT_FIELD)){
					stopEditingPackage();
				}else{
					if(eventSource == getComponent(BASE_DIR_TEXT_FIELD)){
						stopEditingBaseDir();
					}else{
						if(eventSource == getComponent(LICENSE_TEXT_FIELD)){
							stopEditingLicense();
						}else{
							if(eventSource == getComponent(LICENSE_HEADER_TEXT_FIELD)){
								stopEditingLicenseHeader();
							}else{
								// An unknown source is logged at WARN level and otherwise ignored,
								// as in actionPerformed.
								global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(getClass());
								if(logger.isEnabledFor(global::org.apache.log4j.Level.WARN)){
									logger.warn(new global::java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Serialization constructor that only hands the stream data to the base class and adds no
		/// state of its own.
		/// </summary>
		[HideFromJava]
		protected PerformanceProjectGeneratorEditor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)
		{
		}
	}
}
