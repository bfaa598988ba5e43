/*
 * Exercises plan creation over the sample institution and the expression evaluator. Each plan test
 * builds an agent state for a role at a node of the main structure through Sample, sometimes after
 * editing the institution's XML. It then asks a PlanCreator for the way to a scene or a message
 * and checks the plan's text or its last item. The last test runs one VariableManager through a
 * series of Validate and Evaluate calls, so each check sees the assignments made before it.
 */
using System.Linq;
using System.Xml;
using Xunit;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.ConnectionServer.Plans.Items;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Tests
{
    public class PlanAndExpressionTests
    {
        [Fact]
        public void PlanFromRootToInitRolesGoesThroughGoInitCitizen()
        {
            var ei = Sample.Load();
            var state = Sample.AgentAt(ei, "FisherMan", "root");

            var plan = new PlanCreator(state, state.Position, ei.MainPs.GetScene("InitRoles")).Create();

            Assert.Equal("root -> goInitCitizen -> InitRoles", plan.ToString());
        }

        [Fact]
        public void PlanEntersSceneStateOpenToAnAncestorRole()
        {
            // START is entered as Citizen; a FisherMan is a Citizen.
            var ei = Sample.Load(doc => ((XmlElement)doc.SelectSingleNode("//SceneState[@id='START']/SceneIOAction/AgentVariable")).SetAttribute("roleref", "Citizen"));
            var state = Sample.AgentAt(ei, "FisherMan", "root");
            // The target is the first message of the first arc of the first scene protocol, so the
            // plan must end by saying that message.
            var hello = ei.SceneProtocols[0].Arcs[0].Messages[0];

            var plan = new PlanCreator(state, state.Position, hello).Create();

            Assert.NotNull(plan);
            Assert.IsType<SayMessagePlanItem>(plan.PlanItems.Last());
        }

        [Fact]
        public void PlanPassesOverTheExitEnteredAsNewWhichHasNoProtocol()
        {
            // goInitCitizen also leads to the exit, as "new", ahead of its arc to InitRoles
            var ei = Sample.Load(doc =>
            {
                var t1 = doc.SelectSingleNode("//TransitionToProtocolArc[@id='t1']");
                // Cloning arc t2 gives t3 all of t2's other attributes; it is then pointed from
                // goInitCitizen to the exit "new" and inserted before t1, so it is met ahead of
                // the arc to InitRoles.
                var t3 = (XmlElement)doc.SelectSingleNode("//TransitionToProtocolArc[@id='t2']").CloneNode(true);
                t3.SetAttribute("id", "t3");
                t3.SetAttribute("sourceref", "goInitCitizen");
                t3.SetAttribute("destination", "new");
                t1.ParentNode.InsertBefore(t3, t1);
            });
            var state = Sample.AgentAt(ei, "FisherMan", "root");

            var plan = new PlanCreator(state, state.Position, ei.MainPs.GetScene("InitRoles")).Create();

            // The expected text is the same as in the unchanged sample, so the extra arc to the
            // exit is passed over.
            Assert.Equal("root -> goInitCitizen -> InitRoles", plan.ToString());
        }

        [Fact]
        public void ExpressionsCompareAssignAndEvaluate()
        {
            var vm = new VariableManager();
            vm.Init(Sample.AgentAt(Sample.Load(), "FisherMan", "root"));

            // The sample FisherMan starts with money 10, as the == 10 check below confirms, so >=
            // 10 and != 3 hold and <= 3 does not.
            Assert.True(CausalConnectionServer.Validate("!a.money >= 10", vm));
            Assert.True(CausalConnectionServer.Validate("!a.money != 3", vm));
            Assert.False(CausalConnectionServer.Validate("!a.money <= 3", vm));
            Assert.True(CausalConnectionServer.Validate("True && !a.money == 10", vm));

            // An assignment returns null and changes the variable inside vm: 10 + 5 makes money
            // 15, which the next line checks.
            Assert.Null(CausalConnectionServer.Evaluate("!a.money = !a.money + 5", vm));
            Assert.True(CausalConnectionServer.Validate("!a.money == 15", vm));
            // A bare name such as count can also be assigned and then read back through the same
            // VariableManager.
            CausalConnectionServer.Evaluate("count=1", vm);
            Assert.True(CausalConnectionServer.Validate("count == 1", vm));

            // A plain arithmetic expression returns a value whose InstanceValue is the integer 7.
            Assert.Equal(7, CausalConnectionServer.Evaluate("3 + 4", vm).InstanceValue);
        }
    }
}
