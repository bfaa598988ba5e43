using System;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Adds a new <CODE>FederationProperties</CODE> to a given <CODE>PlatformProperties</CODE>.
/// 
/// A new <CODE>InsertFederationUndoableEdit</CODE> is created, executed,
/// and registered in the ApplicationUndoManager.
/// </p>
/// 
/// @since 0.0.0.2
/// @version 0.0.0.2
/// </summary>
// @:platform-extension
[Serializable]
public class AddFederationAction: AbstractPlatformPropertiesAction
{
    // @:platform-extension
    public AddFederationAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
    }

    protected internal override void doPlatformAction()
    {
        // Apply first, then register. The undo manager's edit-added listeners recompute undo and
        // redo state after the change is already in place.
        InsertFederationUndoableEdit edit = new InsertFederationUndoableEdit(this.platform, new FederationProperties()); // @:platform-extension
        
        edit.doEdit();
        this.addEdit(edit);
    }
}
}
