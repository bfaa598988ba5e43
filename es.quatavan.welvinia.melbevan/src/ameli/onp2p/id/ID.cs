/*
 * Holds a settable string identifier. EndPointID extends it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.id
{
	
	
	public interface ID
	{
		void setIdentifier(string str);

		string getIdentifier();
	}
}
