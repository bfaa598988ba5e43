/*
 * Handles each event locally through the default controller and then forwards it over the shared
 * LinkController, so the peer receives the same events.
 */
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers {
	public class RemoteEventController : DefaultEventController {

		protected internal LinkController link;

		public virtual LinkController getLink() {
			return link;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public RemoteEventController(DummyAgent dummy, LinkController link)
			: base(dummy) {
			this.link=link;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public override void inform(MELBEVANEvent @event) {
			// Local handling comes first; a failed send is only logged inside send and is not
			// reported here.
			base.inform(@event);
			link.send(@event);
		}
	}
}
