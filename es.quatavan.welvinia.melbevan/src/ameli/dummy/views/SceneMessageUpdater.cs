using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	/// <summary>
	/// Runnable that carries one scene message into the message dialog's table on the Swing
	/// event thread (as TreeUpdater does for the tree view).
	/// </summary>
	sealed class SceneMessageUpdater : global::java.lang.Object, global::java.lang.Runnable
	{
		internal global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message;

		internal SceneMessageInputDialog dialog;

		internal SceneMessageUpdater(SceneMessageInputDialog dialog, global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
			: base()
		{
			this.dialog = dialog;
			this.message = message;
		}

		public void run()
		{
			((SceneMessageInputDialog.SceneMessagesTableModel) this.dialog.table.getModel()).add(this.message);
		}
	}
}
