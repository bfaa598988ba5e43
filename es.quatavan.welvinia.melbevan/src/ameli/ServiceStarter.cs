namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// Starts, on its own thread, a service of an element.
    /// </summary>
    public class ServiceStarter : java.lang.Thread
    {
        protected internal DefaultElement element;
        protected internal DefaultElement.ServicePair sp;

        public ServiceStarter(DefaultElement element, DefaultElement.ServicePair sp)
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
