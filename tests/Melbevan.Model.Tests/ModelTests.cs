/*
 * Tests of the institution model built through the MELBEVAN factories. They cover lookups by name,
 * two-way role links, deep copies of values, element maps changed from two threads at once,
 * undoable edits and equality between differently built elements of the same name. All tests share
 * the factory set held in F, but each builds its own objects, so no model state carries over from
 * one test to another.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.common.model.undo;
using Xunit;

namespace Melbevan.Model.Tests
{
    // The institution model as the runtime and the editors build it: through the factories.
    public class ModelTests
    {
        /// <summary>
        /// The undo test relies on buildIntegerType and buildFloatType giving back the same object
        /// on each call, since it compares types with Assert.Same.
        /// </summary>
        static readonly MELBEVANModelFactories F = MELBEVANModelFactoriesImpl.getMELBEVANModelFactories();

        [Fact]
        public void InstitutionBuiltThroughTheFactoriesIsFoundByItsLookups()
        {
            ElectronicInstitution ei = F.buildElectronicInstitution("fishmarket");

            Ontology ontology = F.getEIComponentFactory().buildOntology("goods");
            FunctionType bid = F.getTypeFactory().buildFunctionType("bid");
            bid.setReturnType(F.getTypeFactory().buildIntegerType());
            // The first type named "bid" is accepted. A second type of the same name is refused
            // with false even though it is a data type, not a function type.
            Assert.True(ontology.addType(bid));
            Assert.False(ontology.addType(F.getTypeFactory().buildDataType("bid")));
            ei.getOntologies().add(ontology);

            DialogicalFramework df = F.getEIComponentFactory().buildDialogicalFramework("df");
            Role buyer = F.getDFComponentFactory().buildRole("buyer");
            Role guest = F.getDFComponentFactory().buildRole("guest");
            // Only the parent link is set here. The assertion on guest's children further down
            // requires the link to be recorded in both directions.
            buyer.addParent(guest);
            df.getRoles().add(buyer);
            df.getRoles().add(guest);
            ei.getDialogicalFrameworks().add(df);

            SceneTypeComponentFactory stf = F.getSceneTypeComponentFactory();
            SceneType auction = F.getEIComponentFactory().buildSceneType("auction");
            auction.setDialogicalFramework(df);
            SceneState w0 = stf.buildSceneState("w0");
            SceneState w1 = stf.buildSceneState("w1");
            SceneArc arc = stf.buildSceneArc("a0");
            // The arc is given its source and target before the states and arc are added to the
            // scene type; the lookups below find them by name afterwards.
            arc.setSourceState(w0);
            arc.setTargetState(w1);
            auction.getStates().add(w0);
            auction.getStates().add(w1);
            auction.getArcs().add(arc);
            ei.getSceneTypes().add(auction);

            PSComponentFactory psf = F.getPSComponentFactory();
            PerformativeStructure ps = F.getEIComponentFactory().buildPerformativeStructure("root");
            InitialNode initial = psf.buildInitialNode("initial");
            FinalNode final = psf.buildFinalNode("final");
            TransitionNode t = psf.buildTransitionNode("t0");
            ProtocolToTransitionArc toT = psf.buildProtocolToTransitionArc("in");
            toT.setSourceProtocol(initial);
            toT.setTargetTransition(t);
            TransitionToProtocolArc fromT = psf.buildTransitionToProtocolArc("out");
            fromT.setSourceTransition(t);
            fromT.setTargetProtocol(final);
            ps.getNodes().add(initial);
            ps.getNodes().add(final);
            ps.getNodes().add(t);
            ps.getArcs().add(toT);
            ps.getArcs().add(fromT);
            ei.getPerformativeStructures().add(ps);
            // The structure is added to the list and also made the main one, so
            // getMainPerformativeStructure returns this same object.
            ei.setMainPerformativeStructure(ps);

            Assert.Same(bid, ei.getOntology("goods").getTypeByName("bid"));
            Assert.Same(guest, ei.getDialogicalFramework("df").getRole("buyer").getParents().get(0));
            Assert.Same(buyer, guest.getChildren().get(0));
            SceneType st = ei.getSceneType("auction");
            Assert.Same(w1, st.getArc("a0").getTargetState());
            Assert.Same(w0, st.getState("w0"));
            // An unknown scene type name yields null rather than an exception.
            Assert.Null(ei.getSceneType("missing"));
            PerformativeStructure main = ei.getMainPerformativeStructure();
            Assert.Same(t, main.getNode("t0"));
            // Arcs are indexed by endpoint: the initial node is the source of "in", and the final
            // node is the target of "out".
            Assert.Same(toT, main.getArcsBySource(initial).get(0));
            Assert.Same(fromT, main.getArcsByTarget(final).get(0));
            // The default instance of a function type is a FunctionInstance named after the type.
            Assert.Equal("bid", ((FunctionInstance)F.getInstanceFactory().buildDefaultInstanceOf(bid)).getName());
        }

        // The runtime copies a type's default value before handing it out, so changing the copy
        // must leave the default as it was.
        [Fact]
        public void CopyOfAValueSharesNothingWithIt()
        {
            InstanceFactory factory = F.getInstanceFactory();
            DataTypeInstance lot = factory.buildDataTypeInstance("lot");
            // Element values are Java lists, so the test builds a java.util.ArrayList that the
            // copy must not share.
            java.util.ArrayList boxes = new java.util.ArrayList();
            boxes.add(factory.buildFunctionInstance("box"));
            lot.setElementValue("boxes", boxes);

            DataTypeInstance copy = (DataTypeInstance)factory.buildCopyOf(lot);
            ((java.util.List)copy.getElementValue("boxes")).add("crate");
            ((FunctionInstance)((java.util.List)copy.getElementValue("boxes")).get(0)).addArgument("5");

            // The original still holds one box, and that box still has no arguments, so the list
            // and its elements were both copied.
            Assert.Equal(1, boxes.size());
            Assert.Equal(0, ((FunctionInstance)boxes.get(0)).getArgumentsCount());
            // Equals compares by value: a fresh copy of an unchanged value equals the original.
            Assert.True(lot.Equals(factory.buildCopyOf(lot)));
        }

        // Two threads setting the same new element at once leave it there once.
        [Fact]
        public void AnElementSetFromTwoThreadsAtOnceIsKeptOnce()
        {
            InstanceFactory factory = F.getInstanceFactory();
            // A race between the two writers shows up only now and then, so the same step is
            // repeated 2000 times.
            for (int round = 0; round < 2000; round++)
            {
                DataTypeInstance lot = factory.buildDataTypeInstance("lot");
                // The barrier releases both threads together, so the two setElementValue calls for
                // the new key overlap as closely as possible.
                var start = new System.Threading.Barrier(2);
                var other = new System.Threading.Thread(() => { start.SignalAndWait(); lot.setElementValue("price", "5"); });
                other.Start();
                start.SignalAndWait();
                lot.setElementValue("price", "6");
                other.Join();
                // Whichever value wins, "price" must appear as a key only once.
                Assert.Single(lot.getElementKeys());
            }
        }

        // A value is written out while another thread takes its last element away.
        [Fact]
        public void AValueIsWrittenOutWhileItsLastElementIsRemoved()
        {
            DataTypeInstance lot = F.getInstanceFactory().buildDataTypeInstance("lot");
            bool done = false;
            // The other thread adds and removes "price" in a tight loop until done is set, so the
            // element keeps appearing and vanishing during ToString.
            var other = new System.Threading.Thread(() => { while (!done) { lot.setElementValue("price", "5"); lot.removeElement("price"); } });
            other.Start();
            try
            {
                // The test passes if none of the 200000 calls to ToString throws while the element
                // comes and goes.
                for (int i = 0; i < 200000; i++)
                    lot.ToString();
            }
            finally
            {
                // done is set before Join, so the loop can end and Join returns.
                done = true;
                other.Join();
            }
        }

        [Fact]
        public void PropertiesSortedByNameStaySortedAfterARename()
        {
            Role role = F.getDFComponentFactory().buildRole("buyer");
            Property credit = F.getTypeFactory().buildProperty("credit", false, false, F.getTypeFactory().buildIntegerType(), null);
            Property age = F.getTypeFactory().buildProperty("age", false, false, F.getTypeFactory().buildIntegerType(), null);
            role.getProperties().add(credit);
            role.getProperties().add(age);
            // Sorting by name puts "age" before "credit".
            new SortPropertyableUndoableEdit(role).doEdit();
            Assert.Same(age, role.getProperties().get(0));

            // After the rename to "zone", sorting again moves credit first. The property is then
            // found by its new name.
            new ChangeNameUndoableEdit(age, "zone").doEdit();
            new SortPropertyableUndoableEdit(role).doEdit();

            Assert.Same(credit, role.getProperties().get(0));
            Assert.Same(age, role.getProperty("zone"));
        }

        [Fact]
        public void UndoneAndRedoneEditsRestoreTheModel()
        {
            Property p = F.getTypeFactory().buildProperty("price", false, false, F.getTypeFactory().buildIntegerType(), null);
            ChangeNameUndoableEdit rename = new ChangeNameUndoableEdit(p, "cost");
            rename.doEdit();
            ChangePropertyTypeUndoableEdit retype = new ChangePropertyTypeUndoableEdit(p, F.getTypeFactory().buildFloatType());
            retype.doEdit();

            // Edits are undone in the reverse order of doing them, and redone in the original
            // order further down.
            retype.undo();
            rename.undo();
            Assert.Equal("price", p.getName());
            Assert.Same(F.getTypeFactory().buildIntegerType(), p.getType());

            rename.redo();
            retype.redo();
            Assert.Equal("cost", p.getName());
            Assert.Same(F.getTypeFactory().buildFloatType(), p.getType());
        }

        [Fact]
        public void PlainAndDescribedElementsOfOneNameAreEqualBothWaysOrNotAtAll()
        {
            DefaultNamed plain = new DefaultNamed("w0");
            SceneState described = F.getSceneTypeComponentFactory().buildSceneState("w0");

            // Java equals is asked in both directions, since the assert calls the described
            // element's Java equals as well. Equality must be symmetric: either both are true or
            // both are false.
            Assert.Equal(java.lang.Object.instancehelper_equals(described, plain), plain.equals(described));
        }
    }
}
