/*
 * A preference pane with one button that clears the FileList passed to its constructor, which also
 * notifies that list's listeners.
 */
using System;
using ActionEvent = java.awt.@event.ActionEvent;
using ActionListener = java.awt.@event.ActionListener;
using EventObject = java.util.EventObject;
using JButton = javax.swing.JButton;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	[Serializable]
	public class FileListPane : PreferencePane, ActionListener
	{
		protected internal FileList fileList;
		protected internal virtual void  initGUI()
		{
			JButton tmpButton = new JButton(properties.getValue("CLEAR_BUTTON_LABEL"));
			tmpButton.addActionListener(this);
			this.add(tmpButton);
		}
		
		public FileListPane(FileList fileList)
		{
			this.fileList = null;
			this.fileList = fileList;
			initGUI();
		}
		
		/// <summary>
		/// Clears the list on any action event without checking its source.
		/// </summary>
		public virtual void  actionPerformed(ActionEvent e)
		{
			fileList.clear();
		}
	}
}
