/*
 * Builds a tabbed panel over the preference list. Only FileList and LogLevel entries get an
 * editing pane, titled by the preference's simple class name. apply passes on to each pane in tab
 * order.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	/// <summary>
	/// The preferences dialog's panel: one tab per preference that has an editing pane (recent
	/// files, log level).
	/// </summary>
	[System.Serializable]
	public class UserPreferencesPane : javax.swing.JPanel
	{
		protected internal UserPreferences userPreferences;

		protected internal javax.swing.JTabbedPane tabs;

		public UserPreferencesPane(UserPreferences userPreferences) : base(new java.awt.BorderLayout())
		{
			this.userPreferences = userPreferences;
			tabs = new javax.swing.JTabbedPane();
			java.util.List preferences = userPreferences.getPreferences();
			for (int i = 0; i < preferences.size(); i++)
			{
				object preference = preferences.get(i);
				PreferencePane pane = null;
				if (preference is FileList)
				{
					pane = new FileListPane((FileList)preference);
				}
				else if (preference is LogLevel)
				{
					pane = new LogLevelPane((LogLevel)preference);
				}
				// Preferences of any other kind, such as PaneBehaviour or UserEditor, get no tab.
				if (pane != null)
				{
					tabs.addTab(preference.GetType().Name, pane);
				}
			}
			add(tabs, java.awt.BorderLayout.CENTER);
		}

		/// <summary>
		/// Applies every pane.
		/// </summary>
		public virtual void apply()
		{
			// Every tab holds a PreferencePane, since the constructor adds no other component to
			// tabs.
			for (int i = 0; i < tabs.getTabCount(); i++)
			{
				((PreferencePane)tabs.getComponentAt(i)).apply();
			}
		}

		protected UserPreferencesPane(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
