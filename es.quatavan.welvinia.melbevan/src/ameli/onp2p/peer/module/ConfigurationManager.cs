/*
 * A Module that gets and sets properties by string key. Values are strings only, so callers have
 * to parse numbers or flags themselves.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onp2p.peer.Module" })]
	public interface ConfigurationManager : global::es.quatavan.welvinia.melbevan.ameli.onp2p.peer.Module
	{
		string getProperty(string str);

		void setProperty(string str1, string str2);
	}
}
