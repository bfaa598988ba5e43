/*
 * Converts between a byte code plus an object array of arguments and a string form. decode returns
 * only the code, so any decoded arguments have to come back through the list it is given. Both
 * methods declare CodecException, which C# does not enforce.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.links
{
	public interface AgentCodec
	{

		/// <summary>
		/// The 28 codes run from 1 to 28 without gaps. Because they are C# constants, their values
		/// are copied into calling assemblies, so renumbering one means rebuilding every caller.
		/// InstitutionCodec reuses 1 to 10, so a code alone does not show which table it belongs
		/// to.
		/// </summary>
		[HideFromJava]
		public static class __Fields
		{
			public const byte CURRENT_ACCESS_SCENES = 1;

			public const byte CURRENT_ACCESS_TRANSITIONS = 2;

			public const byte ENTERED_AGENT = 3;

			public const byte EXITED_AGENT = 4;

			public const byte EXITED_EINSTITUTION = 5;

			public const byte EXITED_SCENE = 6;

			public const byte EXITED_TRANSITION = 7;

			public const byte MOVED_TO_SCENE = 8;

			public const byte MOVED_TO_TRANSITION = 9;

			public const byte MOVE_TO_SCENES_FAILED = 10;

			public const byte MOVE_TO_TRANSITION_FAILED = 11;

			public const byte RECEIVED_SCENE_MESSAGE = 12;

			public const byte SAID_SCENE_MESSAGE = 13;

			public const byte SAY_SCENE_MESSAGE_FAILED = 14;

			public const byte SCENE_TIMEOUT = 15;

			public const byte CURRENT_SCENE_STATE = 16;

			public const byte STAY_AND_GO_FAILED = 17;

			public const byte STAYED_AND_GONE = 18;

			public const byte EXIT_SCENE_FAILED = 19;

			public const byte JOINED_TO_TRANSITION = 20;

			public const byte JOIN_TO_TRANSITION_FAILED = 21;

			public const byte CURRENT_POSSIBLE_MESSAGES = 22;

			public const byte MOVED_TO_SUB_PERFORMATIVE_STRUCTURE = 23;

			public const byte EXITED_SUB_PERFORMATIVE_STRUCTURE = 24;

			public const byte SCENE_NODE_TIMEOUT = 25;

			public const byte SUB_PS_NODE_TIMEOUT = 26;

			public const byte NORMATIVE_POSITION_ADDED = 27;

			public const byte NORMATIVE_POSITION_REMOVED = 28;
		}














		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(byte b, object[] objarr);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		byte decode(string str, global::java.util.List l);
	}
}
