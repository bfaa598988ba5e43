/*
 * Routes each message received by the RtAg side of the Assistance scene to an abstract handler,
 * chosen by the message particle and the name of its content function. An inform must carry a
 * start function. A response must carry a subs or val function, whose first argument is read as a
 * string and second as a List. Null messages, other particles and other function names throw
 * IllegalArgumentException. Subclasses supply the three handlers.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	
	public abstract class AbstractRtAgAssistanceProtocolScenePerf : AbstractAssistanceProtocolScenePerf
	{
		
		[LineNumberTable(new byte[]
		{
			26, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractRtAgAssistanceProtocolScenePerf()
		{
		}

		[LineNumberTable(new byte[]
		{
			56, 131, 208, 103, 103, 103, 109, 103, 104, 142,
			97, 33, 234, 71, 63, 0, 235, 69, 144, 139,
			103, 104, 142, 110, 142, 97, 97, 98, 226, 61,
			234, 70, 142, 110, 142, 97, 97, 98, 226, 61,
			234, 73, 63, 0, 235, 72, 63, 0, 235, 72,
			63, 0, 235, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void received(SceneMessage message)
		{
			if (message == null) {
				throw new IllegalArgumentException("Unexpected 'null' message");
			}
			AgentAttribute sender = message.getSender();
			string particle = message.getParticle();
			object content = message.getContent();
			if ("inform".Equals(particle)) {
				// Content that is not a FunctionInstance fails this cast with
				// InvalidCastException, rather than the IllegalArgumentException raised in the
				// response branch.
				FunctionInstance functionInstance = (FunctionInstance)content;

				switch (functionInstance.getName()) {
					case "start":
						receivedInformStart(sender);
						break;
					default:
						throw new IllegalArgumentException("Unexpected message content function '" + message + "'.");
				}
			}

			else if ("response".Equals(particle)) {
				if (content is FunctionInstance) {
					FunctionInstance functionInstance = (FunctionInstance)content;
					
					switch (functionInstance.getName()) {
						case "subs":
							// The function's own first argument is passed on separately from the
							// message sender.
							string sender_ = (string)functionInstance.getArgument(0);
							List content_ = (List)functionInstance.getArgument(1);
							receivedResponseSubs(sender, sender_, content_);
							break;
						case "val":
							string sender__ = (string)functionInstance.getArgument(0);
							List content__ = (List)functionInstance.getArgument(1);
							receivedResponseVal(sender, sender__, content__);
							break;
						default:
							throw new IllegalArgumentException("Unexpected message content function '" + message + "'.");
					}
				} else {
					throw new IllegalArgumentException("Unexpected message content '" + message + "'.");
				}
			}

			else
			{
				throw new IllegalArgumentException("Unexpected message particle '" + message + "'.");
			}
		}

		public abstract void receivedInformStart(AgentAttribute aa);

		[Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
		public abstract void receivedResponseSubs(AgentAttribute aa, string str, List l);

		[Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
		public abstract void receivedResponseVal(AgentAttribute aa, string str, List l);
	}
}
