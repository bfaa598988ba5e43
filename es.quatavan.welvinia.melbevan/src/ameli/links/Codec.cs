/*
 * Converts content types, longs, strings and normative positions to and from strings, with one
 * encode overload and one matching decode method for each type. The decoders carry the type in
 * their name because C# cannot overload on return type alone, so adding a type means adding both
 * halves. All twenty methods declare CodecException through the Throws attribute; C# does not
 * enforce it, so callers have to catch it themselves.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.links
{
	public interface Codec
	{
		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute decodeAgentAttribute(string str);

		/// <summary>
		/// The array form is its own pair, separate from the single AgentAttribute pair. Both
		/// produce a plain string, so the caller has to know which overload wrote a string before
		/// choosing its decoder.
		/// </summary>
		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] aaarr);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] decodeAgentAttributeArray(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute decodeConversationAttribute(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] caarr);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] decodeConversationAttributeArray(string str);

		/// <summary>
		/// A long is encoded as a string too, so decodeLong declares CodecException like every
		/// other decoder.
		/// </summary>
		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(long l);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		long decodeLong(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.Reason r);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.Reason decodeReason(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sm);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage decodeSceneMessage(string str);

		/// <summary>
		/// Strings are themselves encoded, with decodeString as the counterpart. Raw text and
		/// encoded text are both of type string, so nothing in the types tells them apart.
		/// </summary>
		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string decodeString(string str);

		/// <summary>
		/// Ways have only an array pair and no single WayAttribute overload, so one way would have
		/// to be passed as an array.
		/// </summary>
		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] waarr);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] decodeWayAttributeArray(string str);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		string encode(global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition np);

		[Throws(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
		global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition decodeNormativePosition(string str);
	}
}
