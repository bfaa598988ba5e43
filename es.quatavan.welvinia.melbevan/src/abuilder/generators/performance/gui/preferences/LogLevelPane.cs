/*
 * Two checkboxes mirror a LogLevel. They start from its current error and warning flags, and each
 * tick or untick is written straight back through the matching enable or disable method.
 */
using System;
using ItemEvent = java.awt.@event.ItemEvent;
using ItemListener = java.awt.@event.ItemListener;
using ItemSelectable = java.awt.ItemSelectable;
using EventListener = java.util.EventListener;
using GridLayout = java.awt.GridLayout;
using JCheckBox = javax.swing.JCheckBox;
using JPanel = javax.swing.JPanel;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	[Serializable]
	public class LogLevelPane : PreferencePane, ItemListener
	{
		protected internal LogLevel logLevel;
		internal JCheckBox enableErrors;
		internal JCheckBox enableWarnings;
		protected internal virtual void  initGUI()
		{
			enableErrors = new JCheckBox(properties.getValue("ENABLE_ERRORS_LABEL"));
			enableErrors.setSelected(logLevel.errorsEnabled());
			enableWarnings = new JCheckBox(properties.getValue("ENABLE_WARNINGS_LABEL"));
			enableWarnings.setSelected(logLevel.warningsEnabled());
			
			// GridLayout(0, 1) stacks the boxes in one column, with errors above warnings.
			JPanel auxPane = new JPanel(new GridLayout(0, 1));
			auxPane.add(enableErrors);
			auxPane.add(enableWarnings);
			enableErrors.addItemListener(this);
			enableWarnings.addItemListener(this);
			this.add(auxPane);
		}
		
		public LogLevelPane(LogLevel logLevel)
		{
			this.logLevel = null;
			// logLevel must be assigned before initGUI, which reads it.
			this.logLevel = logLevel;
			initGUI();
		}
		
		/// <summary>
		/// The source is matched by reference. Events from other sources, and state changes other
		/// than SELECTED or DESELECTED, leave the flags as they are.
		/// </summary>
		public virtual void  itemStateChanged(ItemEvent e)
		{
			ItemSelectable source = e.getItemSelectable();
			if (source == enableWarnings)
			{
				int status = e.getStateChange();
				if (status == ItemEvent.SELECTED)
				{
					logLevel.enableWarnings();
				}
				else if (status == ItemEvent.DESELECTED)
				{
					logLevel.disableWarnings();
				}
			}
			else if (source == enableErrors)
			{
				int status = e.getStateChange();
				if (status == ItemEvent.SELECTED)
				{
					logLevel.enableErrors();
				}
				else if (status == ItemEvent.DESELECTED)
				{
					logLevel.disableErrors();
				}
			}
		}
	}
}
