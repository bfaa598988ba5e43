/*
 * Checks two rules the agent builder rests on. The numeric value generators used for population
 * sizes must give values within their bounds: a random generator over 200 draws, and a constant
 * generator that returns its value. Edges added to a scene actions flowchart must be linked into
 * their source and target nodes and into the chart's node set.
 */
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // Rules the agent builder's jobs rest on: population sizes of an experiment and the scene
    // actions flowchart that reactive agents follow.
    public class RuleTests
    {
        [Fact]
        public void PopulationSizesStayWithinTheGeneratorBounds()
        {
            var random = new RandomNumericValueGenerator(2, 5);
            // 200 draws make an out-of-range value from the range 2 to 5 likely to show; InRange
            // is inclusive, so both 2 and 5 pass.
            for (int i = 0; i < 200; i++)
            {
                int n = random.nextInt();
                Assert.InRange(n, 2, 5);
            }
            Assert.Equal(3, new ConstantNumericValueGenerator(3).nextInt());
        }

        [Fact]
        public void FlowchartEdgesAreWiredIntoTheirNodes()
        {
            var chart = new SceneActionsFlowChart();
            var initial = new InitialNode();
            var decision = new DecisionNode();
            var final = new FinalNode();

            var toDecision = new SimpleEdge();
            toDecision.setSource(initial);
            toDecision.setTarget(decision);
            // addEdge returns true and registers both endpoints as chart nodes, although neither
            // node was added to the chart on its own.
            Assert.True(chart.addEdge(toDecision));
            Assert.Same(toDecision, initial.getOutEdge());
            Assert.Contains(initial, chart.getNodes().toArray());
            Assert.Contains(decision, chart.getNodes().toArray());

            // A DefaultEdge leaving a decision node is stored as that node's default edge, and its
            // target lists it among its in-edges.
            var otherwise = new DefaultEdge();
            otherwise.setSource(decision);
            otherwise.setTarget(final);
            Assert.True(chart.addEdge(otherwise));
            Assert.Same(otherwise, decision.getDefaultEdge());
            Assert.Contains(otherwise, final.getInEdges().toArray());
        }
    }
}
