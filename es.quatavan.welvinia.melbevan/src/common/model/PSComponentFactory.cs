/*
 * Builds the node, arc and agent types that make up a PerformativeStructure: transition, initial,
 * final and multiple protocol nodes, agent variables, agent conjunctions, and arcs from protocol
 * to transition and from transition to protocol. Each of these eight kinds has a no-argument
 * builder and a builder that takes a name. The named form of buildAgentVariable also takes a Role.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
	public interface PSComponentFactory {
		TransitionNode buildTransitionNode(String name);

		InitialNode buildInitialNode(String name);

		FinalNode buildFinalNode(String name);

		MultipleProtocolNode buildMultipleProtocolNode(String name);

		AgentVariable buildAgentVariable(String name, Role r);

		AgentConjunction buildAgentConjunction(String name);

		ProtocolToTransitionArc buildProtocolToTransitionArc(String name);

		TransitionToProtocolArc buildTransitionToProtocolArc(String name);

		TransitionNode buildTransitionNode();

		InitialNode buildInitialNode();

		FinalNode buildFinalNode();

		ProtocolToTransitionArc buildProtocolToTransitionArc();

		TransitionToProtocolArc buildTransitionToProtocolArc();

		AgentConjunction buildAgentConjunction();

		AgentVariable buildAgentVariable();

		MultipleProtocolNode buildMultipleProtocolNode();
	}
}
