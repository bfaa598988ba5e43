namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// Starts, on its own thread, a monitor that its element keeps as a service.
    /// </summary>
    public class MonitorStarter : ServiceStarter
    {
        public MonitorStarter(DefaultElement element, DefaultElement.ServicePair sp) : base(element, sp)
        {
        }
    }
}
