
/*
 * Decodes an incoming auction-protocol scene message and calls the matching abstract handler with
 * the sender and typed arguments taken from the content. The particle picks the family: 'inform'
 * accepts ten handlers under eleven function names, while 'request' accepts only 'quantity'.
 * Content must be a FunctionInstance whose arguments are read by position and cast, so each
 * handler's signature fixes the expected argument order. Anything unrecognised throws
 * IllegalArgumentException carrying the whole message text.
 */
using java.util;
using IMap = java.util.Map;
using Iterator = java.util.Iterator;
using Set = java.util.Set;

using FunctionInstance = es.quatavan.welvinia.melbevan.common.model.FunctionInstance;
using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;

using java.lang;
using java.math;
using java.util.concurrent;

using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;

using ScenePerf = es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf;
using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;

namespace es.quatavan.welvinia.avi.amwater.performance
{

	public abstract class AbstractBasinAuthJapaneseAuctionProtocolScenePerf : AbstractJapaneseAuctionProtocolScenePerf
	{

		public abstract void receivedInformBid(AgentAttribute aa);

		public abstract void receivedInformClose(AgentAttribute aa);

		public abstract void receivedInformEndRound(AgentAttribute aa);

		public abstract void receivedInformNewIteration(AgentAttribute aa, TWRights twr, Double d, Long l);

		public abstract void receivedInformOffer(AgentAttribute aa, Double d);

		public abstract void receivedInformPauseRound(AgentAttribute aa, List l1, Double d, Long l2);

		public abstract void receivedInformStart(AgentAttribute aa);

		public abstract void receivedInformOpen(AgentAttribute aa);

		public abstract void receivedInformStartRound(AgentAttribute aa, TWRights twr, Double d1, Double d2, Long l, Double d3);

		public abstract void receivedInformWithdraw(AgentAttribute aa);

		public abstract void receivedRequestQuantity(AgentAttribute aa, Double d, string str1, string str2);

		public override void received(SceneMessage message)
		{

			if (message == null)
			{
				string msg = "Unexpected 'null' message";
				throw new IllegalArgumentException(msg);
			}

			// Sender, particle and content are read once up front, and the sender is passed
			// unchanged to every handler.
			AgentAttribute sender = message.getSender();
			string particle = message.getParticle();
			object content = message.getContent();

			if ("inform".Equals(particle))
			{

				if (content is FunctionInstance)
				{

					FunctionInstance functionInstance = (FunctionInstance) content;
					string name = functionInstance.getName();

					if ("bid".Equals(name))
					{
						receivedInformBid(sender);
					}
					else if ("close".Equals(name))
					{
						receivedInformClose(sender);
					}
					else if ("endRound".Equals(name))
					{
						receivedInformEndRound(sender);
					}
					else if ("newIteration".Equals(name))
					{
						// The rights argument may arrive already typed or as a generic
						// DataTypeInstance; the latter is wrapped by copying its id, quantity and
						// wr elements, and a null argument yields an empty TWRights rather than
						// null.
						object twrObject = functionInstance.getArgument(0);
						TWRights twr;
						if (twrObject is TWRights)
						{
							twr = (TWRights) twrObject;
						}
						else
						{
							twr = new TWRights((DataTypeInstance) twrObject);
						}
						// Positions 1 and 2 must already hold boxed Double and Long values; no
						// numeric widening is done here, unlike the quantity request below.
						Double d = (Double) functionInstance.getArgument(1);
						Long l = (Long) functionInstance.getArgument(2);
						receivedInformNewIteration(sender, twr, d, l);
					}
					else if ("offer".Equals(name))
					{
						Double d = (Double) functionInstance.getArgument(0);
						receivedInformOffer(sender, d);
					}
					else if ("pauseRound".Equals(name) || "pauseRoundMultiple".Equals(name))
					{
						List l = (List) functionInstance.getArgument(0);
						Double d = (Double) functionInstance.getArgument(1);
						Long l2 = (Long) functionInstance.getArgument(2);
						receivedInformPauseRound(sender, l, d, l2);
					}
					else if ("start".Equals(name))
					{
						receivedInformStart(sender);
					}
					else if ("open".Equals(name))
					{
						receivedInformOpen(sender);
					}
					else if ("startRound".Equals(name))
					{
						// Same typed-or-wrapped conversion as for newIteration, followed by
						// Double, Double, Long and Double at positions 1 to 4.
						object twrObject = functionInstance.getArgument(0);
						TWRights twr;
						if (twrObject is TWRights)
						{
							twr = (TWRights) twrObject;
						}
						else
						{
							twr = new TWRights((DataTypeInstance) twrObject);
						}
						Double d = (Double) functionInstance.getArgument(1);
						Double d2 = (Double) functionInstance.getArgument(2);
						Long l = (Long) functionInstance.getArgument(3);
						Double d3 = (Double) functionInstance.getArgument(4);
						receivedInformStartRound(sender, twr, d, d2, l, d3);
					}
					else if ("withdraw".Equals(name))
					{
						receivedInformWithdraw(sender);
					}
					else
					{
						// Reached when the content is a function but its name is none of the
						// inform names above.
						string msg = "Unexpected message content function '" + message + "'.";
						throw new IllegalArgumentException(msg);
					}

				}
				else
				{
					string msg = "Unexpected message content '" + message + "'.";
					throw new IllegalArgumentException(msg);
				}

			}
			else if ("request".Equals(particle))
			{

				if (content is FunctionInstance)
				{

					FunctionInstance functionInstance = (FunctionInstance) content;
					string name = functionInstance.getName();

					if ("quantity".Equals(name))
					{
						// The quantity may come as Float, Integer or Double and is widened to
						// Double; for example Integer 5 becomes 5.0 and Float 2.5 becomes 2.5. Any
						// other type fails the final Double cast.
						Double d;
						if (functionInstance.getArgument(0) is Float)
						{
							Float floatValue = (Float) functionInstance.getArgument(0);
							d = Double.valueOf(floatValue.doubleValue());
						}
						else if (functionInstance.getArgument(0) is Integer)
						{
							Integer intValue = (Integer) functionInstance.getArgument(0);
							d = Double.valueOf(intValue.doubleValue());
						}
						else
						{
							d = (Double) functionInstance.getArgument(0);
						}
						// The two string arguments are passed through in order, without null
						// checks.
						string str1 = (string) functionInstance.getArgument(1);
						string str2 = (string) functionInstance.getArgument(2);
						receivedRequestQuantity(sender, d, str1, str2);
					}
					else
					{
						string msg = "Unexpected message content function '" + message + "'.";
						throw new IllegalArgumentException(msg);
					}

				}
				else
				{
					string msg = "Unexpected message content '" + message + "'.";
					throw new IllegalArgumentException(msg);
				}

			}
			else
			{
				// Particles other than 'inform' and 'request' are rejected here.
				string msg = "Unexpected message particle '" + message + "'.";
				throw new IllegalArgumentException(msg);
			}
		}
	} // AbstractBasinAuthJapaneseAuctionProtocolScenePerf
}
