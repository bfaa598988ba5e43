/*
 * A base reactive action holding one optional precondition string. The precondition is null unless
 * it is passed to the constructor or set later, and ExitSceneAction extends this class without
 * adding data.
 */
using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
    public class ReactiveAction : java.lang.Object
    {
        protected internal string precondition;

        public virtual string getPrecondition()
        {
            return precondition;
        }

        public virtual void setPrecondition(string precondition)
        {
            this.precondition = precondition;
        }


        public ReactiveAction() : base()
        {
            precondition = null;
        }


        public ReactiveAction(string precondition) : base()
        {
            this.precondition = precondition;
        }


    }

}
