using java.io;
using org.jdom;
using org.jdom.input;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
	/// <summary>
	/// Loads an actions file chosen with "open" on its own thread and hands its actions, in
	/// order, to the dummy's action controller. A file that can't be read or parsed, or actions
	/// that fail, are shown in an error dialog.
	/// </summary>
	public class FileLoader : java.lang.Thread
	{
		protected internal DummyAgentController controller;
		protected internal File file;

		public FileLoader(DummyAgentController controller, File file)
		{
			this.controller = controller;
			this.file = file;
		}

		public override void run()
		{
			Document document;
			try
			{
				document = new SAXBuilder().build(file);
			}
			catch (global::System.Exception e)
			{
				controller.getDialogs().showErrorWhenOpen(file, e);
				return;
			}
			try
			{
				java.util.List actions = new formatters.XMLActionFormatter().toActions(document);
				controller.getDummy().getActionController().executeActions(actions);
			}
			catch (global::System.Exception e)
			{
				controller.getDialogs().showErrorWhenExecuting(file, e);
			}
		}
	}
}
