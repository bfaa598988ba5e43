namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{


using MELBEVANView = es.quatavan.welvinia.melbevan.common.gui.View;
using DummyAgentController = es.quatavan.welvinia.melbevan.ameli.dummy.controllers.DummyAgentController;


using LinkedList = java.util.LinkedList;
using ListIterator = java.util.ListIterator;
using ResourceBundle = java.util.ResourceBundle;
using Collections = java.util.Collections;

/// <summary>
/// Base for DummyAgent views: holds the controller passed in at construction and exposes it through
/// getController.
/// </summary>
public abstract class DefaultView : MELBEVANView
{
    /// <summary>
    /// The constroller of this view.
    /// </summary>
    protected internal DummyAgentController controller;
    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual DummyAgentController getController()
    {
        return controller;
    }

    /// <summary>
    /// Constructs a new DefaultView to be used by the given
    /// MELBEVANController.
    /// </summary>
    /// <param name="controller"> the MELBEVANController to which this view will be assigned
    ///  </param>
    protected internal DefaultView(DummyAgentController controller)
    {
        // Stored as given; null is not rejected here.
        this.controller = controller;
    }
}
}
