using System;
using java.io;
using javax.swing;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.islander;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Opens the specification of a given <CODE>EInstitutionProperties</CODE>
/// in <CODE>Islander</CODE>.
/// 
/// If there is no specification, or it is not valid, a message dialog is
/// shown.
/// </p>
/// 
/// @since 0.0.0.2
/// @version 0.0.0.2
/// </summary>
// @:e-institutions-extension
[Serializable]
public class EditEInstitutionSpecificationAction: AbstractEInstitutionPropertiesAction
{
    /// <summary>
    /// Static, so a single Islander instance is shared by every instance of this action and
    /// survives between invocations.
    /// </summary>
    private static Islander islander = null;
    
    public EditEInstitutionSpecificationAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
    }

    // @:e-institutions-extension 
    protected internal override void doEInstitutionAction()
    {
        File eInstitutionSpecificationFile = this.eInstitution.getSpecificationFile();
        if (eInstitutionSpecificationFile == null)
        {
            // Show a message dialog saying that current project does not have
            // any electronic institution specification defined
            DoubleResourceBundle localizationResources = this.getLocalizedResources();
            
            JOptionPane.showMessageDialog(null, localizationResources.getValue("EINSTITUTION_WITHOUT_SPECIFICATION_DIALOG_MESSAGE"), localizationResources.getValue("EINSTITUTION_WITHOUT_SPECIFICATION_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE);
        }
        else
        {
            // Instantiate lazily Islander because it needs MANY libraries,
            // and that times are important when it is instantiated
            if (islander == null)
            {
                islander = new Islander(false);
            }
            
            // The same Islander window is reused. When the file fails to open, it is hidden before
            // the error message is shown.
            bool opened = islander.openIslanderProject(eInstitutionSpecificationFile.ToString());
            if (opened)
            {
                islander.setVisible(true);
            }
            else
            {
                islander.setVisible(false);
                
                // EInstitution specification is not valid
                
                DoubleResourceBundle localizationResources = this.getLocalizedResources();
                
                // The file is passed as a message argument so the dialog can name it.
                JOptionPane.showMessageDialog(null, localizationResources.getValue("BAD_EINSTITUTION_SPECIFICATION_DIALOG_MESSAGE", new object[]{eInstitutionSpecificationFile}), localizationResources.getValue("BAD_EINSTITUTION_SPECIFICATION_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE);
            }
        }
    }
}
}
