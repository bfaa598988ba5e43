/*
 * Connects the reorganize-graph button from SceneActionsGraphView.buildReorganizeGraphButton to
 * the view's graph editor. The constructor stores the view, and each click asks the view for its
 * current editor and calls relaxGraphData on it.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView", "buildReorganizeGraphButton", "()Ljavax.swing.JButton;"), SourceFile("SceneActionsGraphView.java"), Implements(new string[] {"java.awt.event.ActionListener"}), Modifiers(Modifiers.Synchronized)]
    sealed internal class ReorganizeGraphButtonListener : java.lang.Object, java.awt.@event.ActionListener
    {

        [LineNumberTable(774)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ReorganizeGraphButtonListener(SceneActionsGraphView view)
        {
            graphView = view;
        }

        [LineNumberTable(new byte[] {162, 151, 144})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void actionPerformed(java.awt.@event.ActionEvent paramActionEvent)
        {
            // The editor is looked up per click, so the call follows any editor the view holds
            // when the button is pressed. The event itself is ignored.
            graphView.getGraphEditor().relaxGraphData();
        }

        // This is set once by the constructor and marked final. It is the listener's only link to
        // the graph view.
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal SceneActionsGraphView graphView;
    }
}
