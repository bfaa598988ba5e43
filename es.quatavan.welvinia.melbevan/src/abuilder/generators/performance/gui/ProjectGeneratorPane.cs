/*
 * Edits one ProjectGenerator through a Swing form with six text fields: project name, eInstitution
 * path, root directory, license path, license header path and ontology objects. The constructor
 * builds the grid via initGUI, and the nested listener answers the browse and view buttons by
 * matching their action commands against paneProperties values. updatePane takes the element,
 * detaches the inherited changeListener, fills the fields and reattaches it. storeData writes the
 * fields back into the same generator and then notifies listeners. The two calls share the
 * projectGenerator field, so updatePane must run with a ProjectGenerator before storeData.
 */
using System;
using javax.swing;
using javax.swing.filechooser;
using javax.swing.@event;
using javax.swing.text;
using java.awt;
using java.awt.@event;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;
using File = java.io.File;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class ProjectGeneratorPane : EditPane
	{
		/// <summary>
		/// Routes every browse and view button through one actionPerformed. Each button is told
		/// apart only by its action command string, which initGUI reads from the same
		/// paneProperties keys, so a key renamed in one place must be renamed in the other.
		/// </summary>
		private sealed class GUIActionListener : ActionListener
		{
			/// <summary>
			/// Back reference used to reach the enclosing pane's fields, its chooser helper and its
			/// editor.
			/// </summary>
			private readonly ProjectGeneratorPane outer;

			internal GUIActionListener(ProjectGeneratorPane outer)
			{
				this.outer = outer;
			}

			public void actionPerformed(ActionEvent e)
			{
				// The branches are tested in order and the first match wins; a command matching no
				// key does nothing.
				string command = e.getActionCommand();
				File chosenFile;
				if (command.Equals(outer.paneProperties.getValue("EINSTITUTION_BROWSE.COMMAND")))
				{
					// Null title and null filter make chooseFile use "Select a file" and no
					// filter; a cancelled dialog returns null and leaves the field text unchanged.
					chosenFile = outer.chooseFile(null, null);
					if (chosenFile != null)
					{
						outer.eInstitutionPathField.setText(chosenFile.toString());
					}
				}
				else if (command.Equals(outer.paneProperties.getValue("EINSTITUTION_VIEW.COMMAND")))
				{
					// Passes whatever text the field holds, including empty or default text,
					// straight to the user editor without checking it.
					outer.userEditor.editFile(outer.eInstitutionPathField.getText());
				}
				else if (command.Equals(outer.paneProperties.getValue("ROOT_DIRECTORY_BROWSE.COMMAND")))
				{
					// Built inline instead of through chooseFile because that helper has no way to
					// restrict selection to directories.
					JFileChooser directoryChooser = new JFileChooser();
					directoryChooser.setFileSelectionMode(JFileChooser.DIRECTORIES_ONLY);
					// Any result other than approval, such as cancel or closing the dialog, yields
					// null, so the root field keeps its text.
					chosenFile = directoryChooser.showDialog(outer, "Select a directory") == JFileChooser.APPROVE_OPTION ? directoryChooser.getSelectedFile() : null;
					if (chosenFile != null)
					{
						outer.rootDirectoryField.setText(chosenFile.toString());
					}
				}
				else if (command.Equals(outer.paneProperties.getValue("LICENSE_BROWSE.COMMAND")))
				{
					chosenFile = outer.chooseFile(null, null);
					if (chosenFile != null)
					{
						outer.licensePathField.setText(chosenFile.toString());
					}
				}
				else if (command.Equals(outer.paneProperties.getValue("LICENSE_VIEW.COMMAND")))
				{
					outer.userEditor.editFile(outer.licensePathField.getText());
				}
				else if (command.Equals(outer.paneProperties.getValue("LICENSE_HEADER_BROWSE.COMMAND")))
				{
					chosenFile = outer.chooseFile(null, null);
					if (chosenFile != null)
					{
						outer.licenseHeaderPathField.setText(chosenFile.toString());
					}
				}
				else if (command.Equals(outer.paneProperties.getValue("LICENSE_HEADER_VIEW.COMMAND")))
				{
					outer.userEditor.editFile(outer.licenseHeaderPathField.getText());
				}
			}
		}

		/// <summary>
		/// Null until updatePane receives a ProjectGenerator, and set back to null when it receives
		/// anything else.
		/// </summary>
		private ProjectGenerator projectGenerator;

		private JTextField projectNameField;

		private JTextField eInstitutionPathField;

		private JTextField rootDirectoryField;

		private JTextField licensePathField;

		private JTextField licenseHeaderPathField;

		private JTextField ontologyObjectsField;

		private GUIActionListener guiActionListener;

		/// <summary>
		/// Looked up from the preferences by the name "UserEditor" and cast through object; the
		/// view buttons open files with it.
		/// </summary>
		protected internal UserEditor userEditor;

		/// <summary>
		/// Order matters here. The base constructor stores userPreferences before the lookup on the
		/// next lines, and the action listener must exist before initGUI registers it on the
		/// buttons. Change listeners are not attached yet; updatePane attaches them.
		/// </summary>
		public ProjectGeneratorPane(UserPreferences userPreferences)
			: base(userPreferences)
		{
			projectGenerator = null;
			userEditor = (UserEditor)(object)this.userPreferences.getPreferenceByClassName("UserEditor");
			guiActionListener = new GUIActionListener(this);
			initGUI();
		}

		/// <summary>
		/// Shows a file dialog owned by this pane. A null title becomes "Select a file" and a null
		/// filter keeps the chooser's default. The method returns the selected file only on
		/// approval, otherwise null.
		/// </summary>
		private File chooseFile(string windowTitle, FileFilter filter)
		{
			if (windowTitle == null)
			{
				windowTitle = "Select a file";
			}
			JFileChooser fileChooser = new JFileChooser();
			if (filter != null)
			{
				fileChooser.setFileFilter(filter);
			}
			int result = fileChooser.showDialog(this, windowTitle);
			if (result == JFileChooser.APPROVE_OPTION)
			{
				return fileChooser.getSelectedFile();
			}
			return null;
		}

		/// <summary>
		/// Lays out six label and field pairs on a six-column GridBagLayout. Labels sit on even
		/// rows and span all six columns. Fields sit on the following odd row and span columns 0 to
		/// 3, with a browse button in column 4 and a view button in column 5 where present. For
		/// example, the license group uses rows 6 and 7.
		/// </summary>
		private void initGUI()
		{
			setBorder(BorderFactory.createEmptyBorder(5, 5, 5, 5));
			setLayout(new BoxLayout(this, BoxLayout.Y_AXIS));
			JPanel panel = new JPanel();
			GridBagLayout layout = new GridBagLayout();
			// One constraints object is reused for every component. setConstraints stores a copy,
			// so reuse is allowed, but any value not reset carries over to every later component.
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.fill = GridBagConstraints.HORIZONTAL;
			panel.setLayout(layout);

			JLabel projectNameLabel = new JLabel(paneProperties.getValue("PROJECT_NAME.LABEL"));
			projectNameField = new JTextField();
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 0;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(projectNameLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 1;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(projectNameField, constraints);
			panel.add(projectNameLabel);
			panel.add(projectNameField);

			JLabel eInstitutionLabel = new JLabel(paneProperties.getValue("EINSTITUTION_URL.LABEL"));
			eInstitutionPathField = new JTextField();
			JButton eInstitutionBrowseButton = new JButton(new ImageIcon(paneProperties.getResource("OPEN_FILE.ICON")));
			// Fixes the button at 32 pixels wide and gives it the field's preferred height, so the
			// icon button lines up with its text field.
			eInstitutionBrowseButton.setPreferredSize(new Dimension(32, (int)eInstitutionPathField.getPreferredSize().getHeight()));
			eInstitutionBrowseButton.setActionCommand(paneProperties.getValue("EINSTITUTION_BROWSE.COMMAND"));
			eInstitutionBrowseButton.addActionListener(guiActionListener);
			JButton eInstitutionViewButton = new JButton(new ImageIcon(paneProperties.getResource("VIEW_FILE.ICON")));
			eInstitutionViewButton.setPreferredSize(new Dimension(32, (int)eInstitutionPathField.getPreferredSize().getHeight()));
			eInstitutionViewButton.setActionCommand(paneProperties.getValue("EINSTITUTION_VIEW.COMMAND"));
			eInstitutionViewButton.addActionListener(guiActionListener);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 2;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(eInstitutionLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 3;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(eInstitutionPathField, constraints);
			// A zero weight keeps spare horizontal space on the text field, so only the field
			// stretches when the pane widens.
			constraints.weightx = 0.0;
			// ipadx and ipady are never reset to 0. From this point every later label, field and
			// button, including the ontology row, gets one extra pixel of internal padding.
			constraints.ipady = 1;
			constraints.ipadx = 1;
			constraints.gridx = 4;
			constraints.gridy = 3;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(eInstitutionBrowseButton, constraints);
			constraints.weightx = 0.0;
			constraints.gridx = 5;
			constraints.gridy = 3;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(eInstitutionViewButton, constraints);
			panel.add(eInstitutionLabel);
			panel.add(eInstitutionPathField);
			panel.add(eInstitutionBrowseButton);
			panel.add(eInstitutionViewButton);

			JLabel rootDirectoryLabel = new JLabel(paneProperties.getValue("ROOT_DIRECTORY.LABEL"));
			rootDirectoryField = new JTextField();
			JButton rootDirectoryBrowseButton = new JButton(new ImageIcon(paneProperties.getResource("OPEN_FILE.ICON")));
			rootDirectoryBrowseButton.setPreferredSize(new Dimension(32, (int)rootDirectoryField.getPreferredSize().getHeight()));
			rootDirectoryBrowseButton.setActionCommand(paneProperties.getValue("ROOT_DIRECTORY_BROWSE.COMMAND"));
			rootDirectoryBrowseButton.addActionListener(guiActionListener);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 4;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(rootDirectoryLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 5;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(rootDirectoryField, constraints);
			constraints.weightx = 0.0;
			constraints.ipady = 1;
			constraints.ipadx = 1;
			constraints.gridx = 4;
			constraints.gridy = 5;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(rootDirectoryBrowseButton, constraints);
			panel.add(rootDirectoryLabel);
			panel.add(rootDirectoryField);
			panel.add(rootDirectoryBrowseButton);

			JLabel licenseLabel = new JLabel(paneProperties.getValue("LICENSE_URL.LABEL"));
			licensePathField = new JTextField();
			JButton licenseBrowseButton = new JButton(new ImageIcon(paneProperties.getResource("OPEN_FILE.ICON")));
			licenseBrowseButton.setPreferredSize(new Dimension(32, (int)licensePathField.getPreferredSize().getHeight()));
			licenseBrowseButton.setActionCommand(paneProperties.getValue("LICENSE_BROWSE.COMMAND"));
			licenseBrowseButton.addActionListener(guiActionListener);
			JButton licenseViewButton = new JButton(new ImageIcon(paneProperties.getResource("VIEW_FILE.ICON")));
			licenseViewButton.setPreferredSize(new Dimension(32, (int)licensePathField.getPreferredSize().getHeight()));
			licenseViewButton.setActionCommand(paneProperties.getValue("LICENSE_VIEW.COMMAND"));
			licenseViewButton.addActionListener(guiActionListener);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 6;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(licenseLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 7;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(licensePathField, constraints);
			constraints.weightx = 0.0;
			constraints.ipady = 1;
			constraints.ipadx = 1;
			constraints.gridx = 4;
			constraints.gridy = 7;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(licenseBrowseButton, constraints);
			constraints.weightx = 0.0;
			constraints.gridx = 5;
			constraints.gridy = 7;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(licenseViewButton, constraints);
			panel.add(licenseLabel);
			panel.add(licensePathField);
			panel.add(licenseBrowseButton);
			panel.add(licenseViewButton);

			JLabel licenseHeaderLabel = new JLabel(paneProperties.getValue("LICENSE_HEADER_URL.LABEL"));
			licenseHeaderPathField = new JTextField();
			JButton licenseHeaderBrowseButton = new JButton(new ImageIcon(paneProperties.getResource("OPEN_FILE.ICON")));
			licenseHeaderBrowseButton.setPreferredSize(new Dimension(32, (int)licenseHeaderPathField.getPreferredSize().getHeight()));
			licenseHeaderBrowseButton.setActionCommand(paneProperties.getValue("LICENSE_HEADER_BROWSE.COMMAND"));
			licenseHeaderBrowseButton.addActionListener(guiActionListener);
			JButton licenseHeaderViewButton = new JButton(new ImageIcon(paneProperties.getResource("VIEW_FILE.ICON")));
			licenseHeaderViewButton.setPreferredSize(new Dimension(32, (int)licenseHeaderPathField.getPreferredSize().getHeight()));
			licenseHeaderViewButton.setActionCommand(paneProperties.getValue("LICENSE_HEADER_VIEW.COMMAND"));
			licenseHeaderViewButton.addActionListener(guiActionListener);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 8;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(licenseHeaderLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 9;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(licenseHeaderPathField, constraints);
			constraints.weightx = 0.0;
			constraints.ipady = 1;
			constraints.ipadx = 1;
			constraints.gridx = 4;
			constraints.gridy = 9;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(licenseHeaderBrowseButton, constraints);
			constraints.weightx = 0.0;
			constraints.gridx = 5;
			constraints.gridy = 9;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(licenseHeaderViewButton, constraints);
			panel.add(licenseHeaderLabel);
			panel.add(licenseHeaderPathField);
			panel.add(licenseHeaderBrowseButton);
			panel.add(licenseHeaderViewButton);

			// Plain text row with no buttons. Whatever is typed is stored unchanged by storeData.
			JLabel ontologyObjectsLabel = new JLabel(paneProperties.getValue("ONTOLOGY_OBJECTS.LABEL"));
			ontologyObjectsField = new JTextField();
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 10;
			constraints.gridwidth = 6;
			constraints.gridheight = 1;
			layout.setConstraints(ontologyObjectsLabel, constraints);
			constraints.weightx = 1.0;
			constraints.gridx = 0;
			constraints.gridy = 11;
			constraints.gridwidth = 4;
			constraints.gridheight = 1;
			layout.setConstraints(ontologyObjectsField, constraints);
			panel.add(ontologyObjectsLabel);
			panel.add(ontologyObjectsField);
			// The panel is the pane's only child, stacked by the vertical BoxLayout set above.
			add(panel);
		}

		/// <summary>
		/// Each field carries changeListener twice, once for Enter (action) and once for text edits
		/// (document). Removing both before programmatic setText keeps loading a new element from
		/// being reported as a user change. This list must stay in step with
		/// addListenersToComponents.
		/// </summary>
		private void removeListenersToComponents()
		{
			projectNameField.removeActionListener(changeListener);
			projectNameField.getDocument().removeDocumentListener(changeListener);
			eInstitutionPathField.removeActionListener(changeListener);
			eInstitutionPathField.getDocument().removeDocumentListener(changeListener);
			rootDirectoryField.removeActionListener(changeListener);
			rootDirectoryField.getDocument().removeDocumentListener(changeListener);
			licensePathField.removeActionListener(changeListener);
			licensePathField.getDocument().removeDocumentListener(changeListener);
			licenseHeaderPathField.removeActionListener(changeListener);
			licenseHeaderPathField.getDocument().removeDocumentListener(changeListener);
			ontologyObjectsField.removeActionListener(changeListener);
			ontologyObjectsField.getDocument().removeDocumentListener(changeListener);
		}

		/// <summary>
		/// Called at the end of updatePane, after all fields are filled, so only later user edits
		/// reach changeListener.
		/// </summary>
		private void addListenersToComponents()
		{
			projectNameField.addActionListener(changeListener);
			projectNameField.getDocument().addDocumentListener(changeListener);
			eInstitutionPathField.addActionListener(changeListener);
			eInstitutionPathField.getDocument().addDocumentListener(changeListener);
			rootDirectoryField.addActionListener(changeListener);
			rootDirectoryField.getDocument().addDocumentListener(changeListener);
			licensePathField.addActionListener(changeListener);
			licensePathField.getDocument().addDocumentListener(changeListener);
			licenseHeaderPathField.addActionListener(changeListener);
			licenseHeaderPathField.getDocument().addDocumentListener(changeListener);
			ontologyObjectsField.addActionListener(changeListener);
			ontologyObjectsField.getDocument().addDocumentListener(changeListener);
		}

		/// <summary>
		/// A null element or any non-ProjectGenerator clears the edited object and leaves the
		/// fields at their defaults. The ontology objects field has no default here, so in that
		/// case it keeps its previous text.
		/// </summary>
		public override void updatePane(object element)
		{
			removeListenersToComponents();
			if (element is ProjectGenerator)
			{
				projectGenerator = (ProjectGenerator)element;
			}
			else
			{
				projectGenerator = null;
			}
			// Defaults are written first and then overwritten when a generator is present. The
			// project name reuses the DEFAULT_URL.TEXT value rather than a key of its own.
			projectNameField.setText(paneProperties.getValue("DEFAULT_URL.TEXT"));
			eInstitutionPathField.setText(paneProperties.getValue("DEFAULT_URL.TEXT"));
			rootDirectoryField.setText(paneProperties.getValue("DEFAULT_ROOT_DIRECTORY.TEXT"));
			licensePathField.setText(paneProperties.getValue("DEFAULT_URL.TEXT"));
			licenseHeaderPathField.setText(paneProperties.getValue("DEFAULT_URL.TEXT"));
			if (projectGenerator != null)
			{
				// Unlike the path fields below, the name is passed on without a null check.
				projectNameField.setText(projectGenerator.getName());
				if (projectGenerator.getEInstitutionPath() != null)
				{
					eInstitutionPathField.setText(projectGenerator.getEInstitutionPath());
				}
				else
				{
					eInstitutionPathField.setText("");
				}
				// Loading attaches an empty ProjectDirectoryStructure when none exists, so the
				// edited object changes even if the user never stores. storeData relies on this,
				// because it calls getDirectories without a null check.
				if (projectGenerator.getDirectories() == null)
				{
					projectGenerator.setDirectories(new ProjectDirectoryStructure());
				}
				if (projectGenerator.getDirectories().getRoot() != null)
				{
					// Shows the root through its toString, which for a java.io.File is its path
					// text.
					rootDirectoryField.setText(projectGenerator.getDirectories().getRoot().toString());
				}
				else
				{
					rootDirectoryField.setText("");
				}
				if (projectGenerator.getLicensePath() != null)
				{
					licensePathField.setText(projectGenerator.getLicensePath());
				}
				else
				{
					licensePathField.setText("");
				}
				if (projectGenerator.getLicenseHeaderPath() != null)
				{
					licenseHeaderPathField.setText(projectGenerator.getLicenseHeaderPath());
				}
				else
				{
					licenseHeaderPathField.setText("");
				}
				if (projectGenerator.getOntologyObjects() != null)
				{
					ontologyObjectsField.setText(projectGenerator.getOntologyObjects());
				}
				else
				{
					ontologyObjectsField.setText("");
				}
			}
			addListenersToComponents();
		}

		/// <summary>
		/// Copies every field into the generator loaded by updatePane and throws if none was
		/// loaded. Blank path fields become null. For example, "   " trims to "" and is stored as
		/// null, while " a.xml " is stored untrimmed with its spaces. Name and ontology objects are
		/// stored as typed, even when empty.
		/// </summary>
		public override void storeData()
		{
			projectGenerator.setName(projectNameField.getText());
			string text = eInstitutionPathField.getText();
			// Java string trim and equals, run on the field text, test whether the field is blank.
			if (text == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(text), ""))
			{
				projectGenerator.setEInstitutionPath(null);
			}
			else
			{
				// Reads the field again instead of reusing text; both hold the same value here.
				projectGenerator.setEInstitutionPath(eInstitutionPathField.getText());
			}
			text = licensePathField.getText();
			if (text == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(text), ""))
			{
				projectGenerator.setLicensePath(null);
			}
			else
			{
				projectGenerator.setLicensePath(licensePathField.getText());
			}
			text = licenseHeaderPathField.getText();
			if (text == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(text), ""))
			{
				projectGenerator.setLicenseHeaderPath(null);
			}
			else
			{
				projectGenerator.setLicenseHeaderPath(licenseHeaderPathField.getText());
			}
			// No blank check here, so an empty field stores "" rather than null.
			projectGenerator.setOntologyObjects(ontologyObjectsField.getText());
			ProjectDirectoryStructure directories = projectGenerator.getDirectories();
			// The root is always wrapped in a new File, even when the text is empty, so it never
			// becomes null the way the other paths do.
			directories.setRoot(new File(rootDirectoryField.getText()));
			// Runs after every setter so that listeners see the fully updated generator.
			informListenersDataStored(projectGenerator);
		}

		/// <summary>
		/// Returns the generator set by the last updatePane, or null if that element was not a
		/// ProjectGenerator.
		/// </summary>
		public override object getEditElement()
		{
			return projectGenerator;
		}
	}
}
