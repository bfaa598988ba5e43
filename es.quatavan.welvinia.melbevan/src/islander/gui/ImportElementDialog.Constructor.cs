/*
 * Builds the dialog on its owner frame, creates its import pane for the given project, then sets
 * up the window.
 */
using java.awt;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	/// <summary>Constructor half of ImportElementDialog.</summary>
	public partial class ImportElementDialog
	{
		public ImportElementDialog(Frame frame, string title, bool modal, IslanderProject islanderProject) : base(frame, title, modal)
		{
			this.importElementPane = new ImportElementPane(islanderProject);
			initGUI();
		}
	}
}
