/*
 * Implements a reactive message pattern as an illocution pattern plus a list of Binding objects.
 * The copy constructor builds a new illocution pattern from the source's parts and a new
 * synchronized list of new Binding objects. The two-argument constructor and the setters keep
 * whatever references they are given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using ArrayList = java.util.ArrayList;
    using Collections = java.util.Collections;
    using List = java.util.List;
    using es.quatavan.welvinia.melbevan.common.model;
    public class DefaultReactiveMessagePattern : java.lang.Object, ReactiveMessagePattern
    {
        protected internal IllocutionPattern pattern;

        protected internal List bindings;

        public DefaultReactiveMessagePattern(ReactiveMessagePattern messagePattern) : base()
        {
            pattern = null;
            bindings = null;
            // Both fields were reset to null first. So a null source, or a source with no pattern
            // or no bindings, leaves the matching field null.
            if (messagePattern != null)
            {
                IllocutionPattern pattern = messagePattern.getIllocutionPattern();
                if (pattern != null)
                {
                    // The local named pattern shadows the field, so the field has to be written
                    // through this.
                    this.pattern = new es.quatavan.welvinia.melbevan.common.model.impl.IllocutionPatternImpl(pattern.getIllocutionParticle(), pattern.getSender(), pattern.getReceiver(), pattern.getContent(), pattern.getTimeVariable());
                }
                List bindings = messagePattern.getBindings();
                if (bindings != null)
                {
                    // The source list's monitor is held while its size and elements are read. Code
                    // that also synchronizes on that list therefore cannot change it between
                    // reading the size and the gets.
                    lock (bindings)
                    {
                        int size = bindings.size();
                        this.bindings = Collections.synchronizedList(new ArrayList(size));
                        for (int i = 0; i < size; i++)
                        {
                            Binding binding = (Binding)bindings.get(i);
                            // Null entries are dropped, so a source of three bindings with one
                            // null yields a copy of two.
                            if (binding != null)
                            {
                                this.bindings.add(new Binding(binding.getVarName(), binding.getExpression()));
                            }
                        }
                    }
                }
            }
        }

        public virtual IllocutionPattern getIllocutionPattern()
        {
            return pattern;
        }

        public virtual void setIllocutionPattern(IllocutionPattern pattern)
        {
            this.pattern = pattern;
        }


        /// <summary>
        /// Keeps the given list itself rather than a synchronized copy of it.
        /// </summary>
        public virtual void setBindings(List bindings)
        {
            this.bindings = bindings;
        }

        public virtual List getBindings()
        {
            return bindings;
        }


        public DefaultReactiveMessagePattern(IllocutionPattern pattern, List bindings) : base()
        {
            setIllocutionPattern(pattern);
            setBindings(bindings);
        }


        public DefaultReactiveMessagePattern() : this(null, null)
        {
        }


    }

}
