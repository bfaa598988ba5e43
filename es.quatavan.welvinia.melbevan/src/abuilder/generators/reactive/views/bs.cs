/*
 * Connects the edge toggle from SceneActionsGraphView.buildAddEdgeButton to the view's controller.
 * The constructor stores the view, and each click switches the controller to add-edge mode.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView", "buildAddEdgeButton", "()Ljavax.swing.JToggleButton;"), SourceFile("SceneActionsGraphView.java"), Implements(new string[] {"java.awt.event.ActionListener"}), Modifiers(Modifiers.Synchronized)]
    sealed internal class AddEdgeButtonListener : java.lang.Object, java.awt.@event.ActionListener
    {

        [LineNumberTable(669)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AddEdgeButtonListener(SceneActionsGraphView view)
        {
            graphView = view;
        }

        [LineNumberTable(new byte[] {162, 46, 144})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
        {
            // This calls setAddEdgeMode, not setAddDefaultEdgeMode, which belongs to the
            // default-edge listener. The controller is fetched per click, and the event is
            // ignored.
            graphView.controller.setAddEdgeMode();
        }

        // This is the listener's single field. It is assigned only in the constructor.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal SceneActionsGraphView graphView;
    }
}
