/*
 * Queued by the controller's elementModified through SwingUtilities.invokeLater, so run executes
 * on the event thread and passes the stored parent and element to elementModifiedThreadSave.
 */
namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	internal sealed class ElementModifiedTask : java.lang.Object, java.lang.Runnable
	{
		internal object parent;
		internal object element;
		internal DefaultIslanderController controller;

		internal ElementModifiedTask(DefaultIslanderController a, object b, object c)
		{
			this.controller = a;
			this.parent = b;
			this.element = c;
		}

		public void run()
		{
			this.controller.elementModifiedThreadSave(this.parent, this.element);
		}
	}
}
