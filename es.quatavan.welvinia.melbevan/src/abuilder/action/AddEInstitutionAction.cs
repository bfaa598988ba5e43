using System;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Adds a new <CODE>EInstitutionProperties</CODE> to a given <CODE>Federation</CODE>.
/// 
/// A new <CODE>InsertEInstitutionUndoableEdit</CODE> is created, executed,
/// and registered in the ApplicationUndoManager.
/// </p>
/// 
/// @since 0.0.0.2
/// @version 0.0.0.3
/// </summary>
// @:auto-generated
[Serializable]
public class AddEInstitutionAction: AbstractFederationPropertiesAction
{
    // @:auto-generated
    public AddEInstitutionAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
    }

    protected internal override void doFederationAction()
    {
        // The edit is applied before it is registered, so the undo manager only ever holds edits
        // that have already been done. Each run inserts a fresh empty EInstitutionProperties.
        InsertEInstitutionUndoableEdit edit = new InsertEInstitutionUndoableEdit(this.federation, new EInstitutionProperties()); // @:auto-generated 
        
        edit.doEdit();
        this.addEdit(edit);
    }
}
}
