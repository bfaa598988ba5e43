/*
 * Supplies graph-backed objects for three model types: dialogical frameworks, performative
 * structures and scene types. Each type has an unnamed and a named build overload, and these
 * replace the defaults of EIComponentFactoryImpl. IslanderFactories creates this factory and
 * passes itself in.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.islander
{
    public class IslanderEIComponentFactory : EIComponentFactoryImpl
    {
        /// <summary>
        /// Reference to the IslanderFactories that created this factory.
        /// </summary>
        protected internal IslanderFactories factories;

        public IslanderEIComponentFactory(IslanderFactories factories)
        {
            this.factories = factories;
        }

        /// <summary>
        /// Every build method returns a new graph object on each call; nothing is cached or shared
        /// between calls.
        /// </summary>
        public override DialogicalFramework buildDialogicalFramework()
        {
            return new DialogicalFrameworkGraph();
        }

        public override DialogicalFramework buildDialogicalFramework(string name)
        {
            return new DialogicalFrameworkGraph(name);
        }

        public override PerformativeStructure buildPerformativeStructure()
        {
            return new PerformativeStructureGraph();
        }

        public override PerformativeStructure buildPerformativeStructure(string name)
        {
            return new PerformativeStructureGraph(name);
        }

        public override SceneType buildSceneType()
        {
            return new SceneTypeGraph();
        }

        public override SceneType buildSceneType(string name)
        {
            return new SceneTypeGraph(name);
        }
    }
}
