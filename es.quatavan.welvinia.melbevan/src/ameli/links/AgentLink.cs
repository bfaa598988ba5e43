/*
 * Bridges an agent and an electronic institution over a text link. Each notification the
 * institution sends to the agent packs its arguments into an object array, which codecOut encodes
 * under a fixed numeric code before the inherited send writes it out. Text arriving from the agent
 * goes the other way: received decodes it with codecIn into a code plus an argument list, then a
 * switch maps that code to a call on the institution. Both codecs and the institution are
 * optional. A null codecOut silences every notification, and a null codecIn or institution makes
 * incoming text be dropped, so setEInstitution must be called before requests can be dispatched.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.links
{
	using IKVM.Attributes;
	using org.apache.log4j;
	using java.util;

	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
  
	/// <summary>
	/// Agent-side endpoint of the institution protocol; inherits the transport from Link and
	/// implements every AgentInterface callback as an outgoing encoded message.
	/// </summary>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface"})]
	public class AgentLink : Link, AgentInterface
	{
		// Turns incoming text into an action code and its arguments for received; while null,
		// received ignores every message.
		protected internal InstitutionCodec codecIn;
		// Encodes outgoing notifications; while null, every AgentInterface method here returns
		// without sending or logging anything.
		protected internal AgentCodec codecOut;
		// Receiver of decoded agent requests; null after the two-argument constructor until
		// setEInstitution supplies one.
		protected internal EInstitutionInterface institution;

		/// <summary>
		/// Logger (where all messages are logged)
		/// </summary>
		protected internal Logger logger;

		// The logger category is the full class name, a dot, and the institution's string form, so
		// logs from links to different institutions can be told apart; with a null institution C#
		// concatenation gives the class name followed by a bare dot.
		[LineNumberTable(new byte[] {86, 168, 103, 103, 103, 159, 22})]
		public AgentLink(InstitutionCodec codecIn, AgentCodec codecOut, EInstitutionInterface eInstitution)
		{
			this.codecIn = codecIn;
			this.codecOut = codecOut;

			institution = eInstitution;
			logger = Logger.getLogger(Object.instancehelper_getClass(this).getName() + "." + eInstitution);
		}

		// Builds a link with no institution yet, so incoming messages are discarded until
		// setEInstitution is called.
		[LineNumberTable(new byte[] {105, 137})]
		public AgentLink(InstitutionCodec codecIn, AgentCodec codecOut) : this(codecIn, codecOut, null)
		{
		}

		// Rebinds the link to an institution and rebuilds the logger so its category names the new
		// institution, using the same naming rule as the constructor.
		[LineNumberTable(new byte[] {122, 103, 159, 22})]
		public void setEInstitution(EInstitutionInterface eInstitution)
		{
			institution = eInstitution;
			logger = Logger.getLogger(Object.instancehelper_getClass(this).getName() + "." + eInstitution);
		}

		// Sends code 1. Every notification below follows the same pattern: skip if codecOut is
		// null, encode a code plus ordered values, send, and log encode or send failures at FATAL
		// without rethrowing, so callers never see a failure.
		[LineNumberTable(new byte[]{160, 75, 139, 175, 255, 7, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void currentAccessScenes(ConversationAttribute from, WayAttribute[] ways)
		{
			if (codecOut != null)
			{
				// The array order is the order in which the codec receives the values, so
				// reordering it changes the encoded message.
				object[] values = new object[]{from, ways};
				try
				{
					// Encoding happens inside the try, so a codec error is caught and logged just
					// like a send error.
					send(codecOut.encode(1, values));
				}
				catch (System.Exception ex)
				{
					// The exception is swallowed, so the message is lost; the level check only
					// avoids building the log call when FATAL is disabled.
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'currentAccessScenes' message.", ex);
					}
				}
			}
		}

		// Sends code 2 with the origin conversation and the reachable transitions.
		[LineNumberTable(new byte[]{160, 107, 107, 175, 255, 7, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void currentAccessTransitions(ConversationAttribute from, ConversationAttribute[] to)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to};
				try
				{
					send(codecOut.encode(2, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'currentAccessTransitions' message.", ex);
					}
				}
			}
		}

		// Sends code 3 with the conversation and the agent that entered it.
		[LineNumberTable(new byte[]{160, 135, 139, 175, 255, 7, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void enteredAgent(ConversationAttribute from, AgentAttribute agent)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, agent};
				try
				{
					send(codecOut.encode(3, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'enteredAgent' message.", ex);
					}
				}
			}
		}

		// Sends code 4, the same two-value shape as enteredAgent but a different code.
		[LineNumberTable(new byte[]{160, 161, 139, 175, 255, 7, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void exitedAgent(ConversationAttribute from, AgentAttribute agent)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, agent};
				try
				{
					send(codecOut.encode(4, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitedAgent' message.", ex);
					}
				}
			}
		}

		// Sends code 5 with an empty argument array, then closes the link.
		[LineNumberTable(new byte[]{160, 184, 168, 185, 248, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void exitedEInstitution()
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(5, new object[0]));
					// close runs only if encoding and sending succeed; if either throws, the link
					// stays open and only the log entry records the failure.
					close();
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitedInstitution' message.", ex);
					}
				}
			}
		}

		// Sends code 6 with the scene conversation as its single value.
		[LineNumberTable(new byte[]{160, 212, 200, 255, 16, 74, 226, 58, 129, 114, 241, 70})]
		public virtual void exitedScene(ConversationAttribute from)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(6, new object[]{from}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitedScene' message.", ex);
					}
				}
			}
		}

		// Sends code 7 with one value, the same shape as exitedScene.
		[LineNumberTable(new byte[]{160, 238, 200, 255, 16, 74, 226, 58, 129, 114, 241, 70})]
		public virtual void exitedTransition(ConversationAttribute from)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(7, new object[]{from}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitedTransition' message.", ex);
					}
				}
			}
		}

		// Sends code 8 with five values: origin, destination scene, the role string, the state
		// string and the players.
		[LineNumberTable(new byte[]{161, 18, 139, 189, 255, 7, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void movedToScene(ConversationAttribute from, ConversationAttribute to, string agentRole, string state, AgentAttribute[] players)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, agentRole, state, players};
				try
				{
					send(codecOut.encode(8, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'movedToScene' message.", ex);
					}
				}
			}
		}

		// Sends code 10, while movedToTransition below sends 9; codes are bound to methods, not to
		// their order in this class, so each code must be kept when methods move.
		[LineNumberTable(new byte[]{161, 51, 139, 179, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void moveToScenesFailed(ConversationAttribute from, WayAttribute[] to, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, reason};
				try
				{
					send(codecOut.encode(10, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'moveToScenesFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 9 with origin, target transition and the agents moved.
		[LineNumberTable(new byte[]{161, 85, 139, 179, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, agents};
				try
				{
					send(codecOut.encode(9, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'movedToTransition' message.", ex);
					}
				}
			}
		}

		// Sends code 11; here the target is a plain string, unlike joinToTransitionFailed, where
		// it is a conversation.
		[LineNumberTable(new byte[]{161, 121, 139, 184, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void moveToTransitionFailed(ConversationAttribute from, string to, AgentAttribute[] agents, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, agents, reason};
				try
				{
					send(codecOut.encode(11, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'moveToTransitionFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 20 with origin, transition and agents, the same shape as movedToTransition.
		[LineNumberTable(new byte[]{161, 155, 139, 179, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, agents};
				try
				{
					send(codecOut.encode(20, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'joinedToTransition' message.", ex);
					}
				}
			}
		}

		// Sends code 21 with four values, ending with the failure reason.
		[LineNumberTable(new byte[]{161, 191, 139, 184, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void joinToTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, agents, reason};
				try
				{
					send(codecOut.encode(21, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'joinToTransitionFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 12 with the conversation, the message and its source and target strings.
		[LineNumberTable(new byte[]{161, 224, 139, 184, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void receivedSceneMessage(ConversationAttribute from, SceneMessage msg, string source, string target)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, msg, source, target};
				try
				{
					send(codecOut.encode(12, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'receivedSceneMessage' message.", ex);
					}
				}
			}
		}

		// Sends code 13; it has the same four values as receivedSceneMessage, so only the code
		// tells the two apart.
		[LineNumberTable(new byte[]{162, 5, 139, 184, 255, 8, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void saidSceneMessage(ConversationAttribute from, SceneMessage msg, string source, string target)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, msg, source, target};
				try
				{
					send(codecOut.encode(13, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'saidSceneMessage' message.", ex);
					}
				}
			}
		}

		// Sends code 14 with the rejected message and the reason.
		[LineNumberTable(new byte[]{162, 36, 139, 179, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void saySceneMessageFailed(ConversationAttribute from, SceneMessage msg, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, msg, reason};
				try
				{
					send(codecOut.encode(14, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'saySceneMessageFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 15 with the conversation plus source and target strings.
		[LineNumberTable(new byte[]{162, 69, 139, 179, 255, 8, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void sceneTimeout(ConversationAttribute from, string source, string target)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, source, target};
				try
				{
					send(codecOut.encode(15, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'sceneTimeout' message.", ex);
					}
				}
			}
		}

		// Sends code 16 with the conversation and its state string.
		[LineNumberTable(new byte[]{162, 101, 139, 175, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void currentSceneState(ConversationAttribute from, string state)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, state};
				try
				{
					send(codecOut.encode(16, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'currentSceneState' message.", ex);
					}
				}
			}
		}

		// Sends code 19; codes 17 and 18 belong to the two stay-and-go methods that follow.
		[LineNumberTable(new byte[]{162, 129, 139, 175, 255, 8, 72, 226, 58, 129, 114, 241, 70})]
		public virtual void exitSceneFailed(ConversationAttribute from, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, reason};
				try
				{
					send(codecOut.encode(19, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitSceneFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 17 with the conversation and the reason.
		[LineNumberTable(new byte[]{162, 155, 139, 175, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void stayAndGoSceneFailed(ConversationAttribute from, Reason reason)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, reason};
				try
				{
					send(codecOut.encode(17, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'stayAndGoSceneFailed' message.", ex);
					}
				}
			}
		}

		// Sends code 18 with the current conversation and the scene that was left.
		[LineNumberTable(new byte[]{162, 185, 139, 175, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void stayedAndGoneScene(ConversationAttribute from, ConversationAttribute goneScene)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, goneScene};
				try
				{
					send(codecOut.encode(18, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'stayedAndGoneScene' message.", ex);
					}
				}
			}
		}

		// Sends code 22 with the array of scene messages the agent may currently say.
		[LineNumberTable(new byte[]{162, 217, 107, 175, 255, 8, 74, 226, 56, 129, 114, 241, 72})]
		public virtual void currentPossibleMessages(ConversationAttribute from, SceneMessage[] messages)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, messages};
				try
				{
					send(codecOut.encode(22, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'currentPossibleMessages' message.", ex);
					}
				}
			}
		}

		// Sends code 23 with five values, including the initial node instance inside the
		// sub-structure.
		[LineNumberTable(new byte[]{163, 1, 139, 189, 255, 8, 77, 226, 55, 129, 114, 241, 73})]
		public virtual void movedToSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initialNodeInstance, string role, AgentAttribute[] players)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, initialNodeInstance, role, players};
				try
				{
					send(codecOut.encode(23, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'movedToSubPerformativeStructure' message.", ex);
					}
				}
			}
		}

		// Sends code 24 with four values: origin, destination, role and players.
		[LineNumberTable(new byte[]{163, 44, 139, 184, 255, 8, 77, 226, 55, 129, 114, 241, 73})]
		public virtual void exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, string role, AgentAttribute[] players)
		{
			if (codecOut != null)
			{
				object[] values = new object[]{from, to, role, players};
				try
				{
					send(codecOut.encode(24, values));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'exitedSubPerformativeStructure' message.", ex);
					}
				}
			}
		}

		// Sends code 25 with the conversation as its only value.
		[LineNumberTable(new byte[]{163, 76, 200, 255, 17, 77, 226, 55, 129, 114, 241, 73})]
		public virtual void sceneNodeTimeout(ConversationAttribute from)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(25, new object[]{from}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'sceneNodeTimeout' message.", ex);
					}
				}
			}
		}

		// Sends code 26 with the conversation and the role.
		[LineNumberTable(new byte[]{163, 118, 200, 255, 21, 80, 226, 55, 129, 114, 241, 73})]
		public virtual void subPerformativeStructureNodeTimeout(ConversationAttribute from, string role)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(26, new object[]{from, role}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'subPerformativeStructureNodeTimeout' message.", ex);
					}
				}
			}
		}

		// Sends code 27, the one notification whose single value is a normative position, not a
		// conversation.
		[LineNumberTable(new byte[]{163, 151, 200, 255, 17, 81, 226, 54, 129, 146, 241, 73})]
		public virtual void normativePositionAdded(NormativePosition position)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(27, new object[]{position}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'normativePositionAdded' message.", ex);
					}
				}
			}
		}

		// Sends code 28, the removal counterpart of code 27, with the same one-value shape.
		[LineNumberTable(new byte[]{163, 185, 200, 255, 17, 81, 226, 54, 129, 146, 241, 73})]
		public virtual void normativePositionRemoved(NormativePosition position)
		{
			if (codecOut != null)
			{
				try
				{
					send(codecOut.encode(28, new object[]{position}));
				}
				catch (System.Exception ex)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.fatal("Can't send the 'normativePositionRemoved' message.", ex);
					}
				}
			}
		}

		// Handles one text message from the link: decodes it, picks the institution call by action
		// code and passes the decoded arguments by position.
		[LineNumberTable(new byte[]{163, 221, 144, 193, 102, 111, 159, 22, 119, 133, 119, 133, 119, 133, 191, 9, 133, 255, 21, 69, 133, 255, 21, 69, 133, 191, 4, 133, 119, 133, 119, 133, 255, 72, 72, 162, 255, 1, 74, 226, 58, 129, 114, 255, 7, 69})]
		protected internal override void received(string msg)
		{
			// Without a decoder or an institution there is nowhere to dispatch, so the message is
			// dropped with no log entry.
			if (codecIn == null || institution == null)
			{
				return;
			}
			try
			{
				// decode fills this list with the arguments in order; the switch reads them by
				// index.
				ArrayList ar = new ArrayList();
				// The decoded code is narrowed to a signed byte before the switch, so only values
				// from 1 to 10 reach an institution call.
				int action = (sbyte) codecIn.decode(msg, ar);
				switch (action)
				{
				case 1:
					// Each cast assumes the codec produced the right type at that index; a
					// ClassCastException or index error here is not a CodecException and escapes
					// this method.
					institution.accessScenes((ConversationAttribute)((List) ar).get(0));
					break;
				case 2:
					institution.accessTransitions((ConversationAttribute)((List) ar).get(0));
					break;
				case 3:
					// Code 3 calls exitScene with the first argument.
					institution.exitScene((ConversationAttribute)((List) ar).get(0));
					break;
				case 4:
					// Index 0 is always the conversation the request comes from; later indexes
					// follow the parameter order of the institution method.
					institution.moveToScenes((ConversationAttribute)((List) ar).get(0),
					                         (WayAttribute[])((List) ar).get(1));
					break;
				case 5:
					// Here the target transition arrives as a string at index 1, matching the
					// string parameter of moveToTransition.
					institution.moveToTransition((ConversationAttribute)((List) ar).get(0),
					                             (string)((List) ar).get(1),
					                             (AgentAttribute[])((List) ar).get(2));
					break;
				case 6:
					institution.joinToTransition((ConversationAttribute)((List) ar).get(0),
					                             (ConversationAttribute)((List) ar).get(1),
					                             (AgentAttribute[])((List) ar).get(2));
					break;
				case 7:
					institution.saySceneMessage((ConversationAttribute)((List) ar).get(0),
					                            (SceneMessage)((List) ar).get(1));
					break;
				case 8:
					// Code 8 makes the same exitScene call as code 3.
					institution.exitScene((ConversationAttribute)((List) ar).get(0));
					break;
				case 9:
					institution.possibleMessages((ConversationAttribute)((List) ar).get(0));
					break;
				case 10:
					// Code 10 uses six arguments. Indexes 4 and 5 are read as java.lang.Number and
					// converted with intValue and longValue, so any numeric boxed type the codec
					// produces is accepted; for example, a Long at index 4 is narrowed to an int.
					institution.moveTo((ConversationAttribute)((List) ar).get(0),
					                   (ConversationAttribute)((List) ar).get(1),
					                   (AgentAttribute[])((List) ar).get(2),
					                   (WayAttribute[])((List) ar).get(3),
					                   ((Number) ((List) ar).get(4)).intValue(),
					                   ((Number) ((List) ar).get(5)).longValue());
					break;
				default:
					// Any code outside 1 to 10 ends up here, and the resulting exception is caught
					// and logged below.
					string msgBadCodec = "Undefined institution action.";
					throw new CodecException(msgBadCodec);
				}

			}
			catch (CodecException e)
			{
				// Only codec errors are caught here, and they are logged with the raw message text
				// so the failing input can be seen.
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.fatal("Unknown message:" + msg, e);
				}
			}
		}
	}
}
