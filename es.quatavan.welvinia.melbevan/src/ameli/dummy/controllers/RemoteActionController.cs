/*
 * Carries out actions remotely: each action event is passed to the shared LinkController's send
 * instead of being handled locally, and the send result is ignored.
 */
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers {
	public class RemoteActionController : AbstractActionController {

		protected internal LinkController link;

		public virtual LinkController getLink() {
			return link;
		}

		public RemoteActionController(DummyAgent dummy, LinkController link)
			: base(dummy) {
			this.link = link;
		}

		public override void execute(MELBEVANActionEvent action) {
			this.link.send(action);
		}
	}
}
