using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	/// <summary>
	/// The user's text editor: a command that is run with the file to edit as its argument.
	/// With no command set, nothing is opened.
	/// </summary>
	public class UserEditor : java.lang.Object, preferences.UserPreference
	{
		public const string USER_EDITOR_TAG = "UserEditor";

		protected internal string command;

		public UserEditor()
		{
		}

		/// <summary>
		/// Opens the file in the editor; false when there is no editor or it cannot be started.
		/// </summary>
		public virtual bool editFile(string path)
		{
			if (command == null || command.Trim().Length == 0 || path == null)
			{
				return false;
			}
			try
			{
				new java.lang.ProcessBuilder(command.Trim(), path).start();
				return true;
			}
			catch (System.Exception e)
			{
				org.apache.log4j.Logger.getLogger(typeof(UserEditor)).warn("Could not edit '" + path + "' with '" + command + "'.", e);
				return false;
			}
		}

		public virtual bool editFile(java.io.File file)
		{
			return file != null && editFile(file.getPath());
		}

		public virtual Element toElement()
		{
			Element element = new Element(USER_EDITOR_TAG);
			if (command != null)
			{
				element.setText(command);
			}
			return element;
		}

		public virtual void setPreference(Element element)
		{
			string text = element == null ? null : element.getTextTrim();
			command = text == null || text.Length == 0 ? null : text;
		}

		public override string toString()
		{
			return command == null ? "" : command;
		}
	}
}
