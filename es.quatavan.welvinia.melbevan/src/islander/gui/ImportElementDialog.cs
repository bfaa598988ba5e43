/*
 * Dialog that puts an ImportElementPane above a separator and a row of Import and Cancel buttons.
 * The dialog is the listener for both buttons and disposes itself when either is pressed.
 * showImportDialog builds the dialog, sizes it, places it from the frame's size and shows it.
 */
using System;
using System.Collections.Generic;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using es.quatavan.welvinia.melbevan.common.model;

using java.lang;
using java.util;
using java.awt;
using java.io;
using java.awt.@event;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable]
	public partial class ImportElementDialog : JDialog, ActionListener
	{
		/// <summary>
		/// initGUI adds this pane to the content pane, so it must be non-null by then, because
		/// adding a null component throws.
		/// </summary>
		public ImportElementPane importElementPane;

		private void initGUI()
		{
			getContentPane().setLayout(new BorderLayout());
			getContentPane().add(this.importElementPane, "Center");
			getContentPane().add(buildBottomPane(), "South");
		}

		private Component buildBottomPane()
		{
			JPanel buttonRow = new JPanel();
			// Lays the buttons out left to right; the glue pushes them to the right edge.
			buttonRow.setLayout(new BoxLayout(buttonRow, BoxLayout.X_AXIS));
			// The top gap of 5 pixels keeps the buttons clear of the separator above them.
			buttonRow.setBorder(BorderFactory.createEmptyBorder(5, 0, 0, 0));
			buttonRow.add(Box.createHorizontalGlue());
			JButton jButton = new JButton("Import");
			jButton.setActionCommand("import");
			jButton.addActionListener(this);
			buttonRow.add(jButton);
			jButton = new JButton("Cancel");
			jButton.setActionCommand("cancel");
			jButton.addActionListener(this);
			buttonRow.add(jButton);
			JPanel bottomPane = new JPanel();
			// Stacks the separator above the button row.
			bottomPane.setLayout(new BoxLayout(bottomPane, BoxLayout.Y_AXIS));
			// A 5-pixel margin on the left, right and bottom, with none on top, so the separator
			// sits right under the import pane.
			bottomPane.setBorder(BorderFactory.createEmptyBorder(0, 5, 5, 5));
			bottomPane.add(new JSeparator());
			bottomPane.add(buttonRow);
			return bottomPane;
		}

		public virtual void actionPerformed(ActionEvent e)
		{
			string command = e.getActionCommand();
			if (java.lang.String.instancehelper_equals(command, "import"))
			{
			}
			else if (java.lang.String.instancehelper_equals(command, "cancel"))
			{
			}
			// Runs after either branch, so every command, known or not, closes the dialog.
			this.dispose();
		}

		public static List showImportDialog(Frame frame, string title, bool modal, IslanderProject islanderProject)
		{
			ImportElementDialog dialog = new ImportElementDialog(frame, title, modal, islanderProject);
			// pack lays out the components, and then the fixed 400 by 300 size replaces the packed
			// size.
			dialog.pack();
			dialog.setSize(400, 300);
			// Uses only the frame's size: an 800 by 600 frame gives (800-400)/2 = 200 and
			// (600-300)/2 = 150, and a frame smaller than the dialog gives negative values.
			dialog.setLocation((frame.getWidth() - dialog.getWidth()) / 2, (frame.getHeight() - dialog.getHeight()) / 2);
			// For a modal dialog this call blocks until the dialog is disposed.
			dialog.setVisible(true);
			return new ArrayList();
		}
	}
}
