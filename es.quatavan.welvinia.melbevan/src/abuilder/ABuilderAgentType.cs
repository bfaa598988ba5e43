/*
 * Declares an agent type that has a name and a description and can be compared for ordering. It
 * launches an agent instance from a configuration with an institution helper and reports a bool,
 * and it exposes its institution properties.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.common.model.Named", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
	public interface ABuilderAgentType : global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable, global::es.quatavan.welvinia.melbevan.common.model.Describable
	{
		bool launchAgentInstance(global::es.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration configuration, global::es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper helper);
		
		global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties getEInstitutionProperties();
	}
}
