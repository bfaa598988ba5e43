using System;

using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
    /// <summary>
    ///  <p>Interface CreateNodeEvent.</p>
    /// </summary>
    public interface CreateNodeEvent : TransitionSynchronizedActionEvent
    {
        /// <summary>
        ///  <p>getNodeName.</p>
        /// </summary>
        /// <returns>a {@link java.lang.String} object.</returns>
        String getNodeName();

        /// <summary>
        ///  <p>getNodeTypeName.</p>
        /// </summary>
        /// <returns>a {@link java.lang.String} object.</returns>
        String getNodeTypeName();

        /// <summary>
        ///  <p>getInitialPropertyValues.</p>
        /// </summary>
        /// <returns>a {@link java.util.Map} object.</returns>
        Map getInitialPropertyValues();
        /// <summary>
        ///  <p>setNodeName.</p>
        /// </summary>
        /// <param name="s">a {@link java.lang.String} object.</param>
        void setNodeName(String s);
        /// <summary>
        ///  <p>setNodeTypeName.</p>
        /// </summary>
        /// <param name="s">a {@link java.lang.String} object.</param>
        void setNodeTypeName(String s);
        /// <summary>
        ///  <p>setInitialPropertyValues.</p>
        /// </summary>
        /// <param name="m">a {@link java.util.Map} object.</param>
        void setInitialPropertyValues(Map m);
    }
}
