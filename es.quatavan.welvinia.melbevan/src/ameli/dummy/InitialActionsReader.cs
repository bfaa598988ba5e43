using java.net;
using org.jdom;
using org.jdom.input;
namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
    /// <summary>
    /// Reads the &lt;actions&gt; document of a dummy agent (its -actions file, URL or resource)
    /// and hands the actions, in order, to the agent's action controller, on its own thread.
    /// </summary>
    internal sealed class InitialActionsReader : java.lang.Thread
    {
        internal DummyAgent dummy;
        internal URL url;

        internal InitialActionsReader(DummyAgent dummy, URL url)
        {
            this.dummy = dummy;
            this.url = url;
        }

        public override void run()
        {
            org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(dummy));
            if (url == null)
            {
                logger.warn("Can't find the initial actions of " + dummy.getName() + ".");
                return;
            }
            try
            {
                Document document = new SAXBuilder().build(url);
                dummy.getActionController().executeActions(new es.quatavan.welvinia.melbevan.ameli.dummy.formatters.XMLActionFormatter().toActions(document));
            }
            catch (global::System.Exception e)
            {
                logger.error("Can't execute the initial actions of " + url + ".", e);
            }
        }
    }
}
