using System;
namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// A reason code with an optional message; when the message is null, text output falls back to
	/// a default looked up by the code.
	/// </summary>
	public class Reason : java.lang.Object, java.lang.Cloneable.__Interface
	{
		public const int BAD_MESSAGE_FORMAT = 100;
		/// <summary>
		/// Codes from here on are chained by +1, so BAD_MESSAGE_FORMAT is 100 and WAITING_TIMEOUT
		/// is 119; inserting a constant in the chain shifts every code after it.
		/// </summary>
		public const int DIFFERENT_PARTICLE = BAD_MESSAGE_FORMAT + 1;
		public const int BAD_SENDER_FORMAT = DIFFERENT_PARTICLE + 1;
		public const int BAD_SENDER_NAME = BAD_SENDER_FORMAT + 1;
		public const int BAD_SENDER_ROLE = BAD_SENDER_NAME + 1;
		public const int BAD_RECEIVER_FORMAT = BAD_SENDER_ROLE + 1;
		public const int BAD_RECEIVER_NAME = BAD_RECEIVER_FORMAT + 1;
		public const int BAD_RECEIVER_ROLE = BAD_RECEIVER_NAME + 1;
		// data content.
		public const int UNEXPECTED_TYPE = BAD_RECEIVER_ROLE + 1;
		public const int UNEXPECTED_DATA_TYPE = UNEXPECTED_TYPE + 1;
		public const int UNEXPECTED_DATA_TYPE_ELEMENT = UNEXPECTED_DATA_TYPE + 1;
		public const int UNEXPECTED_FUNCTION = UNEXPECTED_DATA_TYPE_ELEMENT + 1;
		public const int UNEXPECTED_FUNCTION_ARGUMENT = UNEXPECTED_FUNCTION + 1;
		public const int UNEXPECTED_LIST_ELEMENT = UNEXPECTED_FUNCTION_ARGUMENT + 1;
		public const int BAD_CONTENT = UNEXPECTED_LIST_ELEMENT + 1;
		public const int BAD_BOUND_VALUE = BAD_CONTENT + 1;
		public const int MULTIPLE_VARIABLE_VALUE = BAD_BOUND_VALUE + 1;
		public const int NO_SATISFY_CONSTRAINT = MULTIPLE_VARIABLE_VALUE + 1;
		// Timeout
		public const int WAITING_TIMEOUT = NO_SATISFY_CONSTRAINT + 1;
		public const int NOT_CODED = 0;
		public const int UNDEFINED_WAY = 1; // if the message follows an undefined way.
		public const int UNDEFINED_AGENT = 2; // if the message's sender or receiver is undefined.
		/**
		 * if the sender agent is playing his role in the specified scene and
		 * conversation when AMELI received the message.
		 */
		public const int PLAY_AGENT = 3;
		/**
		 * if according to the state of the scene, the message can not be processed
		 * when received by AMELI.
		 */
		public const int UNREACHABLE_CONVERSATION = 4;
		/**
		 * if the sender agent is not playing a role in according to the specified
		 * scene and conversation when AMELI received the message.
		 */
		public const int NOT_PLAY_AGENT = 5;
		/**
		 * if there is a way that has not been followed between a sender role and
		 * receiver role.
		 */
		public const int NOT_FOLLOW_ALL_WAYS = 6;
		/**
		 * if a conversation was closed or the message has already followed by the
		 * system.
		 */
		public const int FOLLOWED_WAY = 7;
		public const int UNMATCHABLE_WAY = 8; // if there are not certain ways which match to the message.
		/**
		 * if the agent wants to go out a scene without following all out ways,
		 * AMELI reported this reason to the agent.
		 */
		public const int AGENT_HAVE_TO_SYNCHRONIZE_FIRST = 9;
		// if there is an ill-defined because the agent does not follow a defined
		// 2-state way until the end.
		public const int TOO_MUCH_WAYS = 10;
		public const int UNDEFINED_MSG = 11;
		public const int NOT_START_CONVERSATION = 12;
		public const int FINISHED_CONVERSATION = 13;
		public const int UNRESOLVED_MOVEMENT = 14;
		// if the sender of a message is not the required addressee.
		public const int BAD_SENDER = 15;
		// if the receiver of a message is not the required addressee.
		public const int BAD_RECEIVER = 16;
		/**
		 * if an agent wants to leave the scene but unable to leave the scene he has
		 * not finished.
		 */
		public const int EXITED_SCENE = 17;
		/**
		 * if an agent wants to enter a scene when he is already in the same scene,
		 * this reason may be reported. In this way the agent has to exit the scene
		 * before entering the scene.
		 */
		public const int HAS_TO_EXIT_FIRST = 18;
		/**
		 * If a component has timed out while processing a request, this reason code
		 * is given.
		 */
		public const int UNDEFINED_TIMEOUT = 19; // The component's operation has timed out.
		/**
		 * If something trys to set a property that is concurrently being written
		 * by another component, this reason code is given.
		 */
		public const int CONCURRENT_PROPERTY_WRITTING = 20;
		public const int UNDEFINED_NODE_TYPE = 21;
		// reasons in processing agents registrations.
		public const int AGENT_NAME_EXIST = 1000;
		public const int MAKE_GOVERNOR_FAILED = 2000;
		public const int UNDEFINED_ROLE = 3000;
		public const int UNREACHABLE_ACCESS_STATE = 4000;
		public const int NO_PLAYING_CONVERSATION = 5000;
		public const int BAD_PARAMS = 6000;
		public const int CAN_NOT_CREATE_MANAGER = 7000;
		public const int LOOP_INSTANCE = 8000;
		public const int AMELI_ERROR = 9000;
		// if sender or receiver of a message has a bad format,
		public const int BAD_SPECIFICATION = 120;
		public const int NO_GET_PROPERTIES = 121;
		public const int UNDEFINED_PROPERTIES = 122;
		/**
		 * When an agent tries to change his state from blocked to unblocked but he
		 * is already unblocked.
		 */
		public const int ALREADY_UNBLOCKED = 123;
		/// <summary>
		/// Equal in value to WAITING_TIMEOUT (100 + 19 = 119), so a code of 119 cannot tell the two
		/// apart, and both share one default message.
		/// </summary>
		public const int ANY_PATTERN_TO_MATCH = 119;
		/**
		 * the reason to explain to report a reason.
		 */
		protected internal int code; // error type
		/**
		 * the reason to explain to report a reason.
		 */
		protected internal string msg; // error message
		/// <summary>
		/// Two reasons are equal when their codes match and their messages are both null or equal
		/// as strings.
		/// </summary>
		public override bool equals(object obj)
		{
			if (!(obj is es.quatavan.welvinia.melbevan.ameli.content.Reason))
				return false;
			if (code != ((es.quatavan.welvinia.melbevan.ameli.content.Reason)obj).getCode())
				return false;
			string msg = ((es.quatavan.welvinia.melbevan.ameli.content.Reason)obj).getMessage();
			if (this.msg == null && msg != null)
				return false;
			if (this.msg != null && !(this.msg.Equals(msg)))
				return false;
			return true;
		}
		public override int hashCode()
		{
			// Adding 1 keeps code 0 with no message from hashing to 0; e.g. code 5, no message
			// gives (1 + 5) * 31 = 186.
			int hash = 1 + code;
			hash *= 31;
			if (msg != null)
				hash += java.lang.String.instancehelper_hashCode(msg);
			return hash;
		}
		public Reason()
		{
			code = NOT_CODED;
			msg = null;
		}
		public Reason(int code) : this()
		{
			this.code = code;
		}
		public virtual int getCode()
		{
			return code;
		}
		public virtual string getMessage()
		{
			return msg;
		}
		/// <summary>
		/// Looks up the text keyed by the decimal code, e.g. "104" for BAD_SENDER_ROLE; returns
		/// null when the bundle cannot supply it.
		/// </summary>
		protected internal virtual string getDefaultMessage()
		{
			try
			{
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle resource = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.content.Reason>.Value);
				return resource.getValue(java.lang.Integer.toString(code));
			}
			catch (java.util.MissingResourceException)
			{
			}
			return null;
		}
		public Reason(int code, string msg) : this(code)
		{
			this.msg = msg;
		}
		/// <summary>
		/// A null source leaves NOT_CODED and a null message rather than throwing.
		/// </summary>
		public Reason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : this()
		{
			if (reason != null)
			{
				code = reason.getCode();
				msg = reason.getMessage();
			}
		}
		public virtual void setCode(int code)
		{
			this.code = code;
		}
		public virtual void setMessage(string msg)
		{
			this.msg = msg;
		}
		public override string toString()
		{
			// An explicit message prints as "text(code)."; without one the default text prints as
			// "text[code].", so the brackets show which source was used.
			if (msg != null)
				return new java.lang.StringBuilder().append(msg).append("(").append(code).append(").").toString();
            // If no default text is found, this prints "null[code].".
            return new java.lang.StringBuilder().append(getDefaultMessage()).append("[").append(code).append("].").toString();
        }
		public override object clone()
		{
			return new es.quatavan.welvinia.melbevan.ameli.content.Reason(code, msg);
		}
	}
}
