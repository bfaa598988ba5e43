/*
 * A model factory set whose EIComponentFactory is a single IslanderEIComponentFactory, built once
 * in the constructor with this set as its owner and returned by every call.
 */
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.islander
{
    public class IslanderFactories : MELBEVANModelFactoriesImpl
    {
        protected internal IslanderEIComponentFactory eIComponentFactory;

        public IslanderFactories()
        {
            this.eIComponentFactory = new IslanderEIComponentFactory(this);
        }

        public override EIComponentFactory getEIComponentFactory()
        {
            return this.eIComponentFactory;
        }
    }
}
