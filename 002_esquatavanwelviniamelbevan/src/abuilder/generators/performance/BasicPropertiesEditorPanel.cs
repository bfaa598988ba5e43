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
		protected internal const int BASE_DIR_TEXT_FIELD = 1;
		protected internal const int BASE_DIR_BUTTON = 2;
		protected internal const int EINSTITUTION_FILE_LABEL = 3;
		protected internal const int EINSTITUTION_FILE_TEXT_FIELD = 4;
		protected internal const int EINSTITUTION_FILE_BUTTON = 5;
		protected internal const int PROJECT_NAME_LABEL = 6;
		protected internal const int PROJECT_NAME_TEXT_FIELD = 7;
		protected internal const int GENERATOR_PROCESS_PANEL = 8;
		// These three indices are inside the generator process sub-panel at index 8, not in this
		// panel. They are also the grid rows the check boxes were added on.
		protected internal const int GENERATE_PROJECT_SKELETON_CHECK_BOX = 0;
		protected internal const int GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX = 1;
		protected internal const int GENERATE_AGENT_SKELETONS_CHECK_BOX = 2;
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 34, 141, 103, 103, 103, 103, 135 })]
		private void setBaseDirText(string a) {
			JTextField b = (JTextField)getComponent(1);
			b.removeActionListener(this);
			b.removeFocusListener(this);
			b.setText(a);
			b.addActionListener(this);
			b.addFocusListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 51, 141, 103, 103, 103, 103, 135 })]
		private void setEInstitutionFileText(string a) {
			JTextField b = (JTextField)getComponent(4);
			b.removeActionListener(this);
			b.removeFocusListener(this);
			b.setText(a);
			b.addActionListener(this);
			b.addFocusListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 68, 141, 103, 103, 103, 103, 135 })]
		private void setProjectNameText(string a) {
			JTextField b = (JTextField)getComponent(7);
			b.removeActionListener(this);
			b.removeFocusListener(this);
			b.setText(a);
			b.addActionListener(this);
			b.addFocusListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 28, 99, 109, 173, 103, 103, 135 })]
		private void setSelectedProjectSkeleton(bool a) {
			int b = (a ? 1 : 0);
			JPanel c = (JPanel)getComponent(8);
			JCheckBox d = (JCheckBox)c.getComponent(0);
			d.removeActionListener(this);
			d.setSelected(((b) != 0));
			d.addActionListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 23, 67, 109, 173, 103, 103, 135 })]
		private void setSelectedPerformancePackage(bool a) {
			int b = (a ? 1 : 0);
			JPanel c = (JPanel)getComponent(8);
			JCheckBox d = (JCheckBox)c.getComponent(1);
			d.removeActionListener(this);
			d.setSelected(((b) != 0));
			d.addActionListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 19, 163, 109, 173, 103, 103, 135 })]
		private void setSelectedAgentSkeletons(bool a) {
			int b = (a ? 1 : 0);
			JPanel c = (JPanel)getComponent(8);
			JCheckBox d = (JCheckBox)c.getComponent(2);
			d.removeActionListener(this);
			d.setSelected(((b) != 0));
			d.addActionListener(this);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 91, 210, 98, 131, 201, 181, 114, 131, 135, 104, 140, 210, 140, 134, 198 })]
		private void selectBaseDir() {
			File a = properties.getFile("BaseDir", null);
			File b;
			if (a != null)
			{
				b = a.getParentFile();
			}
			else
			{
				b = new File(java.lang.System.getProperty("user.dir"));
			}
			RENVILORFileChooser c = new RENVILORFileChooser(b, getLocale());
			if (a != null)
			{
				c.setSelectedFile(a);
			}
			File d = c.showDirectoryDialog(this);
			if (d != null && !d.equals(a))
			{
				properties.put("BaseDir", d);
				setBaseDirText(d.getAbsolutePath());
				checkExistPreviousProperties();
				firePropertiesChange();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 205, 144, 113, 235, 70, 103, 150, 141, 103, 103, 246, 69, 103, 254, 70, 103, 124, 161, 163, 177, 145, 210, 102, 198 })]
		private void changedBaseDirText(string a) {
			if (a == null || String.instancehelper_length(String.instancehelper_trim(a)) == 0)
			{
				properties.remove("BaseDir");
				firePropertiesChange();
			}
			else
			{
				File b;
				try
				{
					b = new File(a);
					// Only an existing path that is not a directory is rejected. A path that does
					// not exist yet is accepted and stored.
					if (b.exists() && !b.isDirectory())
					{
						// The listeners stay detached while the error dialog is open. The modal
						// dialog takes focus away from the field, and focusLost would otherwise
						// run this check again. The field is first reverted to the stored folder.
						JTextField c = (JTextField)getComponent(1);
						c.removeActionListener(this);
						c.removeFocusListener(this);
						c.setText(properties.getString("BaseDir"));
						DoubleResourceBundle d = getLocalization();
						// Message type 0 is JOptionPane.ERROR_MESSAGE.
						JOptionPane.showMessageDialog(this, d.getValue("BASE_DIR_NOT_DIRECTORY_ERROR_MESSAGE", a), d.getValue("BASE_DIR_NOT_DIRECTORY_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
						c.addActionListener(this);
						c.addFocusListener(this);
						return;
					}
				}
				catch (System.Exception)
				{
				}
				b = properties.getFile("BaseDir");
				// Storing and the previous-settings prompt happen only when the folder actually
				// changes. Repeated focus loss on the same text does nothing.
				if (b == null || !b.equals(new File(a)))
				{
					properties.put("BaseDir", a);
					checkExistPreviousProperties();
					firePropertiesChange();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 6, 210, 98, 131, 201, 181, 114, 131, 135, 104, 166, 177, 210, 141, 104, 255, 0, 70, 242, 69, 136, 133, 108, 102, 226, 69 })]
		private void selectEInstitutionFile() {
			File a = properties.getFile("EInstitutionFile", null);
			File b;
			if (a != null)
			{
				b = a.getParentFile();
			}
			else
			{
				b = new File(java.lang.System.getProperty("user.dir"));
			}
			RENVILORFileChooser c = new RENVILORFileChooser(b, getLocale());
			if (a != null)
			{
				c.setSelectedFile(a);
			}
			File d = c.showLoadDialog(this);
			while (d != null)
			{
				// The loaded organisation is removed first, so getEInstitution reads the newly
				// chosen file instead of returning the old one.
				properties.remove("EInstitution");
				properties.put("EInstitutionFile", d);
				if (properties.getEInstitution() == null)
				{
					DoubleResourceBundle e = getLocalization();
					JOptionPane.showMessageDialog(this, e.getValue("LOAD_EINSTITUTION_ERROR_MESSAGE"), e.getValue("LOAD_EINSTITUTION_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					// On a failed load the previous file, possibly null, is put back before the
					// dialog reopens.
					properties.put("EInstitutionFile", a);
					d = c.showLoadDialog(this);
					continue;
				}
				setEInstitutionFileText(d.getAbsolutePath());
				firePropertiesChange();
				break;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 71, 131, 136, 139, 177, 177, 193, 177, 212, 177, 210, 141, 103, 253, 70, 210, 131, 205, 172, 130, 198 })]
		private void changedEInstitutionFileText(string a) {
			if (a != null)
			{
				a = String.instancehelper_trim(a);
			}
			if (a == null || String.instancehelper_length(a) == 0)
			{
				properties.remove("EInstitution");
				properties.remove("EInstitutionFile");
				return;
			}
			File b = properties.getFile("EInstitutionFile");
			if (b == null || !b.equals(new File(a)))
			{
				// Same load check as the file chooser. On failure the previous file and its path,
				// or an empty field, are restored. A change is fired only after a successful load.
				properties.remove("EInstitution");
				properties.put("EInstitutionFile", a);
				if (properties.getEInstitution() == null)
				{
					DoubleResourceBundle c = getLocalization();
					JOptionPane.showMessageDialog(this, c.getValue("LOAD_EINSTITUTION_ERROR_MESSAGE"), c.getValue("LOAD_EINSTITUTION_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					properties.put("EInstitutionFile", b);
					if (b == null)
					{
						setEInstitutionFileText("");
					}
					else
					{
						setEInstitutionFileText(b.getAbsolutePath());
					}
				}
				else
				{
					firePropertiesChange();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 163, 139, 104, 136, 131, 210, 134 })]
		private void changedProjectNameText(string a) {
			// Blank names are stored as null, so the name counts as unset. The folder-based
			// default in checkExistPreviousProperties relies on that.
			a = String.instancehelper_trim(a);
			if (String.instancehelper_length(a) == 0)
			{
				a = null;
			}
			properties.put("ProjectName", a);
			firePropertiesChange();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 132, 98, 177, 236, 70, 152, 131, 134, 103, 255, 1, 71, 196, 108, 250, 78, 226, 52, 130, 255, 5, 77, 130, 211, 132, 104, 211, 200 })]
		private void checkExistPreviousProperties() {
			int a = 0;
			File b = properties.getFile("BaseDir");
			File c = new File(b, ".PerformanceProjectGeneratorProperties.xml");
			try
			{
				// An exception from canRead counts as no saved settings.
				a = (c.canRead() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}
			if (a != 0)
			{
				DoubleResourceBundle d = getLocalization();
				// Option type 0 is YES_NO_OPTION and message type 3 is QUESTION_MESSAGE. The
				// answer 0 is YES.
				int e = JOptionPane.showConfirmDialog(this, d.getValue("LOAD_PREVIOUS_PROPERTIES_MESSAGE"), d.getValue("LOAD_PREVIOUS_PROPERTIES_TITLE"), JOptionPane.YES_NO_OPTION, JOptionPane.QUESTION_MESSAGE);
				if (e == JOptionPane.YES_OPTION)
				{
					try
					{
						properties.loadFromXML(c);
						// Loaded settings replace the stored values, so every component is
						// refreshed from them.
						synchonizeEditorComponents();
					}
					catch (System.Exception exp)
					{
						JOptionPane.showMessageDialog(this, d.getValue("LOAD_PREVIOUS_PROPERTIES_ERROR_MESSAGE", Throwable.instancehelper_getMessage(exp)), d.getValue("LOAD_PREVIOUS_PROPERTIES_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
			}
			else
			{
				string f = properties.getString("ProjectName", null);
				if (f == null)
				{
					// For example, the folder /work/demo gives the project name "demo". An
					// existing name is never overwritten.
					f = b.getName();
					properties.put("ProjectName", f);
					setProjectNameText(f);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 141, 177, 131, 205, 172, 177, 131, 205, 172, 246, 70, 246, 70, 246, 70, 246, 70 })]
		public override void synchonizeEditorComponents() {
			File a = properties.getFile("BaseDir");
			if (a == null)
			{
				setBaseDirText("");
			}
			else
			{
				setBaseDirText(a.getAbsolutePath());
			}
			File b = properties.getFile("EInstitutionFile");
			if (b == null)
			{
				setEInstitutionFileText("");
			}
			else
			{
				setEInstitutionFileText(b.getAbsolutePath());
			}
			setProjectNameText(properties.getString("ProjectName"));
			setSelectedProjectSkeleton(properties.getBoolean("doProjectSkeleton"));
			setSelectedPerformancePackage(properties.getBoolean("doPerformancePackage"));
			setSelectedAgentSkeletons(properties.getBoolean("doAgentSkeletons"));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 74, 135 })]
		public BasicPropertiesEditorPanel(PerformanceProjectGeneratorProperties properties)
			: base(properties) {
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 90, 102, 111, 136, 102, 103, 103, 103, 108, 108, 103, 137, 102, 103, 103, 110, 108, 103, 103, 137, 102, 103, 110, 108, 103, 103, 137, 103, 103, 110, 103, 108, 108, 103, 138, 103, 104, 104, 110, 108, 103, 103, 138, 103, 104, 110, 108, 103, 103, 138, 103, 103, 110, 103, 108, 108, 103, 138, 103, 104, 104, 110, 108, 103, 103, 138, 113, 241, 69, 103, 110, 103, 108, 108, 103, 103, 103, 103, 138, 102, 111, 104, 103, 108, 108, 103, 103, 144, 103, 104, 240, 60, 240, 72 })]
		protected internal override void buildEditorComponents() {
			GridBagConstraints a = new GridBagConstraints();
			a.insets = new Insets(5, 5, 5, 5);
			// Anchor 17 is WEST. Fill 0 is NONE, 2 is HORIZONTAL and 1 is BOTH.
			a.anchor = 17;
			JLabel b = new JLabel();
			a.fill = 0;
			a.gridy = 0;
			a.gridx = 0;
			a.weightx = 0;
			a.weighty = 0;
			a.gridwidth = 1;
			add(b, a, 0);
			JTextField c = new JTextField();
			c.addActionListener(this);
			c.addFocusListener(this);
			a.gridx = a.gridx + 1;
			a.weightx = 1;
			a.fill = 2;
			// Gridwidth -1 is RELATIVE, so the field takes all but the last cell of the row and
			// the button (gridwidth 0, REMAINDER) ends the row.
			a.gridwidth = -1;
			add(c, a, 1);
			JButton d = new JButton();
			d.addActionListener(this);
			a.gridx = a.gridx + 1;
			a.weightx = 0;
			a.fill = 0;
			a.gridwidth = 0;
			add(d, a, 2);
			JLabel e = new JLabel();
			a.fill = 0;
			a.gridy = a.gridy + 1;
			a.gridx = 0;
			a.weightx = 0;
			a.weighty = 0;
			a.gridwidth = 1;
			add(e, a, 3);
			JTextField f = new JTextField();
			f.addActionListener(this);
			f.addFocusListener(this);
			a.gridx = a.gridx + 1;
			a.weightx = 1;
			a.fill = 2;
			a.gridwidth = -1;
			add(f, a, 4);
			JButton g = new JButton();
			g.addActionListener(this);
			a.gridx = a.gridx + 1;
			a.weightx = 0;
			a.fill = 0;
			a.gridwidth = 0;
			add(g, a, 5);
			JLabel h = new JLabel();
			a.fill = 0;
			a.gridy = a.gridy + 1;
			a.gridx = 0;
			a.weightx = 0;
			a.weighty = 0;
			a.gridwidth = 1;
			add(h, a, 6);
			JTextField i = new JTextField();
			i.addActionListener(this);
			i.addFocusListener(this);
			a.gridx = a.gridx + 1;
			a.weightx = 1;
			a.fill = 2;
			// The project name row has no button, so its field ends the row itself.
			a.gridwidth = 0;
			add(i, a, 7);
			JPanel j = new JPanel(new GridBagLayout());
			j.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
			a.fill = 0;
			a.gridy = a.gridy + 1;
			a.gridx = 0;
			a.weightx = 1;
			a.weighty = 1;
			a.gridwidth = 1;
			// The process panel spans the rest of the width and height and takes all spare
			// vertical space.
			a.fill = 1;
			a.gridwidth = 0;
			a.gridheight = 0;
			add(j, a, 8);
			a = new GridBagConstraints();
			a.insets = new Insets(5, 5, 5, 5);
			a.anchor = 17;
			a.gridx = 0;
			a.weightx = 0;
			a.weightx = 1;
			a.gridwidth = 1;
			a.fill = 2;
			a.gridy = 0;
			// Three check boxes, one per row. The add index equals gridy, which yields indices 0
			// to 2 inside the sub-panel.
			while (a.gridy < 3)
			{
				JCheckBox k = new JCheckBox();
				k.addActionListener(this);
				j.add(k, a, a.gridy);
				a.gridy += 1;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 160, 207, 109, 113, 145, 109, 187, 209, 141, 177, 209, 141, 187, 209, 142, 178, 210, 110, 220, 175, 178, 210, 175, 178, 210, 175, 178, 210 })]
		protected internal override void localizeEditorComponents(DoubleResourceBundle l10n) {
			// Sets only texts, tooltips, icons and the border title. The text fields get their
			// values in synchonizeEditorComponents.
			JLabel a = (JLabel)getComponent(0);
			a.setText(l10n.getValue("BASE_DIR_LABEL_TEXT"));
			a.setToolTipText(l10n.getValue("BASE_DIR_LABEL_TOOL_TIP_TEXT"));
			JButton b = (JButton)getComponent(2);
			b.setIcon(new ImageIcon(l10n.getResource("BASE_DIR_BUTTON_ICON")));
			b.setToolTipText(l10n.getValue("BASE_DIR_BUTTON_TOOL_TIP_TEXT"));
			JLabel c = (JLabel)getComponent(3);
			c.setText(l10n.getValue("EINSTITUTION_FILE_LABEL_TEXT"));
			c.setToolTipText(l10n.getValue("EINSTITUTION_FILE_LABEL_TOOL_TIP_TEXT"));
			JButton d = (JButton)getComponent(5);
			d.setIcon(new ImageIcon(l10n.getResource("EINSTITUTION_FILE_BUTTON_ICON")));
			d.setToolTipText(l10n.getValue("EINSTITUTION_FILE_BUTTON_TOOL_TIP_TEXT"));
			JLabel e = (JLabel)getComponent(6);
			e.setText(l10n.getValue("PROJECT_NAME_LABEL_TEXT"));
			e.setToolTipText(l10n.getValue("PROJECT_NAME_LABEL_TOOL_TIP_TEXT"));
			JPanel f = (JPanel)getComponent(8);
			((TitledBorder)f.getBorder()).setTitle(l10n.getValue("GENERATOR_PROCESS_PANEL_TITLED_BORDER"));
			JCheckBox g = (JCheckBox)f.getComponent(0);
			g.setText(l10n.getValue("GENERATE_PROJECT_SKELETON_CHECK_BOX_TEXT"));
			g.setToolTipText(l10n.getValue("GENERATE_PROJECT_SKELETON_CHECK_BOX_TOOL_TIP_TEXT"));
			JCheckBox h = (JCheckBox)f.getComponent(1);
			h.setText(l10n.getValue("GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX_TEXT"));
			h.setToolTipText(l10n.getValue("GENERATE_PERFORMANCE_PACKAGE_CHECK_BOX_TOOL_TIP_TEXT"));
			JCheckBox i = (JCheckBox)f.getComponent(2);
			i.setText(l10n.getValue("GENERATE_AGENT_SKELETONS_CHECK_BOX_TEXT"));
			i.setToolTipText(l10n.getValue("GENERATE_AGENT_SKELETONS_CHECK_BOX_TOOL_TIP_TEXT"));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 161, 198, 103, 109, 132, 102, 131, 141, 132, 108, 163, 141, 132, 102, 131, 142, 133, 109, 163, 142, 133, 109, 163, 142, 175, 133, 216, 102, 163, 175, 133, 216, 102, 163, 175, 133, 216, 102, 163, 109, 142, 191, 2 })]
		public virtual void actionPerformed(ActionEvent action) {
			object a = action.getSource();
			JButton b = (JButton)getComponent(2);
			if (a == b)
			{
				selectBaseDir();
			}
			else
			{
				JTextField c = (JTextField)getComponent(1);
				if (a == c)
				{
					changedBaseDirText(c.getText());
				}
				else
				{
					JButton d = (JButton)getComponent(5);
					if (a == d)
					{
						selectEInstitutionFile();
					}
					else
					{
						JTextField e = (JTextField)getComponent(4);
						if (a == e)
						{
							changedEInstitutionFileText(e.getText());
						}
						else
						{
							JTextField f = (JTextField)getComponent(7);
							if (a == f)
							{
								changedProjectNameText(f.getText());
							}
							else
							{
								JPanel g = (JPanel)getComponent(8);
								JCheckBox h = (JCheckBox)g.getComponent(0);
								if (a == h)
								{
									// A check box change is stored at once with no validation.
									properties.put("doProjectSkeleton", h.isSelected());
									firePropertiesChange();
								}
								else
								{
									JCheckBox i = (JCheckBox)g.getComponent(1);
									if (a == i)
									{
										properties.put("doPerformancePackage", i.isSelected());
										firePropertiesChange();
									}
									else
									{
										JCheckBox j = (JCheckBox)g.getComponent(2);
										if (a == j)
										{
											properties.put("doAgentSkeletons", j.isSelected());
											firePropertiesChange();
										}
										else
										{
											// An event from any other source is logged and
											// otherwise ignored.
											Logger k = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
											if (k.isEnabledFor(Level.WARN))
											{
												k.warn("The next action event is unexpected.\n" + action);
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
		
		public virtual void focusGained(FocusEvent focus) {	
		}
		
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 162, 53, 103, 141, 132, 108, 163, 141, 132, 108, 163, 141, 132, 108, 163, 109, 142, 191, 2 })]
		public virtual void focusLost(FocusEvent focus) {
			object a = focus.getSource();
			JTextField b = (JTextField)getComponent(1);
			if (a == b)
			{
				changedBaseDirText(b.getText());
				return;
			}
			JTextField c = (JTextField)getComponent(4);
			if (a == c)
			{
				changedEInstitutionFileText(c.getText());
				return;
			}
			JTextField d = (JTextField)getComponent(7);
			if (a == d)
			{
				changedProjectNameText(d.getText());
				return;
			}
			Logger e = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
			if (e.isEnabledFor(Level.WARN))
			{
				e.warn("The next focus event is unexpected.\n" + focus);
			}
		}
	}
}
