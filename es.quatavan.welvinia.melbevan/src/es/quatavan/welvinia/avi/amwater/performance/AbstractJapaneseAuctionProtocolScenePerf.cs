/*
 * Holds the Japanese auction protocol's scene type name and its state names as string constants
 * for ScenePerf subclasses, and adds no behaviour of its own.
 */
using ScenePerf = es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	
	
	public abstract class AbstractJapaneseAuctionProtocolScenePerf:ScenePerf
	{
		public const System.String SCENE_TYPE_NAME = "JapaneseAuctionProtocol";
		public const System.String END = "END";
		public const System.String START = "START";
		public const System.String OPEN = "OPEN";
		/// <summary>
		/// Each state constant's value equals its name, so W0 compares equal to the string "W0".
		/// </summary>
		public const System.String W0 = "W0";
		public const System.String W1 = "W1";
		public const System.String W11 = "W11";
		public const System.String W2 = "W2";
		public const System.String W3 = "W3";
		public const System.String W4 = "W4";
		public const System.String W5 = "W5";
		public const System.String W6 = "W6";
		public const System.String W8 = "W8";
	}
}
