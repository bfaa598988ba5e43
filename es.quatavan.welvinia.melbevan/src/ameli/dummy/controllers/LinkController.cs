/*
 * Carries events between the dummy agent and a peer over a socket as XML text. open wraps the
 * socket's streams in a reader and a writer and hands them to the Link base, so it must run before
 * send. send turns an event into a string with the formatter and passes it to the base send.
 * received parses an incoming string back into an event and routes it by type to the dummy's
 * controllers. close stops the base's reading activities, closes the socket and drops both
 * streams, which makes isOperative report false.
 */
using System;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.ameli.links;
using es.quatavan.welvinia.melbevan.ameli.dummy.formatters;
using java.net;
using java.io;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers {
	/// <summary>
	/// Carries MELBEVAN events over a socket as XML text, turning outgoing events into strings and
	/// routing incoming strings to the dummy's action or event controller.
	/// </summary>
	public class LinkController : Link {

		/// <summary>
		/// Starts out named after the class; open renames it to include the peer's address.
		/// </summary>
		protected internal Logger logger;

		protected internal DummyAgent dummy;

		protected internal StringXMLEventFormatter formatter;

		protected internal Socket socket;

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public virtual bool isOperative() {
			// A null stream means the link was never opened, was closed, or lost its output after
			// a failed send.
			if (this.@in == null || this.@out == null) {
				return false;
			}
			// With both streams present, the link counts as operative only while the base's
			// reading activity reports itself active.
			return this.reading.isActive();
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		/// <exception cref="java.lang.ClassNotFoundException"></exception>
		/// <exception cref="java.lang.IllegalAccessException"></exception>
		/// <exception cref="java.lang.InstantiationException"></exception>
		public LinkController(DummyAgent dummy)
			: base() {
			this.logger = Logger.getLogger(this.GetType().FullName);
			this.formatter = new StringXMLEventFormatter();
			this.dummy = dummy;
			this.socket = null;
			GC.KeepAlive(this);
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		/// <exception cref="java.lang.ClassNotFoundException"></exception>
		/// <exception cref="java.lang.IllegalAccessException"></exception>
		/// <exception cref="java.lang.InstantiationException"></exception>
		public virtual bool open(Socket socket) {
			// Input is read through a BufferedReader; output goes through a PrintWriter over a
			// BufferedWriter.
			try {
				BufferedReader br = new BufferedReader(
					new InputStreamReader(
						socket.getInputStream()
					)
				);
				PrintWriter pw = new PrintWriter(
					new BufferedWriter(
						new OutputStreamWriter(
							socket.getOutputStream()
						)
					)
				);
				// The logger name becomes the class name plus "." plus the remote address, so log
				// lines from different peers stay apart.
				this.logger = Logger.getLogger(
					this.GetType().FullName
					+ "." + socket.getInetAddress()
				);
				// If any earlier step throws, control jumps to the catch before the streams or the
				// socket are stored, and the link keeps its previous state.
				this.setInput(br);
				this.setOutput(pw);
				this.socket = socket;
				return true;
			} catch(Exception e) {
				if (this.logger.isEnabledFor(Level.ERROR)) {
					this.logger.error(
						"Can't open the link,because :" + e,
						e
					);
				}
			}
			// Reached only when opening threw; the cause has already been logged.
			return false;
		}

		public virtual void setDummy(DummyAgent dummy) {
			this.dummy = dummy;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public override void close() {
			// Each activity is null-checked because it may not exist yet.
			if (this.reading != null) {
				this.reading.stop();
			}
			if (this.informReceived != null) {
				this.informReceived.stop();
			}
			try {
				// A failure here is only logged, so the streams below are still cleared.
				this.socket.close();
			} catch (Exception e) {
				if (this.logger.isEnabledFor(Level.ERROR)) {
					this.logger.error("Can't close the link, because :" + e, e);
				}
			}
			// Clearing both streams makes isOperative return false from now on.
			this.@in = null;
			this.@out = null;
		}

		/// <exception cref="java.lang.IllegalThreadStateException"></exception>
		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public virtual bool send(MELBEVANEvent @event) {
			if (this.logger.isDebugEnabled()) {
				this.logger.debug("send(" + @event + ")"
				);
			}
			try {
				// The formatter builds the XML string, and the base send's result is returned as
				// the outcome.
				string message = this.formatter.toString(@event);
				return base.send(message);
			} catch(Exception exception) {
				if (this.logger.isEnabledFor(Level.ERROR)) {
					this.logger.error("Can't send the event '" + @event
						+ "', because:" + exception, exception);
				}
				// After any send failure the output stream is closed and dropped, so isOperative
				// reports false afterwards.
				try {
					this.@out.close();
				} catch (Exception exception0) {
					this.logger.error("Can't close the out stream, because:" + exception0,
						exception0);
				}
				this.@out = null;
			}
			return false;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		protected internal override void received(string message) {
			if (this.logger.isDebugEnabled()) {
				this.logger.debug("received(" + message + ")"
				);
			}
			try {
				MELBEVANEvent @event =
					formatter.toMELBEVANEvent(message);
				// Events that implement MELBEVANActionEvent go to the action controller's execute;
				// every other event goes to the event controller's inform.
				if (@event is MELBEVANActionEvent) {
					dummy.getActionController().execute(
						(MELBEVANActionEvent) @event
					);
				} else {
					dummy.getEventController().inform(@event);
				}
			} catch (Exception e) {
				if (this.logger.isEnabledFor(Level.ERROR)) {
					this.logger.error(
						"Can't inform of the message '" + message
						+ "', because:" + e, e
					);
				}
			}
		}
	}
}
