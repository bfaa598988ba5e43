/*
 * Has the same encode and decode shape as AgentCodec, with its own ten codes numbered 1 to 10 in
 * __Fields. Since these are C# constants, callers hold copies of the values and must be rebuilt if
 * any number changes.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.links
{
	public interface InstitutionCodec
	{

		[HideFromJava]
		public static class __Fields
		{
			public const byte ACCESS_SCENES = 1;

			public const byte ACCESS_TRANSITIONS = 2;

			public const byte EXIT_SCENE = 3;

			public const byte MOVE_TO_SCENES = 4;

			public const byte MOVE_TO_TRANSITION = 5;

			public const byte JOIN_TO_TRANSITION = 6;

			public const byte SAY_SCENE_MESSAGE = 7;

			public const byte STAY_AND_GO_SCENE = 8;

			public const byte POSSIBLE_MESSAGES = 9;

			public const byte MOVE_TO = 10;
		}

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(byte b, object[] objarr);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		byte decode(string str, global::java.util.List l);
	}
}
