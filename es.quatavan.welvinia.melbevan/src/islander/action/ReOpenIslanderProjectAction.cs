/*
 * Reopens a recently used project: an open project is first closed through the close action
 * registered with the islander, then the user picks one of the entries remembered in the user
 * preferences, and the registered open action loads the chosen file.
 */
using java.awt;
using java.awt.@event;
using java.io;
using javax.swing;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.action
{
	using Islander = es.quatavan.welvinia.melbevan.islander.Islander;
	using IslanderUserPreferences = es.quatavan.welvinia.melbevan.islander.IslanderUserPreferences;

	[System.Serializable]
	public class ReOpenIslanderProjectAction : AbstractIslanderAction
	{
	public ReOpenIslanderProjectAction(Islander islander) : base(islander)
	{
	}

	public override void actionPerformed(ActionEvent @event)
	{
		//Checks if a project is opened and close it.
		if (this.islander.getIslanderProject() != null)
		{
			// The project is read again after this call, so the selection dialog below only
			// appears if closing really left no project open.
			FileCloseAction action = (FileCloseAction) this.islander.getIslanderAction(typeof(FileCloseAction));
			action.actionPerformed(@event);
		}

		//Opens a dialog to select a project to be opened.
		if (this.islander.getIslanderProject() == null)
		{
			DoubleResourceBundle bundle = getLocalization();
			IslanderUserPreferences preferences = this.islander.getUserPreferneces();
			java.util.List projectsList = preferences.getOpenedProjectFiles();
			if (projectsList.isEmpty())
			{
				//Shows a dialog to inform that it is no any project to be open.
				JOptionPane.showMessageDialog((Component)@event.getSource(), bundle.getValue("REOPEN_ERROR_MESSAGE"), bundle.getValue("REOPEN_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
			else
			{
				// Offers every remembered entry in a list with the first one preselected;
				// cancelling the dialog returns null.
				object selected = JOptionPane.showInputDialog((Component)@event.getSource(), bundle.getValue("REOPEN_PROJECT_MESSAGE"), bundle.getValue("REOPEN_PROJECT_TITLE"), JOptionPane.PLAIN_MESSAGE, null, projectsList.toArray(), projectsList.get(0));
				// Rejects null and any entry that is not a File, so nothing is opened in those
				// cases.
				if (selected is File)
				{
					File projectFile = (File) selected;
					FileOpenAction action = (FileOpenAction) this.islander.getIslanderAction(typeof(FileOpenAction));
					action.openIslanderProject(projectFile);
				}
			}
		}
	}
	}
}
