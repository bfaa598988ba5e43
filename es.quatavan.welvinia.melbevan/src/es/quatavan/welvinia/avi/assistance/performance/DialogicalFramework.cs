/*
 * Holds string constants for the fail, inform, request and response message particles and the PA
 * and RtAg labels. The inform and request values match the particles compared by the scene
 * dispatchers.
 */
using java.lang;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public class DialogicalFramework : Object
	{
		
		
		public DialogicalFramework()
		{
		}
		
		
		public const string FAIL = "fail";
		
		
		public const string INFORM = "inform";
		
		
		public const string REQUEST = "request";
		
		
		public const string RESPONSE = "response";
		
		
		public const string PA = "PA";
		
		
		public const string RT_AG = "RtAg";
	}
}
