/*
 * Shows generator messages in a scrolling list; it is notified through the GeneratorListener
 * calls. Each message is added to a list model as a string with its prefix. Errors and warnings
 * are filtered by a LogLevel, which comes from user preferences or is a default when the
 * preferences are null. Informational messages are not filtered.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
	using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;
	using es.quatavan.welvinia.renvilor.properties;
	using java.awt;
	using javax.swing;
	
	[System.Serializable]
	public class LogPane : JPanel, GeneratorListener
	{
		private DoubleResourceBundle properties;

		private DefaultListModel messageList;

		private UserPreferences userPreferences;

		private LogLevel logLevel;

		public LogPane(UserPreferences userPreferences)
		{
			this.userPreferences = userPreferences;
			if (this.userPreferences != null)
			{
				// The preference is looked up by the class name "LogLevel" and cast.
				this.logLevel = (LogLevel)this.userPreferences.getPreferenceByClassName("LogLevel");
			}
			else
			{
				this.logLevel = new LogLevel();
			}
			// Creates messageList, which every listener method needs before it is first called.
			this.initGUI();
		}

		public virtual void clear()
		{
			this.messageList.clear();
		}

		public virtual void error(Generator generator, string msg)
		{
			if (this.logLevel.errorsEnabled())
			{
				// For example, the message "disk full" becomes "ERROR: disk full".
				this.messageList.addElement(new StringBuilder().append("ERROR: ").append(msg).toString());
			}
			// The display is refreshed even when the message was filtered out.
			this.updateUI();
		}

		public virtual void inform(Generator generator, string msg)
		{
			// Added regardless of the log level.
			this.messageList.addElement(new StringBuilder().append("INFORM: ").append(msg).toString());
			this.updateUI();
		}

		public virtual void error(Generator generator, string msg, System.Exception throwable)
		{
			if (this.logLevel.errorsEnabled())
			{
				// Only msg is listed; the exception itself is not shown.
				this.messageList.addElement(new StringBuilder().append("ERROR: ").append(msg).toString());
			}
			this.updateUI();
		}

		public virtual void initGUI()
		{
			this.messageList = new DefaultListModel();
			JList list = new JList(this.messageList);
			JScrollPane jScrollPane = new JScrollPane(list);
			this.setLayout(new BorderLayout());
			this.add(jScrollPane);
		}

		public virtual void warning(Generator generator, string msg)
		{
			if (this.logLevel.warningsEnabled())
			{
				this.messageList.addElement(new StringBuilder().append("WARNING: ").append(msg).toString());
			}
			this.updateUI();
		}

		public virtual void warning(Generator generator, string msg, System.Exception throwable)
		{
			if (this.logLevel.warningsEnabled())
			{
				this.messageList.addElement(new StringBuilder().append("WARNING: ").append(msg).toString());
			}
			this.updateUI();
		}
	}
}
