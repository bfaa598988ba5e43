namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{

using MELBEVANView = es.quatavan.welvinia.melbevan.common.gui.View;
using DummyAgentController = es.quatavan.welvinia.melbevan.ameli.dummy.controllers.DummyAgentController;

using ActionEvent = java.awt.@event.ActionEvent;
using ActionListener = java.awt.@event.ActionListener;
using MouseEvent = java.awt.@event.MouseEvent;
using MouseListener = java.awt.@event.MouseListener;

using ImageIcon = javax.swing.ImageIcon;
using JComponent = javax.swing.JComponent;
using JMenuItem = javax.swing.JMenuItem;
using JPopupMenu = javax.swing.JPopupMenu;

/// <summary>
/// A skeleton class for all MELBEVAN DummyAgent views which include a PopUp
/// menu. This class takes care of handling the CONTROLLER and VIEW life-cycle.
/// </summary>
/// <seealso cref="MELBEVANController"/>
/// <seealso cref="View"/>
public abstract class DefaultPopUpMenuView : DefaultView, ActionListener, MouseListener
{
    /// <summary>
    /// PopUpMenu component.
    /// </summary>
    protected internal JPopupMenu popUpMenu;

    /// <summary>
    /// Creates the PopUpMenu elements.
    /// </summary>
    protected internal abstract void buildPopUpComponents();

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public abstract void actionPerformed(ActionEvent @event);

    /// <summary>
    /// Builds the PopUpMenu and its elements.
    /// </summary>
    protected internal virtual void buildComponents()
    {
        // Subclasses fill the menu in buildPopUpComponents, then updateProperties gives the items
        // their texts.
        popUpMenu = new JPopupMenu();
        buildPopUpComponents();
        updateProperties();
    }

    /// <summary>
    /// Shows the popup menu. This method handles drawing the popup
    /// in a place relative to the source.
    /// </summary>
    /// <param name="event"> the event that is going to cause the popup </param>
    protected internal virtual void showPopUpMenu(MouseEvent @event)
    {
        // The menu opens at the mouse position, relative to the component that got the event.
        popUpMenu.show(@event.getComponent(), @event.getX(), @event.getY());
    }

    /// <summary>
    /// Constructs a new DefaultPopUpMenuView to be used by the given
    /// MELBEVANController.
    /// </summary>
    /// <param name="controller"> the MELBEVANController to which this view will be assigned
    /// </param>
    protected internal DefaultPopUpMenuView(DummyAgentController controller) : base(controller)
    {
        // Called from the base constructor, so subclass overrides run before subclass fields are
        // initialised; they must not rely on them.
        buildComponents();
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual JPopupMenu getPopUpMenu()
    {
        return popUpMenu;
    }

    /// <summary>
    /// Determines if the source of the event is the component at constituent
    /// index of the PopUpMenu.
    /// </summary>
    /// <param name="index"> the index of the subComponent in the popUpMenu </param>
    /// <param name="event"> the event we are analizing </param>
    /// <returns> if the source of the event is the constituent at index index,
    ///         of the popUpMenu
    ///  
    /// @since 0.2.0
    ///  </returns>
    protected internal virtual bool isSourceOf(int index, ActionEvent @event)
    {
        // Compares by reference against the item at that menu position, so indexes must match the
        // order items were added in buildPopUpComponents.
        return popUpMenu.getComponent(index) == @event.getSource();
    }

    /// <summary>
    /// Updates the properties of the component in the popUpMenu at position
    /// index.
    /// </summary>
    protected internal virtual void updateComponentAt(int index, string key)
    {
        // Throws if the item at index is not a JMenuItem. The key gives the text, key_HELP the
        // tooltip and key_ICON the icon.
        JMenuItem comp = (JMenuItem) popUpMenu.getComponent(index);
        comp.setText(properties.getValue(key));
        comp.setToolTipText(properties.getValue(key + "_HELP"));
        comp.setIcon(controller.getView().getImageIcon(key + "_ICON"));
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual void mouseClicked(MouseEvent @event)
    {
// ignore
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual void mouseEntered(MouseEvent @event)
    {
// ignore
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual void mouseExited(MouseEvent @event)
    {
// ignore
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual void mousePressed(MouseEvent @event)
    {
        // Checked on both press and release because platforms differ on which one is the popup
        // trigger.
        if (@event != null && @event.isPopupTrigger())
        {
            showPopUpMenu(@event);
        }
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    public virtual void mouseReleased(MouseEvent @event)
    {
        if (@event != null && @event.isPopupTrigger())
        {
            showPopUpMenu(@event);
        }
    }
}
}
