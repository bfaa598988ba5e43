/*
 * Connects the default-edge toggle from SceneActionsGraphView.buildAddDefaultEdgeButton to the
 * view's controller. The view is kept from construction, and every click sets the controller to
 * add-default-edge mode.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView", "buildAddDefaultEdgeButton", "()Ljavax.swing.JToggleButton;"), SourceFile("SceneActionsGraphView.java"), Implements(new string[] {"java.awt.event.ActionListener"}), Modifiers(Modifiers.Synchronized)]
    sealed internal class AddDefaultEdgeButtonListener : java.lang.Object, java.awt.@event.ActionListener
    {

        [LineNumberTable(704)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AddDefaultEdgeButtonListener(SceneActionsGraphView view)
        {
            graphView = view;
        }

        [LineNumberTable(new byte[] {162, 81, 144})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
        {
            // The controller is read from the view each time, so the current one receives the
            // call. The event and the toggle's selected state are never read, so deselecting
            // triggers the same mode change.
            graphView.controller.setAddDefaultEdgeMode();
        }

        // This is set once by the constructor and is the only state held. A null view fails only
        // when a click arrives.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal SceneActionsGraphView graphView;
    }
}
