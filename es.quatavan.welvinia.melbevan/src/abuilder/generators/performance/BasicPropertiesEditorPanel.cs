/*
 * Shows a Swing settings panel that edits the generator properties passed to the base class: base
 * folder, organisation specification file, project name and three generation flags. User input
 * arrives through actionPerformed and focusLost. Each one finds the source by comparing it with
 * the child at a fixed index, then calls a select or changed method that validates the value,
 * writes it into properties and calls firePropertiesChange. synchonizeEditorComponents works the
 * other way: it pushes stored values into the components through setters that detach this panel as
 * listener while they write. buildEditorComponents has to run before any index lookup, and
 * choosing a new base folder can load saved settings and refresh every component.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.io;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.border;
using javax.swing.text;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Settings panel for the project folder, organisation specification file, project name and the
	/// three generation steps. Components are found by index rather than by field, so the add order
	/// in buildEditorComponents must match the constants below.
	/// </summary>
	[Implements(new string[] {"java.awt.event.ActionListener", "java.awt.event.FocusListener"})]
	[System.Serializable]
	public class BasicPropertiesEditorPanel : AbstractPropertiesEditorPanel, ActionListener, EventListener, FocusListener {

		// Index of each child added directly to this panel. Changing one means changing the
		// matching add call and every getComponent lookup.
		protected internal const int BASE_DIR_LABEL = 0;
		// The text field for the base folder holds either a chooser result or typed text, and is
		// read back in changedBaseDirText.
		protected internal const int BASE_DIR_TEXT_FIELD = 1;
		protected internal const int BASE_DIR_BUTTON = 2;
		protected internal const int EINSTITUTION_FILE_LABEL = 3;
		protected internal const int EINSTITUTION_FILE_TEXT_FIELD = 4;
		protected internal const int EINSTITUTION_FILE_BUTTON = 5;
		protected internal const int PROJECT_NAME_LABEL = 6;
		protected internal const int PROJECT_NAME_TEXT_FIELD = 7;
		// A bordered sub-panel added last. It takes the remaining width and height and holds the
		// three check boxes.
		protected internal const int GENERATOR_PROCESS_PANEL = 8;
		// These three indices are inside the generator process sub-panel at index 8, not in this
		// panel. They are also the grid rows the check boxes were added on.
		protected internal const int GENERATE_PROJECT_SKELETON_CHECK_BOX = 0;
		protected internal const int GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX = 1;
		protected internal const int GENERATE_AGENT_SKELETONS_CHECK_BOX = 2;
		
		// Both listeners are detached around setText and reattached afterwards, so this panel is
		// not notified while the field is rewritten from stored values. It is used by
		// synchonizeEditorComponents and selectBaseDir.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 34, 141, 103, 103, 103, 103, 135 })]
		private void setBaseDirText(string text) {
			JTextField field = (JTextField)getComponent(BASE_DIR_TEXT_FIELD);
			field.removeActionListener(this);
			field.removeFocusListener(this);
			field.setText(text);
			field.addActionListener(this);
			field.addFocusListener(this);
		}
		
		// Works like setBaseDirText on the organisation file field. It is also used to restore the
		// previous path, or an empty text, after a failed load.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 51, 141, 103, 103, 103, 103, 135 })]
		private void setEInstitutionFileText(string text) {
			JTextField field = (JTextField)getComponent(EINSTITUTION_FILE_TEXT_FIELD);
			field.removeActionListener(this);
			field.removeFocusListener(this);
			field.setText(text);
			field.addActionListener(this);
			field.addFocusListener(this);
		}
		
		// The name can be null, because changedProjectNameText stores null for a blank entry.
		// JTextComponent.setText treats null as deleting the old text, so the field is left empty.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 68, 141, 103, 103, 103, 103, 135 })]
		private void setProjectNameText(string text) {
			JTextField field = (JTextField)getComponent(PROJECT_NAME_TEXT_FIELD);
			field.removeActionListener(this);
			field.removeFocusListener(this);
			field.setText(text);
			field.addActionListener(this);
			field.addFocusListener(this);
		}
		
		// Looks up the sub-panel at GENERATOR_PROCESS_PANEL and then its first check box. Only the
		// action listener is detached, because that is the only listener buildEditorComponents
		// registers on check boxes.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 28, 99, 109, 173, 103, 103, 135 })]
		private void setSelectedProjectSkeleton(bool selected) {
			// state is 1 when selected and 0 otherwise, and it is turned back into a boolean for
			// setSelected.
			int state = (selected ? 1 : 0);
			JPanel panel = (JPanel)getComponent(GENERATOR_PROCESS_PANEL);
			JCheckBox checkBox = (JCheckBox)panel.getComponent(GENERATE_PROJECT_SKELETON_CHECK_BOX);
			checkBox.removeActionListener(this);
			checkBox.setSelected(((state) != 0));
			checkBox.addActionListener(this);
		}
		
		// Same pattern as setSelectedProjectSkeleton for the check box on the second row of the
		// sub-panel.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 23, 67, 109, 173, 103, 103, 135 })]
		private void setSelectedPerformancePackage(bool selected) {
			int state = (selected ? 1 : 0);
			JPanel panel = (JPanel)getComponent(GENERATOR_PROCESS_PANEL);
			JCheckBox checkBox = (JCheckBox)panel.getComponent(GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX);
			checkBox.removeActionListener(this);
			checkBox.setSelected(((state) != 0));
			checkBox.addActionListener(this);
		}
		
		// Same pattern for the check box on the third row of the sub-panel.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 19, 163, 109, 173, 103, 103, 135 })]
		private void setSelectedAgentSkeletons(bool selected) {
			int state = (selected ? 1 : 0);
			JPanel panel = (JPanel)getComponent(GENERATOR_PROCESS_PANEL);
			JCheckBox checkBox = (JCheckBox)panel.getComponent(GENERATE_AGENT_SKELETONS_CHECK_BOX);
			checkBox.removeActionListener(this);
			checkBox.setSelected(((state) != 0));
			checkBox.addActionListener(this);
		}
		
		// The directory chooser opens in the parent of the stored folder, so the stored folder
		// sits among its siblings and is preselected. When no folder is stored, it opens in the
		// process working directory taken from the user.dir system property.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 91, 210, 98, 131, 201, 181, 114, 131, 135, 104, 140, 210, 140, 134, 198 })]
		private void selectBaseDir() {
			File current = properties.getFile("BaseDir", null);
			File folder;
			if (current != null)
			{
				folder = current.getParentFile();
			}
			else
			{
				folder = new File(java.lang.System.getProperty("user.dir"));
			}
			RENVILORFileChooser chooser = new RENVILORFileChooser(folder, getLocale());
			if (current != null)
			{
				chooser.setSelectedFile(current);
			}
			File chosen = chooser.showDirectoryDialog(this);
			// Cancelling gives null, and choosing the folder already stored does nothing.
			// Otherwise a File object is stored under BaseDir and its absolute path is shown. The
			// saved-settings check runs before the change is fired, so listeners see any loaded
			// settings or the defaulted project name.
			if (chosen != null && !chosen.equals(current))
			{
				properties.put("BaseDir", chosen);
				setBaseDirText(chosen.getAbsolutePath());
				checkExistPreviousProperties();
				firePropertiesChange();
			}
		}
		
		// Handles text typed into the base folder field, on Enter or on focus loss. A null or
		// blank text removes BaseDir and fires a change without looking for saved settings.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 205, 144, 113, 235, 70, 103, 150, 141, 103, 103, 246, 69, 103, 254, 70, 103, 124, 161, 163, 177, 145, 210, 102, 198 })]
		private void changedBaseDirText(string text) {
			if (text == null || String.instancehelper_length(String.instancehelper_trim(text)) == 0)
			{
				properties.remove("BaseDir");
				firePropertiesChange();
			}
			else
			{
				File file;
				try
				{
					// Any exception while building or checking the File is swallowed. The text is
					// then treated as acceptable and goes on to the comparison below.
					file = new File(text);
					// Only an existing path that is not a directory is rejected. A path that does
					// not exist yet is accepted and stored.
					if (file.exists() && !file.isDirectory())
					{
						// The listeners stay detached while the error dialog is open. The modal
						// dialog takes focus away from the field, and focusLost would otherwise
						// run this check again. The field is first reverted to the stored folder.
						JTextField field = (JTextField)getComponent(BASE_DIR_TEXT_FIELD);
						field.removeActionListener(this);
						field.removeFocusListener(this);
						field.setText(properties.getString("BaseDir"));
						DoubleResourceBundle localization = getLocalization();
						JOptionPane.showMessageDialog(this, localization.getValue("BASE_DIR_NOT_DIRECTORY_ERROR_MESSAGE", text), localization.getValue("BASE_DIR_NOT_DIRECTORY_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
						field.addActionListener(this);
						field.addFocusListener(this);
						return;
					}
				}
				catch (System.Exception)
				{
				}
				// Typed text is stored as a string, while the chooser stores a File, and both are
				// read back with getFile. File.equals compares path strings. So "/work/demo"
				// against a stored /work/demo does nothing, but a relative spelling of the same
				// folder counts as a change.
				file = properties.getFile("BaseDir");
				// Storing and the previous-settings prompt happen only when the folder actually
				// changes. Repeated focus loss on the same text does nothing.
				if (file == null || !file.equals(new File(text)))
				{
					properties.put("BaseDir", text);
					checkExistPreviousProperties();
					firePropertiesChange();
				}
			}
		}
		
		// The chooser starts in the same place as in selectBaseDir but uses the load dialog.
		// Unlike selectBaseDir, choosing the file already stored is not skipped: it is loaded
		// again and a change is fired.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 6, 210, 98, 131, 201, 181, 114, 131, 135, 104, 166, 177, 210, 141, 104, 255, 0, 70, 242, 69, 136, 133, 108, 102, 226, 69 })]
		private void selectEInstitutionFile() {
			File current = properties.getFile("EInstitutionFile", null);
			File folder;
			if (current != null)
			{
				folder = current.getParentFile();
			}
			else
			{
				folder = new File(java.lang.System.getProperty("user.dir"));
			}
			RENVILORFileChooser chooser = new RENVILORFileChooser(folder, getLocale());
			if (current != null)
			{
				chooser.setSelectedFile(current);
			}
			File chosen = chooser.showLoadDialog(this);
			// The loop ends only on a successful load or a cancel (null). After a failure the
			// dialog reopens with the same chooser, so the user can pick again.
			while (chosen != null)
			{
				// The loaded organisation is removed first, so getEInstitution reads the newly
				// chosen file instead of returning the old one.
				properties.remove("EInstitution");
				properties.put("EInstitutionFile", chosen);
				if (properties.getEInstitution() == null)
				{
					DoubleResourceBundle localization = getLocalization();
					JOptionPane.showMessageDialog(this, localization.getValue("LOAD_EINSTITUTION_ERROR_MESSAGE"), localization.getValue("LOAD_EINSTITUTION_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					// On a failed load the previous file, possibly null, is put back before the
					// dialog reopens.
					properties.put("EInstitutionFile", current);
					chosen = chooser.showLoadDialog(this);
					continue;
				}
				// Only after getEInstitution returns a non-null organisation are the path shown
				// and the change fired.
				setEInstitutionFileText(chosen.getAbsolutePath());
				firePropertiesChange();
				break;
			}
		}
		
		// Handles text typed into the organisation file field. The text is trimmed first, so "
		// spec.xml " and "spec.xml" are treated alike.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 71, 131, 136, 139, 177, 177, 193, 177, 212, 177, 210, 141, 103, 253, 70, 210, 131, 205, 172, 130, 198 })]
		private void changedEInstitutionFileText(string text) {
			if (text != null)
			{
				text = String.instancehelper_trim(text);
			}
			// A blank entry clears both the loaded organisation and the file path. No change is
			// fired on this path.
			if (text == null || String.instancehelper_length(text) == 0)
			{
				properties.remove("EInstitution");
				properties.remove("EInstitutionFile");
				return;
			}
			// Unchanged text returns without reloading, so repeated Enter presses or focus losses
			// on the same path do not read the file again.
			File previous = properties.getFile("EInstitutionFile");
			if (previous == null || !previous.equals(new File(text)))
			{
				// Same load check as the file chooser. On failure the previous file and its path,
				// or an empty field, are restored. A change is fired only after a successful load.
				properties.remove("EInstitution");
				// The trimmed string is stored, not a File. getEInstitution then resolves it from
				// this key.
				properties.put("EInstitutionFile", text);
				if (properties.getEInstitution() == null)
				{
					DoubleResourceBundle localization = getLocalization();
					JOptionPane.showMessageDialog(this, localization.getValue("LOAD_EINSTITUTION_ERROR_MESSAGE"), localization.getValue("LOAD_EINSTITUTION_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					properties.put("EInstitutionFile", previous);
					if (previous == null)
					{
						setEInstitutionFileText("");
					}
					else
					{
						setEInstitutionFileText(previous.getAbsolutePath());
					}
				}
				else
				{
					firePropertiesChange();
				}
			}
		}
		
		// Called on every Enter and focus loss of the name field. It stores the value and fires a
		// change each time, even when the name has not changed.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 139, 104, 136, 131, 210, 134 })]
		private void changedProjectNameText(string name) {
			// Blank names are stored as null, so the name counts as unset. The folder-based
			// default in checkExistPreviousProperties relies on that.
			name = String.instancehelper_trim(name);
			if (String.instancehelper_length(name) == 0)
			{
				name = null;
			}
			properties.put("ProjectName", name);
			firePropertiesChange();
		}
		
		// Runs right after a new BaseDir is stored by selectBaseDir or changedBaseDirText, so
		// baseDir here is the folder just chosen. It either offers to load settings saved in that
		// folder or, when there are none, derives a default project name.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 132, 98, 177, 236, 70, 152, 131, 134, 103, 255, 1, 71, 196, 108, 250, 78, 226, 52, 130, 255, 5, 77, 130, 211, 132, 104, 211, 200 })]
		private void checkExistPreviousProperties() {
			int readable = 0;
			File baseDir = properties.getFile("BaseDir");
			// The settings file is looked for directly inside the base folder under a fixed hidden
			// file name.
			File file = new File(baseDir, ".PerformanceProjectGeneratorProperties.xml");
			try
			{
				// An exception from canRead counts as no saved settings.
				readable = (file.canRead() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}
			if (readable != 0)
			{
				DoubleResourceBundle localization = getLocalization();
				int answer = JOptionPane.showConfirmDialog(this, localization.getValue("LOAD_PREVIOUS_PROPERTIES_MESSAGE"), localization.getValue("LOAD_PREVIOUS_PROPERTIES_TITLE"), JOptionPane.YES_NO_OPTION, JOptionPane.QUESTION_MESSAGE);
				// Answering No or closing the dialog keeps the current values and also skips the
				// project name default, which only the unreadable branch applies.
				if (answer == JOptionPane.YES_OPTION)
				{
					try
					{
						properties.loadFromXML(file);
						// Loaded settings replace the stored values, so every component is
						// refreshed from them.
						synchonizeEditorComponents();
					}
					catch (System.Exception exp)
					{
						// On a load failure the exception message is passed into the localized
						// error text, and the components are not refreshed.
						JOptionPane.showMessageDialog(this, localization.getValue("LOAD_PREVIOUS_PROPERTIES_ERROR_MESSAGE", Throwable.instancehelper_getMessage(exp)), localization.getValue("LOAD_PREVIOUS_PROPERTIES_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
			}
			else
			{
				string projectName = properties.getString("ProjectName", null);
				if (projectName == null)
				{
					// For example, the folder /work/demo gives the project name "demo". An
					// existing name is never overwritten.
					projectName = baseDir.getName();
					properties.put("ProjectName", projectName);
					setProjectNameText(projectName);
				}
			}
		}
		
		// Pushes every stored value into its component through the listener-detaching setters, so
		// nothing is validated, stored or fired back. A missing BaseDir or EInstitutionFile shows
		// as an empty field.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 141, 177, 131, 205, 172, 177, 131, 205, 172, 246, 70, 246, 70, 246, 70, 246, 70 })]
		public override void synchonizeEditorComponents() {
			File baseDir = properties.getFile("BaseDir");
			if (baseDir == null)
			{
				setBaseDirText("");
			}
			else
			{
				setBaseDirText(baseDir.getAbsolutePath());
			}
			File eInstitutionFile = properties.getFile("EInstitutionFile");
			if (eInstitutionFile == null)
			{
				setEInstitutionFileText("");
			}
			else
			{
				setEInstitutionFileText(eInstitutionFile.getAbsolutePath());
			}
			// getString can yield null here, which setProjectNameText shows as an empty field.
			setProjectNameText(properties.getString("ProjectName"));
			// The three flags are read with getBoolean and map one to one onto the check boxes on
			// rows 0 to 2 of the sub-panel.
			setSelectedProjectSkeleton(properties.getBoolean("doProjectSkeleton"));
			setSelectedPerformancePackage(properties.getBoolean("doPerformancePackage"));
			setSelectedAgentSkeletons(properties.getBoolean("doAgentSkeletons"));
		}
		
		// Only hands the properties object to the base class. Components are created and filled in
		// buildEditorComponents, localizeEditorComponents and synchonizeEditorComponents.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 74, 135 })]
		public BasicPropertiesEditorPanel(PerformanceProjectGeneratorProperties properties)
			: base(properties) {
		}
		
		// Adds every child with an explicit index that matches the constants above. One
		// GridBagConstraints object is reused, so each component sets again every field that
		// differs from the one before it.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 90, 102, 111, 136, 102, 103, 103, 103, 108, 108, 103, 137, 102, 103, 103, 110, 108, 103, 103, 137, 102, 103, 110, 108, 103, 103, 137, 103, 103, 110, 103, 108, 108, 103, 138, 103, 104, 104, 110, 108, 103, 103, 138, 103, 104, 110, 108, 103, 103, 138, 103, 103, 110, 103, 108, 108, 103, 138, 103, 104, 104, 110, 108, 103, 103, 138, 113, 241, 69, 103, 110, 103, 108, 108, 103, 103, 103, 103, 138, 102, 111, 104, 103, 108, 108, 103, 103, 144, 103, 104, 240, 60, 240, 72 })]
		protected internal override void buildEditorComponents() {
			// Every component gets a 5 pixel inset on each side and is anchored to the west of its
			// cell.
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.anchor = GridBagConstraints.WEST;
			JLabel baseDirLabel = new JLabel();
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridwidth = 1;
			add(baseDirLabel, constraints, BASE_DIR_LABEL);
			// Text fields get both an action listener (Enter) and a focus listener (leaving the
			// field), and both paths commit the typed text.
			JTextField baseDirField = new JTextField();
			baseDirField.addActionListener(this);
			baseDirField.addFocusListener(this);
			constraints.gridx = constraints.gridx + 1;
			constraints.weightx = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			// The field takes all but the last cell of the row and the button ends the row.
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			add(baseDirField, constraints, BASE_DIR_TEXT_FIELD);
			// Buttons only get an action listener, which opens the matching chooser.
			JButton baseDirButton = new JButton();
			baseDirButton.addActionListener(this);
			constraints.gridx = constraints.gridx + 1;
			constraints.weightx = 0;
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			add(baseDirButton, constraints, BASE_DIR_BUTTON);
			JLabel eInstitutionFileLabel = new JLabel();
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridy = constraints.gridy + 1;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridwidth = 1;
			add(eInstitutionFileLabel, constraints, EINSTITUTION_FILE_LABEL);
			JTextField eInstitutionFileField = new JTextField();
			eInstitutionFileField.addActionListener(this);
			eInstitutionFileField.addFocusListener(this);
			constraints.gridx = constraints.gridx + 1;
			constraints.weightx = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			add(eInstitutionFileField, constraints, EINSTITUTION_FILE_TEXT_FIELD);
			JButton eInstitutionFileButton = new JButton();
			eInstitutionFileButton.addActionListener(this);
			constraints.gridx = constraints.gridx + 1;
			constraints.weightx = 0;
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			add(eInstitutionFileButton, constraints, EINSTITUTION_FILE_BUTTON);
			JLabel projectNameLabel = new JLabel();
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridy = constraints.gridy + 1;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridwidth = 1;
			add(projectNameLabel, constraints, PROJECT_NAME_LABEL);
			JTextField projectNameField = new JTextField();
			projectNameField.addActionListener(this);
			projectNameField.addFocusListener(this);
			constraints.gridx = constraints.gridx + 1;
			constraints.weightx = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			// The project name row has no button, so its field ends the row itself.
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			add(projectNameField, constraints, PROJECT_NAME_TEXT_FIELD);
			// The titled border is created without a title. localizeEditorComponents casts the
			// border to TitledBorder to set it, so the border type must stay.
			JPanel processPanel = new JPanel(new GridBagLayout());
			processPanel.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridy = constraints.gridy + 1;
			constraints.gridx = 0;
			constraints.weightx = 1;
			constraints.weighty = 1;
			constraints.gridwidth = 1;
			// The process panel spans the rest of the width and height and takes all spare
			// vertical space.
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			constraints.gridheight = GridBagConstraints.REMAINDER;
			add(processPanel, constraints, GENERATOR_PROCESS_PANEL);
			// A fresh constraints object is used for the sub-panel, so the REMAINDER width and
			// height set for the sub-panel itself do not carry over to the check boxes.
			constraints = new GridBagConstraints();
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.anchor = GridBagConstraints.WEST;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weightx = 1;
			constraints.gridwidth = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridy = 0;
			// Three check boxes, one per row. The add index equals gridy, which yields indices 0
			// to 2 inside the sub-panel.
			while (constraints.gridy < 3)
			{
				JCheckBox checkBox = new JCheckBox();
				checkBox.addActionListener(this);
				processPanel.add(checkBox, constraints, constraints.gridy);
				constraints.gridy += 1;
			}
		}
		
		// Every lookup casts the child at a fixed index, so a change to the add order in
		// buildEditorComponents would make these casts fail. Icons are loaded as ImageIcon from
		// the resource the bundle returns for each key.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 207, 109, 113, 145, 109, 187, 209, 141, 177, 209, 141, 187, 209, 142, 178, 210, 110, 220, 175, 178, 210, 175, 178, 210, 175, 178, 210 })]
		protected internal override void localizeEditorComponents(DoubleResourceBundle l10n) {
			// Sets only texts, tooltips, icons and the border title. The text fields get their
			// values in synchonizeEditorComponents.
			JLabel baseDirLabel = (JLabel)getComponent(BASE_DIR_LABEL);
			baseDirLabel.setText(l10n.getValue("BASE_DIR_LABEL_TEXT"));
			baseDirLabel.setToolTipText(l10n.getValue("BASE_DIR_LABEL_TOOL_TIP_TEXT"));
			JButton baseDirButton = (JButton)getComponent(BASE_DIR_BUTTON);
			baseDirButton.setIcon(new ImageIcon(l10n.getResource("BASE_DIR_BUTTON_ICON")));
			baseDirButton.setToolTipText(l10n.getValue("BASE_DIR_BUTTON_TOOL_TIP_TEXT"));
			JLabel eInstitutionFileLabel = (JLabel)getComponent(EINSTITUTION_FILE_LABEL);
			eInstitutionFileLabel.setText(l10n.getValue("EINSTITUTION_FILE_LABEL_TEXT"));
			eInstitutionFileLabel.setToolTipText(l10n.getValue("EINSTITUTION_FILE_LABEL_TOOL_TIP_TEXT"));
			JButton eInstitutionFileButton = (JButton)getComponent(EINSTITUTION_FILE_BUTTON);
			eInstitutionFileButton.setIcon(new ImageIcon(l10n.getResource("EINSTITUTION_FILE_BUTTON_ICON")));
			eInstitutionFileButton.setToolTipText(l10n.getValue("EINSTITUTION_FILE_BUTTON_TOOL_TIP_TEXT"));
			JLabel projectNameLabel = (JLabel)getComponent(PROJECT_NAME_LABEL);
			projectNameLabel.setText(l10n.getValue("PROJECT_NAME_LABEL_TEXT"));
			projectNameLabel.setToolTipText(l10n.getValue("PROJECT_NAME_LABEL_TOOL_TIP_TEXT"));
			JPanel processPanel = (JPanel)getComponent(GENERATOR_PROCESS_PANEL);
			((TitledBorder)processPanel.getBorder()).setTitle(l10n.getValue("GENERATOR_PROCESS_PANEL_TITLED_BORDER"));
			JCheckBox projectSkeletonBox = (JCheckBox)processPanel.getComponent(GENERATE_PROJECT_SKELETON_CHECK_BOX);
			projectSkeletonBox.setText(l10n.getValue("GENERATE_PROJECT_SKELETON_CHECK_BOX_TEXT"));
			projectSkeletonBox.setToolTipText(l10n.getValue("GENERATE_PROJECT_SKELETON_CHECK_BOX_TOOL_TIP_TEXT"));
			JCheckBox performancePackageBox = (JCheckBox)processPanel.getComponent(GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX);
			performancePackageBox.setText(l10n.getValue("GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX_TEXT"));
			performancePackageBox.setToolTipText(l10n.getValue("GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX_TOOL_TIP_TEXT"));
			JCheckBox agentSkeletonsBox = (JCheckBox)processPanel.getComponent(GENERATE_AGENT_SKELETONS_CHECK_BOX);
			agentSkeletonsBox.setText(l10n.getValue("GENERATE_AGENT_SKELETONS_CHECK_BOX_TEXT"));
			agentSkeletonsBox.setToolTipText(l10n.getValue("GENERATE_AGENT_SKELETONS_CHECK_BOX_TOOL_TIP_TEXT"));
		}
		
		// Compares the event source by reference with each child in turn, and the first match
		// decides the handler. Pressing Enter in a text field runs the same changed method as
		// focus loss. Those methods compare with the stored value, so committing the same text
		// twice does no harm.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 198, 103, 109, 132, 102, 131, 141, 132, 108, 163, 141, 132, 102, 131, 142, 133, 109, 163, 142, 133, 109, 163, 142, 175, 133, 216, 102, 163, 175, 133, 216, 102, 163, 175, 133, 216, 102, 163, 109, 142, 191, 2 })]
		public virtual void actionPerformed(ActionEvent action) {
			// The children are looked up again on each event instead of being cached, so this
			// works only while the add order and the constants agree.
			object source = action.getSource();
			JButton baseDirButton = (JButton)getComponent(BASE_DIR_BUTTON);
			if (source == baseDirButton)
			{
				selectBaseDir();
			}
			else
			{
				JTextField baseDirField = (JTextField)getComponent(BASE_DIR_TEXT_FIELD);
				if (source == baseDirField)
				{
					changedBaseDirText(baseDirField.getText());
				}
				else
				{
					JButton eInstitutionFileButton = (JButton)getComponent(EINSTITUTION_FILE_BUTTON);
					if (source == eInstitutionFileButton)
					{
						selectEInstitutionFile();
					}
					else
					{
						JTextField eInstitutionFileField = (JTextField)getComponent(EINSTITUTION_FILE_TEXT_FIELD);
						if (source == eInstitutionFileField)
						{
							changedEInstitutionFileText(eInstitutionFileField.getText());
						}
						else
						{
							JTextField projectNameField = (JTextField)getComponent(PROJECT_NAME_TEXT_FIELD);
							if (source == projectNameField)
							{
								changedProjectNameText(projectNameField.getText());
							}
							else
							{
								// The check boxes are found inside the sub-panel, where their
								// indices are rows 0 to 2, not among this panel's own children.
								JPanel processPanel = (JPanel)getComponent(GENERATOR_PROCESS_PANEL);
								JCheckBox projectSkeletonBox = (JCheckBox)processPanel.getComponent(GENERATE_PROJECT_SKELETON_CHECK_BOX);
								if (source == projectSkeletonBox)
								{
									// A check box change is stored at once with no validation.
									properties.put("doProjectSkeleton", projectSkeletonBox.isSelected());
									firePropertiesChange();
								}
								else
								{
									JCheckBox performancePackageBox = (JCheckBox)processPanel.getComponent(GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX);
									if (source == performancePackageBox)
									{
										properties.put("doPerformancePackage", performancePackageBox.isSelected());
										firePropertiesChange();
									}
									else
									{
										JCheckBox agentSkeletonsBox = (JCheckBox)processPanel.getComponent(GENERATE_AGENT_SKELETONS_CHECK_BOX);
										if (source == agentSkeletonsBox)
										{
											properties.put("doAgentSkeletons", agentSkeletonsBox.isSelected());
											firePropertiesChange();
										}
										else
										{
											// An event from any other source is logged and
											// otherwise ignored.
											Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
											// The logger is looked up from the runtime class, so a
											// subclass logs under its own name.
											if (logger.isEnabledFor(Level.WARN))
											{
												logger.warn("The next action event is unexpected.\n" + action);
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
		
		// Does nothing. Only leaving a field commits its text.
		public virtual void focusGained(FocusEvent focus) {	
		}
		
		// Only the three text fields register this panel as focus listener. Losing focus commits
		// their text the same way pressing Enter does in actionPerformed.
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 53, 103, 141, 132, 108, 163, 141, 132, 108, 163, 141, 132, 108, 163, 109, 142, 191, 2 })]
		public virtual void focusLost(FocusEvent focus) {
			object source = focus.getSource();
			JTextField baseDirField = (JTextField)getComponent(BASE_DIR_TEXT_FIELD);
			if (source == baseDirField)
			{
				changedBaseDirText(baseDirField.getText());
				return;
			}
			JTextField eInstitutionFileField = (JTextField)getComponent(EINSTITUTION_FILE_TEXT_FIELD);
			if (source == eInstitutionFileField)
			{
				changedEInstitutionFileText(eInstitutionFileField.getText());
				return;
			}
			JTextField projectNameField = (JTextField)getComponent(PROJECT_NAME_TEXT_FIELD);
			if (source == projectNameField)
			{
				changedProjectNameText(projectNameField.getText());
				return;
			}
			// A focus event from any other source is logged at warn level and otherwise ignored.
			Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
			if (logger.isEnabledFor(Level.WARN))
			{
				logger.warn("The next focus event is unexpected.\n" + focus);
			}
		}
	}
}
