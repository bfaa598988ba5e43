/*
 * A reactive action with no data beyond the inherited precondition; it prints only as
 * (ExitSceneAction).
 */
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
    public class ExitSceneAction : ReactiveAction
    {
        public ExitSceneAction() : base()
        {
        }




        public override string toString()
        {
            return "(ExitSceneAction)";
        }


    }

}
