namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// Starts, on its own thread, a monitor that its element keeps as a service.
    /// </summary>
    public class MonitorStarter : java.lang.Thread
    {
        protected internal DefaultElement element;
        protected internal DefaultElement.ServicePair sp;

        public MonitorStarter(DefaultElement element, DefaultElement.ServicePair sp)
        {
            this.element = element;
            this.sp = sp;
        }

        public override void run()
        {
            sp.start();
        }
    }
}
