/*
 * Connects the refresh button built in SceneActionsGraphView.buildRefreshButton to that view's
 * graph editor. The view passes itself to the constructor, and each click asks the view for its
 * editor and repaints it.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [InnerClass(null, 0), EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views.SceneActionsGraphView", "buildRefreshButton", "()Ljavax.swing.JButton;"), SourceFile("SceneActionsGraphView.java"), Implements(new string[] {"java.awt.event.ActionListener"}), Modifiers(Modifiers.Synchronized)]
    sealed internal class RefreshButtonListener : java.lang.Object, java.awt.@event.ActionListener
    {

        [LineNumberTable(741)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RefreshButtonListener(SceneActionsGraphView view)
        {
            // This is the only state the listener keeps. Nothing checks it for null, so a null
            // view would fail on the first click, not here.
            graphView = view;
        }

        [LineNumberTable(new byte[] {162, 118, 144})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
        {
            // The editor is fetched on every click, not cached, so the repaint hits whatever
            // editor the view returns at that moment. The event argument is not read.
            graphView.getGraphEditor().repaint();
        }

        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal SceneActionsGraphView graphView;
    }
}
