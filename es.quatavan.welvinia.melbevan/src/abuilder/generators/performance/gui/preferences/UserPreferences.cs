using java.io;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	/// <summary>
	/// The preferences of the simple agent builder window: recent files, log level, pane
	/// behaviour and the user's editor, each found by its class name and kept as XML in the
	/// user's home folder.
	/// </summary>
	[System.Serializable]
	public class UserPreferences : es.quatavan.welvinia.renvilor.app.UserPreferences
	{
		public const string USER_PREFERENCES_TAG = "UserPreferences";

		[System.NonSerialized]
		protected internal List preferences;

		protected internal File file;

		public UserPreferences() : this(new File(new File(java.lang.System.getProperty("user.home"), ".simpleAgentBuilder"), "preferences.xml"))
		{
		}

		/// <summary>
		/// The defaults, then what the file holds, if it exists.
		/// </summary>
		public UserPreferences(File file)
		{
			this.file = file;
			preferences = new ArrayList();
			preferences.add(new FileList());
			preferences.add(new LogLevel());
			preferences.add(new PaneBehaviour());
			preferences.add(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.UserEditor());
			if (file != null && file.isFile())
			{
				try
				{
					Element root = new org.jdom.input.SAXBuilder().build(file).getRootElement();
					for (int i = 0; i < preferences.size(); i++)
					{
						UserPreference preference = (UserPreference)preferences.get(i);
						Element element = root.getChild(preference.toElement().getName());
						if (element != null)
						{
							preference.setPreference(element);
						}
					}
				}
				catch (System.Exception e)
				{
					org.apache.log4j.Logger.getLogger(typeof(UserPreferences)).warn("Could not read the preferences of '" + file + "'.", e);
				}
			}
		}

		/// <summary>
		/// The preference whose class has the given simple name ("FileList", "LogLevel",
		/// "PaneBehaviour", "UserEditor"); null if there is none.
		/// </summary>
		public virtual UserPreference getPreferenceByClassName(string name)
		{
			for (int i = 0; i < preferences.size(); i++)
			{
				UserPreference preference = (UserPreference)preferences.get(i);
				if (preference.GetType().Name.Equals(name))
				{
					return preference;
				}
			}
			return null;
		}

		public virtual List getPreferences()
		{
			return preferences;
		}

		public virtual void save()
		{
			Element root = new Element(USER_PREFERENCES_TAG);
			for (int i = 0; i < preferences.size(); i++)
			{
				root.addContent(((UserPreference)preferences.get(i)).toElement());
			}
			file.getParentFile().mkdirs();
			FileWriter writer = new FileWriter(file);
			try
			{
				new org.jdom.output.XMLOutputter(org.jdom.output.Format.getPrettyFormat()).output(new Document(root), writer);
			}
			finally
			{
				writer.close();
			}
		}

		protected UserPreferences(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
