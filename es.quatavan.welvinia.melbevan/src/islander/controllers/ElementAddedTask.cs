/*
 * Queued by the controller's elementAddedTo through SwingUtilities.invokeLater, so run executes on
 * the event thread and passes the stored parent and element to elementAddedThreadSave.
 */
namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	internal sealed class ElementAddedTask : java.lang.Object, java.lang.Runnable
	{
		internal object parent;
		internal object element;
		internal DefaultIslanderController controller;

		internal ElementAddedTask(DefaultIslanderController a, object b, object c)
		{
			this.controller = a;
			this.parent = b;
			this.element = c;
		}

		public void run()
		{
			this.controller.elementAddedThreadSave(this.parent, this.element);
		}
	}
}
