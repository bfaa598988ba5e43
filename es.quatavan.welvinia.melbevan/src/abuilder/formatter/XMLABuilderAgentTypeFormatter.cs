/*
 * Converts agent types to JDOM elements and back. isABuilderAgentType lets a caller test whether
 * an element is an agent type before calling toABuilderAgentType.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.formatter
{
	public interface XMLABuilderAgentTypeFormatter
	{
		global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType agentType);
		
		bool isABuilderAgentType(global::org.jdom.Element element);
		
		global::es.quatavan.welvinia.melbevan.abuilder.ABuilderAgentType toABuilderAgentType(global::org.jdom.Element element);
	}
}
