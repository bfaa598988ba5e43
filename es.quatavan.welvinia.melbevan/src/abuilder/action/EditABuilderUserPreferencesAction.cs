using System;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using javax.swing;
using es.quatavan.welvinia.melbevan.abuilder.editor;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Edit the user preferences, showing an <CODE>ABuilderUserPreferencesEditor</CODE>
/// in a input dialog. If the accept button is pressed, the user preferences are
/// stored.
/// </p>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
[Serializable]
public class EditABuilderUserPreferencesAction: AbstractABuilderAction
{
    public EditABuilderUserPreferencesAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
    }

    public override void actionPerformed(ActionEvent @event)
    {
        DoubleResourceBundle localization = this.getLocalizedResources();
        
        // Create the ABuilderUserPreferencesEditor for editing the
        // user preferences
        ABuilderUserPreferencesEditor editor = new ABuilderUserPreferencesEditor(agentBuilder);

        int dialogResult = JOptionPane.showConfirmDialog((Component) @event.getSource(), editor, localization.getValue("EDIT_USER_PREFERENCES_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
        
        // Cancel stores nothing, though the editor may already have changed the in-memory
        // preferences.
        if (dialogResult == JOptionPane.OK_OPTION)
        {
            // Stop the cell edition if the editor is still editing a cell
            editor.stopEditing();
            
            // Store the user preferences
            ABuilderUserPreferences userPreferences = agentBuilder.getUserPreferences();
            userPreferences.store();
        }
    }
}
}
