/*
 * Queued by the controller's elementRemovedFrom through SwingUtilities.invokeLater, so run
 * executes on the event thread and passes the stored parent and element to
 * elementRemovedThreadSave.
 */
namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	internal sealed class ElementRemovedTask : java.lang.Object, java.lang.Runnable
	{
		internal object parent;
		internal object element;
		internal DefaultIslanderController controller;

		internal ElementRemovedTask(DefaultIslanderController a, object b, object c)
		{
			this.controller = a;
			this.parent = b;
			this.element = c;
		}

		public void run()
		{
			this.controller.elementRemovedThreadSave(this.parent, this.element);
		}
	}
}
